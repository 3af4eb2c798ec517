/*
 * Holds the texts for the medication file import: two table names, an error format and a caption.
 */
namespace StringLookup
{
    public partial class StringTable
    {
        #region Import des fichiers médicaments (MedicineImport.MedicineFileImporter)

        /// <summary>
        /// The error format uses {0} twice and {1} once, so it needs two arguments.
        /// </summary>
        private static readonly string[] chainesImportMedicaments =
        {
            "MedArchiveComp",
            "MedInterfaceComp",
            "Erreur lors de l'import des fichiers MED des médicaments dans la base SQLite :{0}{0}{1}",
            "Import des fichiers médicaments",
        };

        #endregion
    }
}
