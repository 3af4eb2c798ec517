/*
 * Holds the startup texts and the constants: names, file extensions, month names, a path and short
 * codes.
 */
namespace StringLookup
{
    public partial class StringTable
    {
        #region Démarrage (AppStartup) et constantes (Quatevia.Pmsi.Paprica.Cst)

        /// <summary>
        /// An instance name, two error messages and the application title.
        /// </summary>
        private static readonly string[] chainesDemarrage =
        {
            "QuateviaHad_LAMDA-HAD_InstanceUnique_Mtx",
            "Dossier de travail impossible à créer !",
            "L'application LAMDA-HAD est déjà démarrée !",
            "LAMDA-HAD",
        };

        /// <summary>
        /// The month names run from janvier to décembre in calendar order, so month n is the nth
        /// name in that run.
        /// </summary>
        private static readonly string[] chainesConstantes =
        {
            "paprica.ini",
            ".MF",
            ".sgndat", ".rpss", ".anoh",
            "RPS", "ANO", "MED", "STA",
            "janvier", "février", "mars", "avril", "mai", "juin", "juillet", "août", "septembre", "octobre", "novembre", "décembre",
            "lamdahad.db",
            @"C:\Program Files\e-POP",
            "e-POP3.exe",
            "M7",
            "004",
            "2024",
            "1.0",
            "2.0",
        };

        #endregion
    }
}
