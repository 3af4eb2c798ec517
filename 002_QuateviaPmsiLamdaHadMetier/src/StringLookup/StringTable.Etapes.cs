namespace StringLookup
{
    public partial class StringTable
    {
        #region Étapes du traitement (LookupStrings.AppBootstrap.ConstantStrings)

        private static readonly string[] chainesEtapes =
        {
        };

        #endregion
    }
}
