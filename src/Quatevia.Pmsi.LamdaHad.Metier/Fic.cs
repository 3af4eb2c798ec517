#region references

using System;
using System.Windows.Forms;
using Quatevia.Common.ePmsiInfo;
using Quatevia.Pmsi.LamdaHad.Metier.Versionnalisation;

#endregion

namespace Quatevia.Pmsi.LamdaHad.Metier
{
    /// <summary>
    /// Path catalogue for the HAD processing. Every member is a static, non-readonly string built
    /// once, when the static fields of its class are initialised. Each nested class is a separate
    /// type and initialises on its own. A path therefore keeps the PathRegistry folder that was in
    /// force at that moment, and a later change of folder does not reach it. Paths are plain
    /// concatenations, so every PathRegistry folder used here has to end with a separator.
    /// Assigning a field changes it for the whole process.
    /// </summary>
    public class Fic
    {
        #region Répertoire firebird

        /// <summary>
        /// The containing folder, PathRegistry.DatabaseFolder, is created by InitialiserMoteur when
        /// missing.
        /// </summary>
        public static string bddLamda = PathRegistry.DatabaseFolder + "Lamda-HAD.fdb";

        #endregion

        #region Documentation LAMDA-HAD

        public static string docLamdaHad = PathRegistry.Doc + "Lamda-hospitalisation à domicile.pdf";
        public static string guideMiseANiveau = PathRegistry.Doc + @"\Doc\Guide de mise à niveau.pdf";

        #endregion

        #region Répertoire Users

        /// <summary>
        /// Shortcut file in the start folder. InitialiseRepTravailSvg reads the work and backup
        /// folder keys from it first. It falls back to the per-user file below only when this one
        /// does not exist.
        /// </summary>
        public static string allUsers = PathRegistry.Demarrage + "Lamda-HAD.lnk";
        /// <summary>
        /// Per-user settings file in the application data folder, read only when the shortcut above
        /// is absent. When neither file exists, the default folders are used.
        /// </summary>
        public static string user = PathRegistry.AppData + "Lamda-HAD.ini";

        #endregion

        #region Fichiers du répertoires de travail

        // fichier ini de lamda-hospitalisation a domicile
        // ReSharper disable once InconsistentNaming
        public static string fichierIniLamdaHad = PathRegistry.RepTravail + "LAMDA-HAD.ini";

        // fichier de log de suivi
        public static string FichierSuivi = PathRegistry.RepTravail + "LAMDA-HAD_Suivi.txt";

        #endregion

        #region Fichiers du répertoire wks

        /// <summary>
        /// Prefix only: the caller appends the rest of the name and the extension. It lives in the
        /// workspace folder, which InitialiseRepertoires empties at each start.
        /// </summary>
        public static string FicSignAvecUuid = PathRegistry.WorkspaceFolder + "SignatureAvecUuid_";

        /// <summary>
        /// RAPSS workspace files. Like every workspace path, they last one run only, because the
        /// folder is emptied when the engine initialises.
        /// </summary>
        public class RAPSS
        {
            // fichier composée contenant les RAPSS, nommé RAPSS_Archive_Computed.txt
            public static string FicRapssArchiveComp = PathRegistry.WorkspaceFolder + "RAPSS_Archive_Computed.txt";

            // fichier d'interface computed RAPSS
            public static string FicRapssInterfaceComp = PathRegistry.WorkspaceFolder + "RAPSS_Interface_anonymise.txt";
        }

        /// <summary>
        /// LEG workspace files, with the same one-run lifetime as the other workspace paths.
        /// </summary>
        public class LEG
        {
            // fichier archive computed LEG
            public static string FicLegArchiveComp = PathRegistry.WorkspaceFolder + "LEG_Archive_Computed.txt";

            // fichier d'interface computed LEG
            public static string FicLegInterfaceComp = PathRegistry.WorkspaceFolder + "LEG_Interface_anonymise.txt";
        }

        /// <summary>
        /// RPSS paths spread over three folders. The workspace and log files are emptied at each
        /// start. The format and CSV templates in FormatFolder are not part of that cleanup.
        /// nomFicCsvImportRPSSEHPA is a bare file name with no folder, so the caller decides where
        /// it goes.
        /// </summary>
        public class Rpss
        {
            // fichier contenant les rapss bruts, nommé RPSS_Archive_Computed.txt
            public static string FicRpssArchiveComp = PathRegistry.WorkspaceFolder + "RPSS_Archive_Computed.txt";

