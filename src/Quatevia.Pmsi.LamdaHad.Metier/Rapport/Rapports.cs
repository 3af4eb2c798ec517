/*
 * Keeps the paths of the integration report files in static properties shared by the whole
 * process. All of them start as empty strings and get values only when InitialiserRapports runs,
 * which joins PathRegistry.Log with a fixed file name per report. Code that reads a property
 * before that call gets an empty string.
 */
using Donnees = Quatevia.Pmsi.LamdaHad.Donnees;


namespace Quatevia.Pmsi.LamdaHad.Metier.Rapport
{
    /// <summary>
    /// Has only static members, so a single set of report paths exists per process, and any code
    /// can replace one through its setter.
    /// </summary>
    public class Rapports
    {
        #region MEMBRES
        // fichiers de rapport
        private static string _ficRapportFinal = string.Empty;
        /// <summary>
        /// Each field backs the public property with the same name, and InitialiserRapports writes
        /// them only through those properties.
        /// </summary>
        private static string _ficRapportRpssNouveaux = string.Empty;
        private static string _ficRapportRpssModifies = string.Empty;
        private static string _ficRapportRpssSupprimes = string.Empty;
        private static string _ficRapportMedNouveaux = string.Empty;
        private static string _ficRapportMedModifies = string.Empty;
        private static string _ficRapportMedSupprimes = string.Empty;
        private static string _ficRapportRpssAnnuleRemplace = string.Empty;
        private static string _ficRapportAnoModifies = string.Empty;

        public static string FicRapportFinal
        {
            get { return _ficRapportFinal; }
            set { _ficRapportFinal = value; }
        }
        public static string FicRapportRpssNouveaux
        {
            get { return _ficRapportRpssNouveaux; }
            set { _ficRapportRpssNouveaux = value; }
        }
        public static string FicRapportRpssAnnuleRemplace
        {
            get { return _ficRapportRpssAnnuleRemplace; }
            set { _ficRapportRpssAnnuleRemplace = value; }
        }
        public static string FicRapportRpssModifies
        {
            get { return _ficRapportRpssModifies; }
            set { _ficRapportRpssModifies = value; }
        }
        public static string FicRapportRpssSupprimes
        {
            get { return _ficRapportRpssSupprimes; }
            set { _ficRapportRpssSupprimes = value; }
        }
        public static string FicRapportAnoModifies
        {
            get { return _ficRapportAnoModifies; }
            set { _ficRapportAnoModifies = value; }
        }
        public static string FicRapportMedNouveaux
        {
            get { return _ficRapportMedNouveaux; }
            set { _ficRapportMedNouveaux = value; }
        }
        public static string FicRapportMedModifies
        {
            get { return _ficRapportMedModifies; }
            set { _ficRapportMedModifies = value; }
        }
        public static string FicRapportMedSupprimes
        {
            get { return _ficRapportMedSupprimes; }
            set { _ficRapportMedSupprimes = value; }
        }
        #endregion
        /// <summary>
        /// InitialiserRapports : Nom des rapports 
        /// </summary>
        /// <returns></returns>
        public static bool InitialiserRapports()
        {
            // Appends each name after a literal backslash: if PathRegistry.Log is L, the final
            // report becomes L\RapportIntegFinal.txt. Calling the method again recomputes all nine
            // paths from the current PathRegistry.Log and replaces any value a caller had set. The
            // method has no failure path and always returns true.
            FicRapportFinal = PathRegistry.Log + "\\RapportIntegFinal.txt";
            FicRapportRpssNouveaux = PathRegistry.Log + "\\RapportIntegRpssNouveaux.txt";
            FicRapportRpssAnnuleRemplace = PathRegistry.Log + "\\RapportIntegRpssAnnuleRemplaces.txt";
            FicRapportRpssModifies = PathRegistry.Log + "\\RapportIntegRpssModifies.txt";
            FicRapportRpssSupprimes = PathRegistry.Log + "\\RapportIntegRpssSupprimesDTREnvNulle.txt";
            FicRapportAnoModifies = PathRegistry.Log + "\\RapportIntegAnoModifies.txt";
            FicRapportMedNouveaux = PathRegistry.Log + "\\RapportIntegMedNouveaux.txt";
            FicRapportMedModifies = PathRegistry.Log + "\\RapportIntegMedModifies.txt";
            FicRapportMedSupprimes = PathRegistry.Log + "\\RapportIntegMedSupprimes.txt";
            return true;
        }
    }
}
