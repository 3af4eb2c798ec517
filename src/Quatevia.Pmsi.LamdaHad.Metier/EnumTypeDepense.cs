namespace Quatevia.Pmsi.LamdaHad.Metier
{
    /// <summary>
    /// Type de dépense sélectionné (section Flux du fichier de configuration)
    /// </summary>
    public enum EnumTypeDepense
    {
        /// <summary>
        /// Flux S : séjours complets
        /// </summary>
        fluxS
    }
}
