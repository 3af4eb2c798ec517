/*
 * Lists the progress texts: a prefix that ends with a space, followed by twelve step captions.
 */
namespace StringLookup
{
    public partial class StringTable
    {
        #region Étapes du traitement (LookupStrings.AppBootstrap.ConstantStrings)

        /// <summary>
        /// The 5 % check caption matches the report rule that a run fails when more than 5 % of the
        /// archive's RPSS are modified or deleted.
        /// </summary>
        private static readonly string[] chainesEtapes =
        {
            "En cours : ",
            "initialisation du moteur et des dossiers d'archive",
            "vérification des valeurs saisies",
            "recherche de la signature de l'archive",
            "récupération de l'archive ePMSI et de la mise à jour",
            "génération des fichiers de comparaison",
            "import des fichiers de comparaison",
            "import des fichiers de médicaments",
            "comparaison des RPSS et des fichiers médicaments",
            "anonymisation / réindexation",
            "contrôle de la règle des 5 % des RPSS modifiés",
            "sauvegarde PAPRICA et création de l'archive d'export",
            "génération des rapports",
        };

        #endregion
    }
}