            // fichier d'interface computed RPSS
            public static string FicRpssInterfaceComp = PathRegistry.WorkspaceFolder + "RPSS_Interface_anonymise.txt";

            // fichier RPSS-EPURE
            public static string ficRPSSEpure = PathRegistry.WorkspaceFolder + "RPSS-EPURE.txt";

            // fichier format EHPA
            public static string ficFmtRPSSEHPA = PathRegistry.FormatFolder + "RPSS-LAMDA-HAD-EHPA.fmt";

            // fichier csv d'import du RPSS pour importer dans la table RPSS_MANUEL,
            // avec les colonnes NO_FINESS, JANVIER, FEVRIER, MARS, AVRIL, MAI, JUIN, JUILLET,
            // AOUT, SEPTEMBRE, OCTOBRE, NOVEMBRE, DECEMBRE
            public static string ficCsvImportRPSSEHPA = PathRegistry.FormatFolder + "RPSS-LAMDA-HAD-EHPA.csv";

            //Fichier CSV d'import RPSS pour importer dans la table RPSS_MANUEL, généré dans les wks
            public static string nomFicCsvImportRPSSEHPA = "RPSS_LAMDA-HAD-EHPA_France_import.csv";

            // fichier de log d'erreur finess
            public static string ficLogErrFinessEHPA = PathRegistry.Log + "LOG_ERR_FINESS_RPSS_LAMDA-HAD_EHPA.txt";
        }

        public class Med
        {
            // fichier archive computed MED
            public static string FicMedArchiveComp = PathRegistry.WorkspaceFolder + "MED_Archive_Computed.txt";

            // fichier d'interface computed MED
            public static string FicMedInterfaceComp = PathRegistry.WorkspaceFolder + "MED_Interface_anonymise.txt";
        }

        /// <summary>
        /// DMO and TRA share these two files.
        /// </summary>
        public class Tra
        {
            // fichier archive computed DMO,TRA
            public static string FicTraArchiveComp = PathRegistry.WorkspaceFolder + "TRA_Archive_Computed.txt";

            // fichier d'interface computed DMO,TRA
            public static string FicTraInterfaceComp = PathRegistry.WorkspaceFolder + "TRA_Interface_anonymise.txt";
        }

        public class Sta
        {
            // fichier archive computed STAATIH
            public static string FicStaArchiveComp = PathRegistry.WorkspaceFolder + "STAATIH_Archive_Computed.txt";

            // fichier d'interface computed
            public static string FicStaInterfaceComp = PathRegistry.WorkspaceFolder + "STAATIH_Interface_anonymise.txt";
        }

        /// <summary>
        /// ANOHOSP sort and check files. They all sit in the workspace, so a new session always
        /// starts from an empty folder.
        /// </summary>
        public class AnoHosp
        {
            // fichiers archive computed
            public static string FicAnoHospArchiveComp = PathRegistry.WorkspaceFolder + "ANOHOSP_Archive_Computed.txt";

            // fichiers d'interface computed
            public static string FicAnoHospInterfaceComp = PathRegistry.WorkspaceFolder + "ANOHOSP_Interface_anonymise.txt";

            // fichier de sortie du tri ANOHOSP avec suppression des doublons sur le champ num admin,ce fichier est nommé ANOHOSP-TRI-SSP-NO-ADMIN.txt dans le répertoire WKS
            public static string FicSspTriAnoHospNoAdmin = PathRegistry.WorkspaceFolder + "ANOHOSP-TRI-SSP-NO-ADMIN.txt";

            // fichier de sortie contenant les doublons du tri ANOHOSP, ce fichier est nommé ANOHOSP-TRI-SSP-DOUBLONS.txt dans le répertoire WKS
            public static string FicSspTriAnoHospDoublons = PathRegistry.WorkspaceFolder + "ANOHOSP-TRI-SSP-DOUBLONS.txt";

