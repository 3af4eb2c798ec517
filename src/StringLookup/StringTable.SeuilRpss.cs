namespace StringLookup
{
    public partial class StringTable
    {
        #region Règle des 5 % (RpssReport.RpssModificationChecker)

        // RPSS de l'archive modifiés (RpssModifies) ou supprimés (RpssSupprimes), comptés une fois par CleRpss ;
        // le traitement s'arrête si leur nombre dépasse 5 % des RPSS de TraArchive, sauf FINESS de Ressources\listefix.

        private static readonly string[] chainesSeuilRpss =
        {
            "Data Source=",
            ";Version=3;New=False;Compress=True;",
            // table temporaire des RPSS de l'archive modifiés (M) ou supprimés (S)
            "CREATE TEMP TABLE SeuilRpss (Cle UNIQUE, Etat);",
            "INSERT OR REPLACE INTO SeuilRpss ",
            "(Cle, Etat) SELECT CleRpss, 'M' FROM RpssModifies;INSERT",
            " OR REPLACE INTO SeuilRpss (Cle, Etat) SELECT CleRpss, ",
            "'S' FROM RpssSupprimes",
            // nombre comparé à 5 % des RPSS de TraArchive
            "SELECT COUNT(*) FROM SeuilRpss;",
            "Impossible de vérifier la part des RPSS modifiés (seuil des 5 %). ",
            "Le traitement HAD s'arrête.",
            "Traitement"
        };

        #endregion
    }
}
