using System;
using System.Windows.Forms;

//OP_COMMUN_Donnees_OH - Add-Usings - Excepté DataSets
using Quatevia.Pmsi.Utils;
using Quatevia.Pmsi.LamdaHad.Metier;


namespace ApplicationIntegrity
{
    internal class TablesVersion
    {
        #region CalculVersionTables
        /// <summary>
        /// Méthode de calcul de la signature globale des tables et de l'exécutable
        /// </summary>
        /// <returns>Renvoi la valeur de la signature globale</returns>
        public static string ComputeTablesVersion()
        {
            // The signature covers these six table files plus the executable. Adding, removing or
            // renaming an entry changes the computed version.
            string[] list = { PathRegistry.Tables + "arbre_ghm.bin",
                              PathRegistry.Tables + "tbdError.bin",
                              PathRegistry.Tables + "tbdErrorbf.bin",
                              PathRegistry.Tables + "Table_ATNPGHM2CV42.bin",
                              PathRegistry.Tables + "Table_DE.bin",
                              PathRegistry.Tables + "Table_MSP.bin",
                              Application.StartupPath + "\\QuateviaHad.exe"};

            try
            {
                //Calcul de la signature de tous les executables du projet
                return new Quatevia.Pmsi.Lamda.Metier.Archive.Signature().CalculVersion(list);
            }
            catch (Exception ex)
            {
                // The new exception takes ex.InnerException as its inner exception, not ex itself.
                // Only ex.Message survives from the caught exception.
                throw new Exception("Erreur de calcul de signature de l'application-" + System.Environment.NewLine + ex.Message, ex.InnerException);
            }
        }

        #endregion
    }
}
