namespace StringLookup
{
    public partial class StringTable
    {
        #region Rapports (Quatevia.Pmsi.LamdaHad.Metier.Rapport.GenerationRapport)

        private static readonly string[] chainesRapports =
        {
        };

        #endregion
    }
}
