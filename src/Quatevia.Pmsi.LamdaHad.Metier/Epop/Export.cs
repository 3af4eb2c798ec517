/*
 * Builds the export archive: a signature file for the current data is written first, then files
 * are gathered into an ePOPArchive and the archive is generated. Creer runs PrepareExport and then
 * GenererFichierExport. PrepareExport calls CreerFichierSignatureDatim, which stores the data
 * signature in Moteur.ChaineSignatureDatim, and then adds every file of the Exporter folder to the
 * archive; GenererFichierExport later uses that signature as ArchiveID. Each step shows its own
 * warning box and returns false on failure, which stops the chain. State shared across steps lives
 * in the _Archive instance and in static Moteur fields.
 */
using System;
using System.IO;
using System.Collections;

using System.Windows.Forms;
using UtilPOP;
using Quatevia.Pmsi.Utils;
using GestionArchivePop;


namespace Quatevia.Pmsi.LamdaHad.Metier.Epop
{
	/// <summary>
	/// The export class
	/// </summary>

    public class Export
    {
        #region Attributs

        /// <summary>
        /// Archive being filled: files added by AjoutExport accumulate here until construitArchive
        /// builds it, so one Export instance serves one archive.
        /// </summary>
        private ePOPArchive _Archive;

        #endregion

        #region Constructeur

        public Export()
        {
            _Archive = new ePOPArchive();
        }

        #endregion

        #region Methodes Publiques

