namespace StringLookup
{
    public partial class StringTable
    {
        #region Import des fichiers médicaments (MedicineImport.MedicineFileImporter)

        private static readonly string[] chainesImportMedicaments =
        {
        };

        #endregion
    }
}
