using System.Collections.Generic;

namespace StringLookup
{
    /// <summary>
    /// Table des chaînes de l'application : chaque chaîne est rangée à la suite de la précédente
    /// (4 octets de longueur puis le texte en UTF-16) et se lit par son décalage en octets.
    /// </summary>
    public partial class StringTable
    {
        #region Membres

        private static readonly Dictionary<int, string> table = new Dictionary<int, string>();

        #endregion

        #region Constructeurs

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static StringTable()
        {
            Ajoute(0, chainesEtapes);
            Ajoute(1088, chainesImportMedicaments);
            Ajoute(1396, chainesSeuilRpss);
            Ajoute(2228, chainesDemarrage);
            Ajoute(18242, chainesConstantes);
            Ajoute(18840, chainesBaseArchive);
            Ajoute(48732, chainesValidationExport);
            Ajoute(60816, chainesRapports);
            Ajoute(74878, chainesReindexation);
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Range une suite de chaînes à partir du décalage donné
        /// </summary>
        private static void Ajoute(int decalage, string[] chaines)
        {
            foreach (string chaine in chaines)
            {
                // Each offset is a key only once: if a group runs into the next group's start, Add
                // throws, the static constructor fails and every later use of StringTable throws
                // TypeInitializationException.
                table.Add(decalage, chaine);
                // 4 length bytes plus 2 per UTF-16 char: "Data Source=" (12 chars) at 1396 puts
                // the next string at 1396 + 4 + 24 = 1424.
                decalage += 4 + 2 * chaine.Length;
            }
        }

        /// <summary>
        /// Renvoie la chaîne rangée au décalage donné
        /// </summary>
        public static string GetString(int decalage)
        {
            // Only offsets at the start of a stored string exist; any other value throws
            // KeyNotFoundException.
            return table[decalage];
        }

        #endregion
    }
}