        /// <summary>
        /// Procédure de création du fichier d'export : débute par la signature de celui-ci.
        /// </summary>
        public bool Creer()
        {
            try
            {
                // A false result from either step has already been shown to the user, so Creer
                // returns false without a second message.
                if (!PrepareExport())
                    return false;
                if (!GenererFichierExport())
                    return false;
            }
            catch (Exception exp)
            {
                string message = "Une erreur a été détectée lors de la création du fichier d'export et ne vous permet pas d'envoyer vos données.";
                message += System.Environment.NewLine + System.Environment.NewLine;
                message += exp.Message;
                MessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            return true;
        }

        public bool PrepareExport()
        {
            try
            {
                if (!CreerFichierSignatureDatim())
                    return false;

                // Ajout à l'archive des fichiers du repertoire exporter
                string sNomRepExporter = PathRegistry.Exporter;
                // Every file in the Exporter folder is added, including those copied there by
                // other code before the call; an empty folder adds nothing and still returns true.
                string[] fileTab = System.IO.Directory.GetFiles(sNomRepExporter);

                if (fileTab.Length != 0)
                {
                    for (int i = 0; i < fileTab.Length; i++)
                        this.AjoutExport(fileTab[i]);
                }
                return true;
            }
            catch (Exception exp)
            {
                string message = "Vos saisies HAD ont bien été enregistrées mais une erreur a été détectée lors de la préparation du fichier d'export.";
                message += System.Environment.NewLine + System.Environment.NewLine;
                message += exp.Message;
                MessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
        }

        /// <summary>
        /// Procedure de génération du fichier d'export
        /// </summary>
        public bool GenererFichierExport()
        {
            try
            {
                // The FINESS sent in the archive is ChaineNoFinessEnvoi when ChangementNoFiness is
                // set, otherwise ChaineNoFiness.
                if (Moteur.ChangementNoFiness == true)
                    _Archive.Finess = Moteur.ChaineNoFinessEnvoi;
                else
                    _Archive.Finess = Moteur.ChaineNoFiness;
                _Archive.Annee = Moteur.ChaineAnnee;
                _Archive.Periode = Moteur.ChainePeriode;
                _Archive.ApplicationCible = "001";
                _Archive.ChampPMSI = "H";
                _Archive.Statut = "INITIAL";
                string sFichierArchive = "";
                string sGenre = "";

                // The archive path is read from Moteur.FichierExport before the Export folder is
                // emptied and is written back to it afterwards.
                sFichierArchive = Moteur.FichierExport;
                sGenre = "L";
                Dossier.SupprimeFichiers(PathRegistry.Export);
                Moteur.FichierExport = sFichierArchive;

                // ArchiveID relies on CreerFichierSignatureDatim having stored the signature
                // earlier through PrepareExport; otherwise it holds whatever value was last put
                // there.
                _Archive.ArchiveID = Moteur.ChaineSignatureDatim;
                _Archive.ArchiveFilePath = sFichierArchive;

                // Identification de l'application
                _Archive.TypeArchive = sGenre;

                _Archive.SignatureApplicationGeneratrice = Moteur.ChaineSignatureApplication;

                // The archive is built as a single part, number 001 of 001, with no data file
                // name.
                _Archive.NbPartiesArchive = "001";
                _Archive.NumeroArchive = "001";
                _Archive.DatafileName = "";

                // The temporary folder WorkspaceFolder + EXPORT is created if missing or emptied
                // if present, so each run starts from an empty folder before construitArchive uses
                // it.
                string repTempo = PathRegistry.WorkspaceFolder + "EXPORT";
                if (!Directory.Exists(repTempo))
                    Directory.CreateDirectory(repTempo);
                else
                    Dossier.SupprimeFichiers(repTempo);

                _Archive.RepertoireTemporaire = repTempo;
                _Archive.construitArchive();

                if (!Directory.Exists(repTempo))
                    Directory.Delete(repTempo);
                return true;
            }
            catch (Exception exp)
            {
                string message = "Une erreur a été détectée après la validation de vos champs obligatoires et ne vous permet pas de générer le fichier d'export.";
                message += System.Environment.NewLine + System.Environment.NewLine;
                message += exp.Message;
                MessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
        }

        /// <summary>
        /// Independent of the archive steps: puts one file into a new Basket and exports it to
        /// repExport, and any failure is shown and gives false.
        /// </summary>
        public static bool ExportBasket(string repExport, string ficExport)
        {
            Quatevia.ePOP3.Basket eBasket = new Quatevia.ePOP3.Basket("");
            try
            {
                eBasket.AddFile(ficExport);
                eBasket.Export(repExport);
                return true;
            }
            catch (Exception e)
            {
                string message = "Une erreur a été détectée lors de la copie du fichier dans le dossier Basket et ne vous permet pas d'envoyer vos données.";
                message += System.Environment.NewLine + System.Environment.NewLine;
                message += e.Message;
                MessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
        }

        /// <summary>
        /// Procedure de generation du fichier de signature Datim
        /// </summary>
        public static bool CreerFichierSignatureDatim()
        {
            ArrayList lFichier = new ArrayList();

            // Gathers the files of BackupInPath and SauvOut into this work folder, sorts them and
            // signs them with Signature.CalculVersion, then writes the result to the signature
            // file.
            string lNewRep = PathRegistry.WorkspaceFolder + @"SignatureDATIM";

            StreamWriter swSignature = null;

            try
            {
                if (!System.IO.Directory.Exists(lNewRep))
                    System.IO.Directory.CreateDirectory(lNewRep);
                else
                    Dossier.SupprimeFichiers(lNewRep);

                // The signature file is overwritten on each call, and the finally block closes it
                // on success and failure alike.
                swSignature = new StreamWriter(Moteur.FichierSignatureDatim, false, System.Text.Encoding.Default);

                string[] fileinTab = System.IO.Directory.GetFiles(PathRegistry.BackupInPath);
                string[] fileoutTab = System.IO.Directory.GetFiles(PathRegistry.SauvOut);

                lFichier.AddRange(fileinTab);
                lFichier.AddRange(fileoutTab);

                if (!System.IO.Directory.Exists(lNewRep))
                    System.IO.Directory.CreateDirectory(lNewRep);

                for (int indice = 0; indice < lFichier.Count; indice++)
                {
                    string[] lstPartPath;

                    // The file name is taken as the last part after a backslash.
                    lstPartPath = lFichier[indice].ToString().Split('\\');

                    string sFileName = lstPartPath[lstPartPath.Length - 1];

                    // Files ending in .lic, .res or .DAT are left out of the signature; the test
                    // is case-sensitive, so a name ending in .dat is kept.
                    if (!sFileName.EndsWith(".lic")
                        && !sFileName.EndsWith(".res") && !sFileName.EndsWith(".DAT"))
                    {
                        // File.Copy does not overwrite, so a name present in both BackupInPath and
                        // SauvOut throws and the method returns false.
                        System.IO.File.Copy(lFichier[indice].ToString(), lNewRep + "\\" + sFileName);
                    }
                }

                // Sorting the copied paths fixes the order given to CalculVersion, whose result
                // depends on order, so the signature does not depend on the order GetFiles
                // returns.
                string[] Dir = System.IO.Directory.GetFiles(lNewRep);

                // Tri du tableau pour calcul de l'id archive
                Array.Sort(Dir);

                Moteur.ChaineSignatureDatim = new Quatevia.Pmsi.Lamda.Metier.Archive.Signature().CalculVersion(Dir);

                // The signature file holds three lines in this order: the data signature, the
                // tables version and the ePMSI archive signature.
                swSignature.WriteLine(Moteur.ChaineSignatureDatim);

                string sSignApp = ApplicationIntegrity.TablesVersion.ComputeTablesVersion();
                swSignature.WriteLine(sSignApp);
                // sauvegarde file info archive epmsi
                swSignature.WriteLine(Moteur.ChaineSignatureArchiveEpmsiRecherche);

                // Nettoyage du répertoire de travail
                Dossier.SupprimeFichiers(lNewRep);
                // The work folder is emptied and removed; if an exception occurs before this
                // point, it stays behind and is emptied on the next call.
                System.IO.Directory.Delete(lNewRep);

                return true;
            }
            catch (Exception e)
            {
                string message = "Une erreur a été détectée lors de la création du fichier de la signature Datim.";
                message += System.Environment.NewLine + System.Environment.NewLine;
                message += e.Message;
                MessageBox.Show(message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            finally
            {
                if (swSignature != null)
                    swSignature.Close();
            }
        }

        /// Procedure d'ajout de fichiers pour l'export
        public void AjoutExport(string fichier)
        {
            // Hands the path to _Archive; the archive itself is built later by construitArchive in
            // GenererFichierExport.
            _Archive.ajoutFichier(fichier);
        }

        #endregion


    }
}
