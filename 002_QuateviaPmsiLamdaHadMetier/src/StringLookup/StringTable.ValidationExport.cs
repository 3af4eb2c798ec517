namespace StringLookup
{
    public partial class StringTable
    {
        #region Tri des fichiers exportés (FileExport.ExportValidator)

        private static readonly string[] chainesValidationExport =
        {
        };

        #endregion
    }
}