            // fichier de sortie du tri intermédiaire ANOHOSP, ce fichier est nommé ANOHOSP-TRIE-INTERMEDIAIRE.txt dans le répertoire WKS
            public static string FicAnoHospTrieIntermediaire = PathRegistry.WorkspaceFolder + "ANOHOSP-TRIE-INTERMEDIAIRE.txt";

            // fichier ANOHOSP de sortie du tri ANOHOSP, ce fichier est nommé ANOHOSP-TRIE.txt dans le répertoire WKS
            public static string FicAnoHospTrie = PathRegistry.WorkspaceFolder + "ANOHOSP-TRIE.txt";

            // fichier de sortie des CRC de chaque finess contenue dans le fichier ANOHOSP, ce fichier est nommé ANOHOSP_CRC_verif.txt dans le répertoire WKS
            public static string FicAnoHospCRCVerif = PathRegistry.WorkspaceFolder + "ANOHOSP_CRC_verif.txt";
        }

        public class Ano
        {
            // fichiers archive computed AP-HP (identique pour les fichiers ano et hospit-Psmi de l'AP-HP)
            public static string FicAnoArchiveComp = PathRegistry.WorkspaceFolder + "AP-HP_Archive_Computed.txt";

            // fichiers d'interface computed AP-HP (identique pour les fichiers ano et hospPmsi de l'AP-HP)
            public static string FicAnoInterfaceComp = PathRegistry.WorkspaceFolder + "AP-HP_Interface_anonymise.txt";
        }

        /// <summary>
        /// FicSspTriHospPmsi and FicSspTriHospPmsiArchive have the same paths as
        /// AnoPmsi.FicSspTriHospPmsi1 and FicSspTriHospPmsi2. Writing through either class
        /// therefore touches the same files.
        /// </summary>
        public class HospPmsi
        {
            // fichier de sortie du tri HospPmsi, ce fichier est nommé HospPmsi-TRI-SSP.txt dans le répertoire WKS
            public static string FicSspTriHospPmsi = PathRegistry.WorkspaceFolder + "HospPmsi-TRI-SSP.txt";

            // fichier de sortie du tri HospPmsi, ce fichier est nommé HospPmsi-TRI-SSP-Archive.txt dans le répertoire WKS
            public static string FicSspTriHospPmsiArchive = PathRegistry.WorkspaceFolder + "HospPmsi-TRI-SSP-Archive.txt";

            // fichier de sortie du tri HospPmsi, ce fichier est nommé HospPmsiI-TRIE.txt dans le répertoire WKS
            public static string FicHospPmsiTrie = PathRegistry.WorkspaceFolder + "HospPmsiI-TRIE.txt";

            // fichier de sortie du tri HospPmsi, ce fichier est nommé HospPmsi-TRIE-Archive.txt dans le répertoire WKS
            public static string FicHospPmsiArchiveTrie = PathRegistry.WorkspaceFolder + "HospPmsiI-TRIE-Archive.txt";
        }

        /// <summary>
        /// FicAnoPmsi names the same file as Chainage.FicAnoPmsi, and the two HospPmsi entries
        /// repeat the HospPmsi sort files. Renaming one side without the other would split what is
        /// now a single file.
        /// </summary>
        public class AnoPmsi
        {
            // fichier ANO nommé ANO.txt
            public static string FicAnoPmsi = PathRegistry.WorkspaceFolder + "ANO.txt";

            // fichier de sortie du tri intermédiaire ANO et HospPmsi, ce fichier est nommé ANO-TRIE-INTERMEDIAIRE.txt dans le répertoire WKS
            public static string FicAnoPmsiTrieIntermediaire = PathRegistry.WorkspaceFolder + "ANO-TRIE-INTERMEDIAIRE.txt";

            // fichier ANO de sortie du tri ANO et HospPmsi, ce fichier est nommé ANO-TRIE.txt dans le répertoire WKS
            public static string FicAnoPmsiTrie = PathRegistry.WorkspaceFolder + "ANO-TRIE.txt";

            // fichier de sortie du tri HospPmsi, ce fichier est nommé HospPmsi-TRI-SSP.txt dans le répertoire WKS
            public static string FicSspTriHospPmsi1 = PathRegistry.WorkspaceFolder + "HospPmsi-TRI-SSP.txt";

