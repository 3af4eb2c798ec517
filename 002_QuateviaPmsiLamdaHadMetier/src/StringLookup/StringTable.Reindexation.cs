namespace StringLookup
{
    public partial class StringTable
    {
        #region Base de réindexation (DatabaseSetup2.DatabaseInitializer)

        private static readonly string[] chainesReindexation =
        {
        };

        #endregion
    }
}
