/*
 * Loads a fixed series of comparison files into database tables through GestionBase, one call per
 * file, in a set order: the Tra, Sta, Rapss, Ano and Leg files each in an interface and an archive
 * form, one Rpss file, then the archive and the filtered, sorted HospPmsi files. Moteur supplies
 * the HospPmsi file and table names. Errors are not returned to the caller; they are shown to the
 * user in a warning box instead.
 */
using System;
using System.Windows.Forms;
using Quatevia.Pmsi.LamdaHad.Donnees;

namespace Quatevia.Pmsi.LamdaHad.Metier.Differences
{
    public class ImportFichiers
    {
        /// <summary>
        /// Returns true only when all thirteen import calls finish without throwing, so the caller
        /// learns only success or failure and never the exception itself.
        /// </summary>
        public static bool Importer()
        {
            // The calls run in sequence, so an exception from any one stops the sequence there:
            // later files are not imported, and nothing here undoes tables already filled by
            // earlier calls.
            try
            {
                //*********Import dans la table _TRA_Old####Comp************
                GestionBase.ImporterFichierTra(Fic.Tra.FicTraInterfaceComp, paramAImporter.NOM_TABLE_TRA_INTERFACE_COMP_NAME);

                //*********Import dans la table _TRA_Archive####Comp************
                GestionBase.ImporterFichierTra(Fic.Tra.FicTraArchiveComp, paramAImporter.NOM_TABLE_TRA_ARCHIVE_COMP_NAME);

                //*********Import dans la table _Sta_Old####Comp************
                GestionBase.ImporterFichierSta(Fic.Sta.FicStaInterfaceComp, "StaInterfaceComp");

                //*********Import dans la table _Sta_Archive####Comp************
                GestionBase.ImporterFichierSta(Fic.Sta.FicStaArchiveComp, "StaArchiveComp");

                //*********Import dans la table _RPSS_....Comp************
                GestionBase.ImporterFichierNoRpssNoLigne(Fic.Rpss.FicRpssInterfaceComp);

                //*********Import dans la table _RAPSS_Old....Comp************
                GestionBase.ImporterFichierRapssComp(Fic.RAPSS.FicRapssInterfaceComp, paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE, "StaInterfaceComp");

                //*********Import dans la table _RAPSS_Archive....Comp************
                GestionBase.ImporterFichierRapssComp(Fic.RAPSS.FicRapssArchiveComp, paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE, "StaArchiveComp");

                //*********Import dans la table _Ano_Old....Comp************
                GestionBase.ImporterFichierAnoComp(Fic.Ano.FicAnoInterfaceComp, paramAImporter.NOM_TABLE_ANO_INTERFACE_COMP, paramAImporter.NOM_TABLE_ANO_INTERFACE_COMP);

                //*********Import dans la table _Ano_Archive....Comp************
                GestionBase.ImporterFichierAnoComp(Fic.Ano.FicAnoArchiveComp, paramAImporter.NOM_TABLE_ANO_ARCHIVE_COMP, paramAImporter.NOM_TABLE_ANO_ARCHIVE_COMP);

                //*********Import dans la table _Leg_Old....Comp************
                GestionBase.ImporterFichierLegComp(Fic.LEG.FicLegInterfaceComp, "LegInterfaceComp");

                //*********Import dans la table _Leg_Archive....Comp************
                GestionBase.ImporterFichierLegComp(Fic.LEG.FicLegArchiveComp, "LegArchiveComp");

                //*********Table Questionnaire_Archive************
                GestionBase.ImporterFichierHospPmsi(Moteur.FichierHospPmsiArchive, Moteur.NomTableArchive,"Ligne");

                //*********Table Questionnaire_Pmsi************
                GestionBase.ImporterFichierHospPmsi(Moteur.FichierHospPmsiFiltreTrie, Moteur.NomTableFiltre, "_FiLig");
                return true;
            }
            catch (Exception ex)
            {
                // The user sees a fixed French message followed by the exception text on a new
                // line; the stack trace and exception type are dropped.
                string strMessage = string.Format("Un problème est intervenu dans la lecture des fichiers.{0}{1}", Environment.NewLine, ex.Message);
                System.Windows.Forms.MessageBox.Show(strMessage, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }
    }
}