            // fichier de sortie du tri HospPmsi, ce fichier est nommé HospPmsi-TRI-SSP-Archive.txt dans le répertoire WKS
            public static string FicSspTriHospPmsi2 = PathRegistry.WorkspaceFolder + "HospPmsi-TRI-SSP-Archive.txt";

            // fichier d'erreurs de finess CDAPA qui ont des doublons de num sej
            public static string FicErrNumSejDbl = PathRegistry.WorkspaceFolder + "Erreur_Num_Sej_Doublons.txt";
        }

        /// <summary>
        /// Step 1 log and error files. FicAnoPmsi here is the same path as AnoPmsi.FicAnoPmsi.
        /// </summary>
        public class Chainage
        {
            //fichier de log de comptage de l'étape 1 du chainage en entrée
            public static string LogEtape1 = PathRegistry.WorkspaceFolder + "LOG_1_LAMDA-HAD_chainage_t1.txt";

            //fichier d'erreur de l'étape 1 de chainage en entrée contenant la version de LAMDA-HAD, le path du fichier PMSI en entrée, la date du jour et les lignes rejetées par chapitre
            public static string ErrEtape1 = PathRegistry.WorkspaceFolder + "ERR_1_LAMDA-HAD_chainage_t1.txt";

            //fichier ANO nommé ANO.txt
            public static string FicAnoPmsi = PathRegistry.WorkspaceFolder + "ANO.txt";
        }

        /// <summary>
        /// EHPA agreement files across four folders. The workspace and log folders are emptied at
        /// each start, and FormatFolder holds the templates. EhpaFolder keeps the generated
        /// agreements, because it is not in the start-up cleanup list.
        /// </summary>
        public class ConvEHPA
        {
            // chemin du fichier epure
            public static string ficLogEpure = PathRegistry.WorkspaceFolder + "Lamda-Had_epure.txt";

            //Fichier d'importation pour import dans EpmsiInfo pour applciation de l'epure sur les fichiers ", contenant une note de l'epure
            public static string ficImportEpure = PathRegistry.WorkspaceFolder + "Import_Epure_LamdaHad.txt";

            // fichier de log d'erreur des journées ehpa
            public static string ficLogErr = PathRegistry.Log + "LOG_ERR_1_du_4_LAMDA-HAD_EHPA.txt";

            // fichier format EHPA
            public static string ficFmtConvEHPA = PathRegistry.FormatFolder + "ConvEHPA_LAMDA-HAD-EHPA.fmt";

            // fichier csv d'import du fichier ehpa pour importer dans la table EHPA_RALENTI,
            // avec les colonnes ID_ENSEMBLE, 01_03_07, 31_12_07, 31_03_08, 02_09_07_DENOMINATEUR, 02_09_07_NUMERATEUR, 01_09_07,
            // et les noms de champs suivant le format access fmt converti en esquive du fichier EHPA
            public static string ficCsvImportConvEHPA = PathRegistry.FormatFolder + "ConvEHPA_LAMDA-HAD-EHPA.csv";

            // fichier csv d'import du csv du fichier ehpa généré dans les wks
            public static string nomFicCsvImportConvEHPA = "ConvEHPA_LAMDA-HAD-EHPA_France_import.csv";

            // fichier CSV généré dans le répertoire wks à partir du formulaire journées ehpa,
            // pour dénombrer le nombre de jours de présence par etablissement
            public static string ficCsvRenseigneConvEHPA = PathRegistry.WorkspaceFolder + "ConvEHPA_LAMDA-HAD-EHPA_France_journees.csv";

            /// <summary>
            /// Bare name of ficCsvRenseigneConvEHPA; the two have to stay equal when either is
            /// renamed.
            /// </summary>
            public static string nomFicCsvRenseigneConvEHPA = "ConvEHPA_LAMDA-HAD-EHPA_France_journees.csv";

            // fichier des finess valides EHPA dont le rapss est validé
            public static string ficFinessEHPARPSS =
                PathRegistry.Log + "R3_FINESS_de_RAPSS_valide_et_valide_pour_convention_EHPA.txt";

            // fichier des finess en erreur EHPA dont le rapss n'est pas valide
            public static string ficFinessErreurEHPARPSS = PathRegistry.Log + "R3_Erreur_FINESS_pas_de_RAPSS_valide_EHPA.txt";

