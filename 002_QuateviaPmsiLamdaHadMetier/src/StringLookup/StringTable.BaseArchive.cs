namespace StringLookup
{
    public partial class StringTable
    {
        #region Base de l'archive (DatabaseSetup.DatabaseInitializer)

        private static readonly string[] chainesBaseArchive =
        {
        };

        #endregion
    }
}
