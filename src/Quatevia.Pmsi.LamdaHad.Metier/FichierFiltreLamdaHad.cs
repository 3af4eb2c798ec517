namespace Quatevia.Pmsi.LamdaHad.Metier
{
    /// <summary>
    /// Types de fichier connus d'e-PMSI pour la signature des archives LAMDA-HAD
    /// </summary>
    public static class FichierFiltreLamdaHad
    {
        /// <summary>
        /// L'archive des RPS anonymisés : signée par e-PMSI comme fichier "ANO"
        /// </summary>
        public const string RPS_A = "ANO";
    }
}