            // fichier de stockage de la convention ehpa généré
            public static string ficConvEhpaGenere = PathRegistry.EhpaFolder + "CONVENTION_EHPA_";

            // fichier de stockage de la convention ehpa generer pour l'importation dans l'exencu Rep\Ehpa\CONVENTION_EHPA_R3_19000101_000000_import.csv
            public static string ficConvEhpaImportGenere = PathRegistry.EhpaFolder + "CONVENTION_EHPA_R3_19000101_000000_import.csv";

            /// <summary>
            /// The timestamp is frozen at type initialisation. DateJour and HeureDuJour are read
            /// once, when ConvEHPA is first used, and every later export in the same process reuses
            /// this name. Shape: CONVENTION_EHPA_R3_yyyyMMdd_HHmmss_import.csv.
            /// </summary>
            public static string nomFicConvEhpaImportGenere =
                "CONVENTION_EHPA_R3_" + Moteur.DateJour + "_" + Moteur.HeureDuJour + "_import.csv";

            /// <summary>
            /// This name comes from its own clock reads, separate from the import name above. The
            /// two can differ by a second if initialisation crosses a second boundary, and neither
            /// changes afterwards.
            /// </summary>
            public static string nomFicConvEhpaGenere = "CONVENTION_EHPA_R3_" + Moteur.DateJour + "_" +
                                                        Moteur.HeureDuJour + ".csv";

            /// <summary>
            /// Fixed name with no timestamp, unlike the two names above, so every run targets the
            /// same path.
            /// </summary>
            public static string ficConvEhpaATransmettre = PathRegistry.EhpaFolder + "EHPA_A_TRANSMETTRE_1840053061.csv";
        }

        /// <summary>
        /// Suffixes only, appended to a root name by the caller. Each "-" variant differs from its
        /// "_" variant only in that first character. ficAnoHospEntree equals ficHospPsmiEntree, and
        /// ficAnoHospEntreeIni equals ficHospPsmiEntreeIni.
        /// </summary>
        public class Extensions
        {
            // fichier de sortie export conv ehpa out access
            public static string ficConvEHPASauvOut = "_out.csv";

            // fichier de sortie export conv ehpa sans traitement
            public static string ficConvEhpaEPmsi = "_out_EpmsiInfo.csv";

            // fichier de sortie de log des jours sup journées ehpa
            public static string ficLogEHPAJoursSuppr = "_out_log_JournéEHPA_supp.txt";

            //fichier externe RAPSS archive
            public static string ficRPSSEntree = "-RAPSS.txt";

            // fichier externe RAPSS archive
            public static string ficRPSSEntreeIni = "_RAPSS.txt";

            //fichier externe HOSPIPMSI archive
            public static string ficAnoHospEntree = "-HOSPIPMSI.txt";

            //fichier externe HOSPIPMSI archive
            public static string ficAnoHospEntreeIni = "_HOSPIPMSI.txt";

            //fichier externe HOSPIPSMI archive
            public static string ficHospPsmiEntreeIni = "_HOSPIPMSI.txt";

            //fichier externe HOSPIPSMI archive
            public static string ficHospPsmiEntree = "-HOSPIPMSI.txt";

            //fichier externe MED archive
            public static string ficMedEntree = "-MED.txt";

            //fichier externe MED archive
            public static string ficMedEntreeIni = "_MED.txt";
        }

        /// <summary>
        /// Sits in the log folder, which is emptied at each start.
        /// </summary>
        public class Log
        {
            // fichier de log des jours sup journées ehpa
            public static string ficLogJourneesEHPAErreur = PathRegistry.Log + "JourneesEHPA_LAMDA-HAD_EHPA_Erreur.txt";
        }

        #endregion
    }

    #region méthodes

    /// <summary>
    /// Fetches the e-PMSI signature for the current FINESS and turns it into the signature zip.
    /// Results pass through static Moteur state rather than return values.
    /// </summary>
    public class GestionSignature
    {
        #region Mettode RecupererSignature

