/*
 * Imports the files held in Fic.Med.FicMedArchiveComp and FicMedInterfaceComp through GestionBase,
 * but only when the engine flag says a medicine file is present. It returns true in that case and
 * also when there is nothing to import. An exception from either call is shown in a warning box
 * and turns into false; if the first call throws, the second is never made.
 */
using System;
using StringLookup;

namespace MedicineImport
{
    internal class MedicineFileImporter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool TryImportMedicineFiles()
        {
            string message;
            try
            {
                if (Quatevia.Pmsi.LamdaHad.Metier.Moteur.BooleenPresenceFichierMedicament)
                {
                    Quatevia.Pmsi.LamdaHad.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.LamdaHad.Metier.Fic.Med.FicMedArchiveComp, StringTable.GetString(1088));
                    Quatevia.Pmsi.LamdaHad.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.LamdaHad.Metier.Fic.Med.FicMedInterfaceComp, StringTable.GetString(1120));
                }

                return true;
            }
            catch (Exception objErr)
            {
                message = string.Format(StringTable.GetString(1156), Environment.NewLine, objErr.Message);
                System.Windows.Forms.MessageBox.Show(message, StringTable.GetString(1334), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
        }
    }
}
