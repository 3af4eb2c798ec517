namespace StringLookup
{
    public partial class StringTable
    {
        #region Règle des 5 % (RpssReport.RpssModificationChecker)

        private static readonly string[] chainesSeuilRpss =
        {
        };

        #endregion
    }
}