        /// <summary>
        /// Méthode de récupération de la signature
        /// </summary>
        /// <param name="typeFichier"></param>
        /// <returns></returns>
        public static bool RecupererSignature(string typeFichier)
        {
            // Returns true whenever GetSgnDatim completes, even if the signature it yields is
            // empty. The result is left in Moteur.ChaineSignatureArchiveEpmsi. Year, period, field
            // and status are fixed values; only the FINESS and the file type vary. Any exception
            // is shown to the user and reported as false, so callers never receive it.
            try
            {
                // uniquement pour les FICHIERS "ANO" 
                if (typeFichier != "ANO")
                {
                    string messageErr = "Récupération de la signature impossible pour le fichier de type : " +
                                        typeFichier;
                    MessageBox.Show(messageErr, "Récupération de la signature", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }

                // paramétrage
                var parametrageSignature = new ParamSgnDatim
                {
                    Finess = Moteur.ChaineNoFiness,
                    Annee = "0",
                    Periode = "0",
                    ChampDuPMSI = "00",
                    StatutEtablissement = "-",
                    TypeFichier = typeFichier
                };

                // récupérer la signature
                var getSignature = new GetSgnDatim(parametrageSignature);
                // Side effect read afterwards by RecupererFichierSignature and by
                // GestionSignaturePaprica.
                Moteur.ChaineSignatureArchiveEpmsi = getSignature.SignatureDatim;

                return true;
            }
            catch (Exception ex)
            {
                string message = "";
                message += "La récupération de la signature a échouée" + Environment.NewLine +
                           Environment.NewLine;
                message += ex.Message;
                const string titre = "Construction de la signature";
                MessageBox.Show(message, titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        #endregion

        #region Methode RecupererFichierSignature

        /// <summary>
        /// Méthode de multi-génération du fichier signature Datim de Lamda-Had
        /// en paramètre le type de fichier pour la sauvegarde du fichier signature: "ano"
        /// </summary>
        /// <param name="typeFichier"></param>
        /// <returns></returns>
        public static bool RecupererFichierSignature(string typeFichier)
        {
            // chaine de la signature
            string signature = string.Empty;

            // The order matters. The FINESS check comes first because the signature request is
            // keyed on it. The zip is built before the signature file is saved. Every failure
            // returns false, and all of them except the empty-signature case show a message first.
            try
            {
                // contrôles
                if (string.IsNullOrEmpty(Moteur.ChaineNoFiness))
                {
                    string messageErr = "La récupération de la signature n'est pas possible sur les fichiers ED,";
                    messageErr +=
                        " pour récupérer la signature,il faut obligatoirement utiliser le moteur de lancement Lamda-Had !";
                    const string titre = "Récupération de la signature";
                    MessageBox.Show(messageErr, titre, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // récupérer la signature
                if (RecupererSignature(typeFichier))
                    signature = Moteur.ChaineSignatureArchiveEpmsi;
                else
                {
                    // RecupererSignature has already shown its own message when it fails, so the
                    // user sees a second one naming the file type.
                    string message = "Echec de récupération de la signature - Type de fichier : " + typeFichier;
                    const string titre = "Récupération de la signature";
                    MessageBox.Show(message, titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // si la signature est vide
                if (signature == "")
                    return false;

                // si num fine est à 0 on est en traitement de test
                if (signature == "0000000")
                {
                    string message = "Il n'y a pas d'envois de ce type pour cet établissement !";
                    message += "Vous devez changer d'établissement si vous voulez continuer à tester l'application !";
                    const string titre = "Information";
                    MessageBox.Show(message, titre, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // Reached only with a non-empty signature other than the test value. It is given
                // the work-folder path built from Moteur.FichierSgnDatim and PathRegistry.Sign. A
                // false here stops before the signature file is saved.
                if (!GenSign.GenererZipSignature(signature, PathRegistry.RepTravail + Moteur.FichierSgnDatim, PathRegistry.Sign))
                    return false;

                // enregistrer le fichier signature
                GenSign.EnregistrerFichierSignature(typeFichier);

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from RecupererSignature are handled inside it, so this catch only
                // sees failures raised in this method and in the GenSign calls.
                string message = "";
                message += "La multi-génération du fichier signature a échouée" + Environment.NewLine;
                message += Environment.NewLine;
                message += ex.Message;
                const string titre = "Multi-génération signature";
                MessageBox.Show(message, titre, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        #endregion
    }

    #endregion
}
