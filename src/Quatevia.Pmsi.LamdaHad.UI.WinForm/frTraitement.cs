/*
 * Main processing window: it collects the period, year, PAPRICA save folder and ePMSI archive
 * path, keeps each choice in the INI file, and drives the static Moteur engine through processing,
 * export, ePOP transmission and report viewing. On load it checks the application signature, fills
 * the period combos, restores settings from the INI file and loads the save-file list. Selection
 * handlers write values back to the INI file, then copy what the file holds into Moteur
 * properties. The Traiter button must succeed before Exporter or Envoyer do anything, because both
 * read the BooleenTraitementOK and BooleenTraitementReussi flags set during processing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Quatevia.ePOP3;
using Quatevia.ePOP3.Interface.Client;
using Quatevia.Pmsi.Commun.Ini;
using Quatevia.Pmsi.Utils;
using Globales = Quatevia.Pmsi.Paprica.Cst.Globales;
using Quatevia.Pmsi.LamdaHad.Metier.Archive;
using Quatevia.Pmsi.LamdaHad.Metier.Versionnalisation;
using Quatevia.Pmsi.LamdaHad.Metier.Epop;
using Quatevia.Pmsi.LamdaHad.Metier.Rapport;
using Quatevia.Pmsi.LamdaHad.Metier;
using System.Configuration;
using System.Threading;

namespace Quatevia.Pmsi.LamdaHad.UI.WinForm
{
    /// <summary>
    /// Fenêtre principale sur laquelle l'utilisateur peut saisir les données
    /// pour les transmettre au moteur de calcul
    /// </summary>
    public class frTraitement : System.Windows.Forms.Form
    {
        #region Attributs globaux

        /// <summary>
        /// Replaced by a new instance on every LancerEpop call and loaded from its configuration
        /// file before being passed to ClientTransmitter together with the basket.
        /// </summary>
        EPOPClientConfiguration m_epopClientConfiguration;

        // *** Fichier de configuration INI ***
        IniFile m_fichier_ini;

        #endregion

        #region Controles

        /// <summary>
        /// Designer container released in Dispose; the tooltip is registered with it in
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fichierToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem quitterToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem editionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem annulerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem retablirToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem envoiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aideToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem aProposToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem guideToolStripMenuItem1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem traitementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lancerTraitementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fichierToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aideToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aProposToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem guideToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem quitterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outilsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rapportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rapportFinalToolStripMenuItem;
        private System.Windows.Forms.Button btEnvoyer;
        private System.Windows.Forms.Button btRapport;
        private System.Windows.Forms.Button btQuitter;
        private System.Windows.Forms.Button btExporter;
        private System.Windows.Forms.Button btTraiter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbSuivi;
        /// <summary>
        /// Public so that btTraiter_Click can hand it to Suivi.ProgressBarMainForm, which lets the
        /// follow-up code move this bar during processing.
        /// </summary>
        public System.Windows.Forms.ProgressBar progressBar1;
        /// <summary>
        /// Handed to Suivi.MsgLabel together with the progress bar before Suivi.Init runs.
        /// </summary>
        public System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ToolStripMenuItem signatureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recupSignatureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rpssNouveauxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rpssModifiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rpssSupprimesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem anoModifiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem medNouveauxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem medSupprimesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem suiviToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem medModifiesToolStripMenuItem;
        private System.Windows.Forms.GroupBox gbSauvegarde;
        /// <summary>
        /// Displays Moteur.ChaineFicsSauvegarde after TraitementPaprica.RecupSauvegarde runs, both
        /// at load and after a PAPRICA launch.
        /// </summary>
        public System.Windows.Forms.Label lblFicsSauvegarde;
        private System.Windows.Forms.Button btnLancerPaprica;
        private System.Windows.Forms.GroupBox gbDossiers;
        private System.Windows.Forms.Button btnArchiveEntree;
        private System.Windows.Forms.Button btnDossierSauvPaprica;
        private System.Windows.Forms.Label lblArchiveEntree;
        private System.Windows.Forms.TextBox tbArchiveEntree;
        /// <summary>
        /// A TextBox despite its prefix; its text goes to the INI key
        /// AppParams/DossierSauvegardePaprica only through btnDossierSauvPaprica_Click, so typed
        /// edits are not saved until that button is used.
        /// </summary>
        private System.Windows.Forms.TextBox labDossSauvPaprica;
        private System.Windows.Forms.Label lblDossSauvPaprica;
        private System.Windows.Forms.CheckBox chkboxAvecFiltre;
        private System.Windows.Forms.GroupBox gbPeriode;
        /// <summary>
        /// Holds one item per month entry plus a final extra item; its index maps to the INI value
        /// MoisEnCours through modulo 13 (see the load handler and cbPeriode_SelectedIndexChanged).
        /// </summary>
        private System.Windows.Forms.ComboBox cbPeriode;
        /// <summary>
        /// ComboPeriode gives it a single item, Globales.anneeEnCours.
        /// </summary>
        private System.Windows.Forms.ComboBox cbAnnee;
        private System.Windows.Forms.ToolStripMenuItem rpssAnnuleRemplaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem infosSystemeToolStripMenuItem;
        private System.Windows.Forms.Label lbl_Periode;

        #endregion

        #region Constructeur

        /// <summary>
        /// The INI file is opened only after InitializeComponent, because later handlers read
        /// controls and settings together.
        /// </summary>
        public frTraitement()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();

            //Lecture fichier de config
            m_fichier_ini = new IniFile(Moteur.FichierConfigLamdaHad);

            // Unhandled exceptions on the UI thread go to the static handler below instead of the
            // default Windows Forms dialog.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
        }
        #endregion

        #region Evenements
        #region Evenement : Onload
        /// <summary>
        /// Affectation des valeurs aux variables globales
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void frTraitement_Load(object o, EventArgs e)
        {
            // Tag dvp
            Quatevia.Pmsi.LamdaHad.Metier.Moteur.ChaineSignatureApplication = Metier.VersionningAppli.CalculSignature();
            // Controle d hcesum de fichier appli.
            if (!VersionAppli.VerificationSignature())
                System.Windows.Forms.Application.Exit();

            // Remplissage deroulante des périodes

            ComboPeriode();

            // Remplissage deroulante des mois
            string anFichierIni = m_fichier_ini.Lit("AppParams", "AnneeEnCours");
            // Both values are stored as strings; MoisEnCours holds the number written by
            // cbPeriode_SelectedIndexChanged.
            string moisFichierIni = m_fichier_ini.Lit("AppParams", "MoisEnCours");

            // Restores a selection only when both year and month were saved. Otherwise no combo is
            // selected, and the selection handlers that set Moteur.ChaineAnnee and
            // Moteur.ChainePeriode do not run until the user picks.
            if (!(anFichierIni == string.Empty) && !(moisFichierIni == string.Empty))
            {
                // Setting the selection fires cb_AnneeEnCours_SelectedIndexChanged when the stored
                // year matches the single item, which rewrites the INI value and sets
                // Moteur.ChaineAnnee.
                cbAnnee.SelectedItem = anFichierIni;
                // Inverse of the mapping in cbPeriode_SelectedIndexChanged: stored month m becomes
                // index (m+12)%13. So m=1 gives 0, m=12 gives 11, and m=0 gives 12, the last extra
                // item. Convert.ToInt32 throws on a non-numeric value. Setting the index fires the
                // period handler, which sets Moteur.ChaineIntitulePeriode.
                cbPeriode.SelectedIndex = (Convert.ToInt32(moisFichierIni) + 12) % 13;
            }

            // Remplissage dossier de sauvegarde Paprica
            labDossSauvPaprica.Text = m_fichier_ini.Lit("AppParams", "DossierSauvegardePaprica");

            // Remplissage Fichier Archive
            tbArchiveEntree.Text = m_fichier_ini.Lit("DossierFichiers", "ArchiveEpmsi");

            // Runs after the combos are restored, so the title can include the period label and
            // year placed in Moteur by the selection handlers.
            this.Text = RecupIntituleFenetreAccueil();

            // Built from the executable folder with a trailing backslash so that file names can be
            // appended directly.
            Moteur.CheminPaprica = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\Paprica\";
            Moteur.CheminSauvegarde = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\Sauvegarde\";
            // The list is replaced with a fresh empty one before RecupSauvegarde fills it, so
            // entries from an earlier load are not kept.
            Moteur.LesFicsSauvegarde = null;
            Moteur.LesFicsSauvegarde = new List<string>();

            // The boolean result is ignored here; the label shows whatever ChaineFicsSauvegarde
            // holds afterwards.
            TraitementPaprica.RecupSauvegarde();
            lblFicsSauvegarde.Text = Moteur.ChaineFicsSauvegarde;


            // FullSej is set true only when the INI value matches the enum name fluxS exactly;
            // otherwise it keeps its current value.
            string s_tempSelDey = m_fichier_ini.Lit("Flux", "SelectionDeya");

            if(s_tempSelDey == EnumTypeDepense.fluxS.ToString())
                Moteur.FullSej = true;

            // The label shows the Flux S text only in full-stay mode and is cleared otherwise.
            if (Moteur.FullSej)
                lbl_Periode.Text = "Période Sélectionnée - Flux S";
            else
                lbl_Periode.Text = String.Empty;
        }
        #endregion

        /// <summary>
        /// Fills the year combo with the current year, then the period combo with one cumulative
        /// range per month entry and a final extra item.
        /// </summary>
        private void ComboPeriode()
        {
            // Remplissage deroulante des mois
            cbAnnee.Items.Add(Globales.anneeEnCours);
            // annUtile feeds DateTime.DaysInMonth, so the February item follows that year's leap
            // status.
            int pas = 1; int annUtile = Convert.ToInt32(Globales.anneeEnCours);

            // With pas = 1 the loop visits every index of Globales.mois. DaysInMonth accepts only
            // months 1 to 12, so more than 12 entries would throw ArgumentOutOfRangeException.
            for (int i = 0; i < Globales.mois.Length; i = i + pas)
            {
                // Each item joins the first entry of Globales.mois, the last day of month i+1,
                // entry i, and the bracketed number i+1. For i=1 in a leap year the day is 29 and
                // the bracket is [2].
                cbPeriode.Items.Add("Du " + Globales.mois[0] + " au " + DateTime.DaysInMonth(annUtile, (i + pas)) + " " + Globales.mois[i + pas - 1] + " [" + Convert.ToString((i + pas) / pas) + "]");
            }
            // This item lands at index 12, which cbPeriode_SelectedIndexChanged stores as month 0.
            cbPeriode.Items.Add("Du 12 au 24 en général");
        }

        #region Bouton parcourir dvp del archive
        /// <summary>
        /// 
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void btnArchiveEntree_Click(object o, EventArgs e)
        {
            // The filter string uses description|pattern pairs separated by pipes. The current box
            // text is passed as the starting value.
            tbArchiveEntree.Text = Fichier.OuvrirDialogCancel("Sélecteur Fichier Archive", "Dev_QUATEVIA_EPMSI_2011_14000_AN_12_2011_01_04.txt|" +
                "Dev_QUATEVIA_EPMSI_2011_14000_AN_12_2011_01_04.txt|" +
                "Fichiers txt de l'Archive (*.txt)|*.txt|" +
                "Tous les fichiers (*.*)|*.*", tbArchiveEntree.Text);

            // Sauvegarder dans le fichier ini
            if (tbArchiveEntree.Text != String.Empty)
            {
                // Together with the else branch, the INI key always ends up equal to the box,
                // including an empty value.
                m_fichier_ini.Ecrit("DossierFichiers", "ArchiveEpmsi", tbArchiveEntree.Text);
            }
            else
            {
                m_fichier_ini.Ecrit("DossierFichiers", "ArchiveEpmsi", String.Empty);
            }

            // Fichier Signature à calculer pour le fichier archive selectionné
            Moteur.FichierSignatureArchiveEpmsi = m_fichier_ini.Lit("fichier", "fic_archive_signature");



        }
        #endregion

        #region Evenement couper
        /// <summary>
        /// 
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void btCouper_Click(System.Object o, System.EventArgs e)
        {
        }
        #endregion

        #region Evenement information
        private void btnInformation_Click(object o, EventArgs e)
        {
            // Appending the '\n' char to the strings breaks the message into three lines.
            string s = "Ligne 1" + '\n' + "Ligne 2" + '\n' + "Ligne 3";
            MessageBox.Show(s, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region Evenement guide d'utilisation
        /// <summary>
        /// Wired to both "Guide d'utilisation" menu items.
        /// </summary>
        private void btnGuideUtilisation_Click(object o, EventArgs e)
        {
            try
            {
                // The path is also stored in Moteur.FicGuideUtilisation before the open is
                // attempted.
                Moteur.FicGuideUtilisation = PathRegistry.Doc + @"\GuideUtilisation.pdf";
                // Process.Start opens the PDF with its associated viewer. Any failure, such as a
                // missing file or no viewer, is caught and shown as a warning.
                System.Diagnostics.Process.Start(Moteur.FicGuideUtilisation);
            }
            catch
            {
                MessageBox.Show("Impossible d'ouvrir le guide d'utilisation.", "Guide d'utilisation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Evenement : Quitter (menu)
        /// <summary>
        /// Closing this main form ends the message loop started for it.
        /// </summary>
        private void quitterToolStripMenuItem1_Click(object o, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Evenement : Exception non gérée
        /// <summary>
        /// Static because it is attached to the application-wide ThreadException event rather than
        /// to one form instance.
        /// </summary>
        private static void Application_ThreadException(object o, ThreadExceptionEventArgs e)
        {
            try
            {
                // Joins the message and stack trace with Environment.NewLine between the parts.
                string s_err = string.Format("Une erreur inattendue est survenue.{0}{1}{0}{2}", Environment.NewLine, e.Exception.Message, e.Exception.StackTrace);
                // Only Abort exits. Retry and Ignore both return, and the message loop carries on
                // after the failed event.
                DialogResult resultat = MessageBox.Show(s_err, "Erreur", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
                if (resultat == DialogResult.Abort)
                    Application.Exit();
            }
            catch
            {
                // Reached if building or showing the first dialog throws. The finally block makes
                // sure the application exits even if this last message also fails.
                try
                {
                    MessageBox.Show("Erreur fatale, l'application va être fermée.", "Erreur fatale", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Application.Exit();
                }
            }
        }
        #endregion

        #region Evenement : Quitter

        /// <summary>
        /// 
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void btQuitter_Click(object o, EventArgs e)
        {
            // Wired to the Fichier/Quitter menu item.
            this.Close();
        }
        #endregion

        #region Evenement : traiter
        /// <summary>
        /// 
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void btTraiter_Click(object o, EventArgs e)
        {

            // The outer try covers engine setup, the follow-up file, Suivi.Init and input checks.
            // The inner try covers the engine run itself.
            try
            {
                // Processing needs a PAPRICA save file; this early return happens before the
                // cursor changes, and the finally block still runs.
                if (!Moteur.BoolSauvegarde)
                {
                    string msg, tit;
                    msg = "Il n'y a pas de fichier de sauvegarde à traiter.";
                    tit = "Traitement Paprica";
                    MessageBox.Show(msg, tit, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The wait cursor and DoEvents let the form repaint before the long synchronous
                // work blocks the UI thread.
                this.Cursor = Cursors.WaitCursor;
                statusStrip1.Text = "Traitement en cours ...";
                Application.DoEvents();

                // On initialise le moteur de traitement
                if (!Moteur.InitialiserMoteur())
                    return;

                // Création fichier suivi et maj
                StreamWriter fic = new StreamWriter(Fic.FichierSuivi, false, Encoding.Default);
                // Opening with append false creates or empties the follow-up file. Closing it at
                // once leaves an empty file ready for the engine to write.
                fic.Close();

                // Calcul Temps TkD traitement
                Moteur.EntierTempsCalcule = Environment.TickCount / 1000;
                // Environment.TickCount/1000 is whole seconds of system uptime, and both counters
                // start from the same value. TickCount is an int of milliseconds and turns
                // negative after about 24.9 days of uptime.
                Moteur.CalculTemps = Environment.TickCount / 1000;

                // On initialise la barre de suivi
                Suivi.ProgressBarMainForm = progressBar1;
                // The bar and label must be assigned before Suivi.Init, which is called next and
                // works with them.
                Suivi.MsgLabel = lblMessage;
                Suivi.Init();

                // Cohérence et pertinence des saisies
                if (!Moteur.VerifierSaisie())
                    return;

                //sous traitement qui lance la surcharge du traitement c#
                try
                {
                    // BooleenTraitementOK becomes true only when Lancer returns true and
                    // BooleenRechercheDifferencesOK is set. Every other outcome sets it false and
                    // points the user to the follow-up file in PathRegistry.Demarrage.
                    if (Moteur.Lancer())
                    {
                        /// Tag dvp
                        if (Quatevia.Pmsi.LamdaHad.Metier.Moteur.BooleenRechercheDifferencesOK)
                        {
                            Moteur.BooleenTraitementOK = true;
                        }
                        else
                        {
                            Moteur.BooleenTraitementOK = false;
                            string msg = "Le traitement n'a pas pu aboutir. Pour plus d'informations consultez LAMDA_HAD_SUIVI.txt dans le dossier : \n" + PathRegistry.Demarrage;
                            MessageBox.Show(msg, "QUATEVIA", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        Moteur.BooleenTraitementOK = false;
                        string msg = "Le traitement n'a pas pu aboutir. Pour plus d'informations consultez LAMDA_HAD_SUIVI.txt dans le dossier : \n" + PathRegistry.Demarrage;
                        MessageBox.Show(msg, "QUATEVIA", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Moteur.BooleenTraitementOK = false;
                    }

                    // On failure the follow-up is marked as failed and the method returns; the
                    // finally block still restores the cursor.
                    if (!Moteur.BooleenTraitementOK) //Le moteur a renvoyé false
                    {
                        Suivi.TraitementErrone();
                        return;
                    }


                    if (Moteur.BooleenTraitementOK)
                    {

                        if (Moteur.BooleenRechercheDifferencesOK)
                        {
                            // BooleenTraitementReussi is the flag the export button checks before
                            // doing anything.
                            Suivi.TraitementFini();
                            Moteur.BooleenTraitementReussi = true;
                            MessageBox.Show("Traitement HAD terminé", "QUATEVIA", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }

                }//fin try traitement
                catch (Exception exx)
                {

                    // Exceptions from the engine run are reported here, and the user is sent to
                    // the follow-up journal.
                    string s_err = "Une erreur inattendue s'est s'est produite. Le traitement a échoué.";
                    s_err = s_err + Environment.NewLine + Environment.NewLine;
                    s_err += exx.Message;
                    s_err += Environment.NewLine;
                    s_err += "Consultez le journal de suivi pour en connaître la cause.";
                    string s_titre = "QUATEVIA";
                    MessageBox.Show(s_err, s_titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);


                }//fin catch traitement

            }//fin try génral                    
            catch (Exception ex)
            {
                // Catches failures outside the engine run, such as from initialisation, file
                // creation or input checks.
                string s_err = "Une erreur inattendue s'est s'est produite. Le traitement a échoué.";
                s_err = s_err + Environment.NewLine + Environment.NewLine;
                s_err += ex.Message;
                string s_titre = "QUATEVIA";
                MessageBox.Show(s_err, s_titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Runs on every exit path, including early returns, so the cursor is always
                // restored. The status text depends on BooleenTraitementReussi.
                if (Moteur.BooleenTraitementReussi)
                {
                    this.statusStrip1.Text = "Traitement terminé";
                    this.Cursor = Cursors.Default;
                    Application.DoEvents();
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    this.statusStrip1.Text = "Traitement échoué !";
                    Application.DoEvents();
                }
            }
        }
        #endregion

        #region Export ePop Metier

        #region Exporter dvp EPOP_DIRECT
        /// <summary>
        /// 
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void btnExporter(object o, EventArgs e)
        {
            // Export copies the processed file into a user-chosen folder under a name derived from
            // Moteur.
            FolderBrowserDialog dialogue = null;
            string titre = "QUATEVIA";

            statusStrip1.Text = "Export en cours ...";
            try
            {

                // Pas de traitement precedement execute sans erreur
                if (!Moteur.BooleenTraitementReussi)
                {
                    // Export needs a processing run that reached the success branch of
                    // btTraiter_Click.
                    MessageBox.Show("Il n'y a pas de traitement en cours.\nL'export est impossible.", titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    statusStrip1.Text = "Export échoué !";
                    return;
                }

                dialogue = new FolderBrowserDialog();

                // Also needs BooleenTraitementOK and an existing export file. If either fails, no
                // message is shown and the status text stays at "Export en cours".
                if (Moteur.BooleenTraitementOK && File.Exists(Moteur.FichierExport))
                {

                    dialogue.Description = "Sélectionnez le dossier de destination du fichier à envoyer à l'QUATEVIA";
                    if (dialogue.ShowDialog(this) != DialogResult.Cancel)
                    {
                        // The trailing backslash lets the export file name be appended to the
                        // folder.
                        string s_tempNomFicDest = dialogue.SelectedPath + @"\";

                        // Avertissement si le dossier choisi est dans le dossier de demarrage
                        if (s_tempNomFicDest.StartsWith(PathRegistry.Demarrage) == true)
                        {
                            // Only a warning: the export still goes ahead into the chosen folder.
                            MessageBox.Show("Vous devez sélectionner un dossier sur un disque amovible.", titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        /// Tag dvp
                        string s_tempNomExp;
                        string sTempNomFicDest;
                        // ChangementNoFiness chooses which root name is used. Either way the name
                        // is root + "." + SuffixeExportZip, so root R and suffix zip give R.zip in
                        // the chosen folder.
                        if (Quatevia.Pmsi.LamdaHad.Metier.Moteur.ChangementNoFiness)
                        {
                            s_tempNomExp = Quatevia.Pmsi.LamdaHad.Metier.Moteur.ChaineRacineNomTraitementEnvoi + "." + Quatevia.Pmsi.LamdaHad.Metier.Moteur.SuffixeExportZip;
                            sTempNomFicDest = s_tempNomFicDest + s_tempNomExp;
                        }
                        else
                        {
                            s_tempNomExp = Quatevia.Pmsi.LamdaHad.Metier.Moteur.ChaineRacineNomTraitement + "." + Quatevia.Pmsi.LamdaHad.Metier.Moteur.SuffixeExportZip;
                            sTempNomFicDest = s_tempNomFicDest + s_tempNomExp;
                        }

                        // Avertissement en cas de fichier deja existant
                        if (File.Exists(sTempNomFicDest))
                        {
                            // Answering No cancels the export; Yes lets ExportBasket write over
                            // the existing file.
                            if (MessageBox.Show("Attention, un fichier du même nom existe déjà sur ce dossier. Il va être écrasé par le nouveau fichier à exporter.", titre, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                return;
                        }

                        // ExportBasket takes the destination path first and the source export file
                        // second. The success message and status appear only when it returns true.
                        if (Export.ExportBasket(sTempNomFicDest,Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierExport))
                        {
                         
                            MessageBox.Show("Un fichier '" + s_tempNomExp + "' d'export à l'QUATEVIA a été généré dans le dossier :\n" + s_tempNomFicDest, titre, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            statusStrip1.Text = "Export terminé";
                        }
                    }
                   
                }

            }
            catch (Exception ex)
            {
                // Any exception during dialogs or export sets the failure status and shows the
                // exception message.
                this.statusStrip1.Text = "Export échoué !";
                string s_msgErr = "Une erreur est survenue lors de l'export : " + Environment.NewLine + Environment.NewLine;
                s_msgErr += ex.Message;
                MessageBox.Show(s_msgErr, titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }

        }
        #endregion
        #endregion

        #region Envoi transfert ePop
        /// <summary>
        /// 
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void btEnvoyer_Click(object o, EventArgs e)
        {
            // Transmission is offered only after a processing run set BooleenTraitementOK.
            if (Moteur.BooleenTraitementOK == true)
                LancerEpop();
            else
                MessageBox.Show("Il n'y a pas de traitement en cours.\nL'envoi est impossible.");
        }

        /// <summary>
        /// 
        /// </summary>
        public void LancerEpop()
        {
           try
            {
                // Checked again because LancerEpop is public and can be called without going
                // through the button.
                if (Moteur.BooleenTraitementOK == true)
                {
                    // Lecture du fichier de configuration EPOP
                    m_epopClientConfiguration = new EPOPClientConfiguration();
                    // The ePOP client configuration is reloaded from its file on every send, so
                    // changes made to it take effect without restarting.
                    m_epopClientConfiguration.LoadFromFile();
                    // Création du contenu du panier
                    Basket basket = new Basket("");
                    // The basket is created with an empty string and holds only the export file
                    // produced by processing.
                    basket.AddFile(Moteur.FichierExport);

                    // Transmission du panier
                    ClientTransmitter.TransmitBasket(basket, m_epopClientConfiguration);
                }
            }
            catch (Exception ex)
            {
                // The message combines fixed text with the exception message on a new line.
                string debut = "Une erreur est survenue lors de la transmission du panier à l'QUATEVIA. " +
                    "Contactez le support Informatique de l'QUATEVIA pour traiter votre problème.";
                string message = string.Format(debut + "{0}Erreur : {1}", Environment.NewLine, ex.Message);
                MessageBox.Show(message, "QUATEVIA", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The return inside catch still runs the finally block.
                return;
            }
            finally
            {
                //On active la fenêtre principale à la fin de l'envoi
                this.Enabled = true;
                // These restore steps run after success or failure, re-enabling the window,
                // resetting the cursor and bringing the form to the front.
                this.Cursor = Cursors.Default;
                this.Focus();
                this.BringToFront();
            }

        }
        #endregion
        #region Evenement Quitter

        /// <summary>
        /// Evenement Quitter
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void btQuitterMenu_Click(System.Object o, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Evenement CombinedeF
        /// <summary>
        /// 
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void cbPeriode_SelectedIndexChanged(System.Object o, System.EventArgs e)
        {
            // Saves the displayed label, and next the index mapped by (index+1)%13: index 0 gives
            // 1, index 11 gives 12, and the extra index 12 gives 0.
            m_fichier_ini.Ecrit("AppParams", "IntituleMoisEnCours", cbPeriode.SelectedItem.ToString());
            m_fichier_ini.Ecrit("AppParams", "MoisEnCours", ((cbPeriode.SelectedIndex + 1) % 13).ToString());

            // Moteur is filled from the INI file rather than the combo, so it always holds exactly
            // what was saved.
            Moteur.ChaineIntitulePeriode = m_fichier_ini.Lit("AppParams", "IntituleMoisEnCours");
            Moteur.ChainePeriode = m_fichier_ini.Lit("AppParams", "MoisEnCours");
        }
        #endregion

        #region Evenement CombinedeD
        /// <summary>
        /// 
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void cb_AnneeEnCours_SelectedIndexChanged(System.Object o, System.EventArgs e)
        {
            // Same pattern as the period handler: write the selected year, then read it back into
            // Moteur.ChaineAnnee.
            m_fichier_ini.Ecrit("AppParams", "AnneeEnCours", cbAnnee.Items[cbAnnee.SelectedIndex].ToString());
            Moteur.ChaineAnnee = m_fichier_ini.Lit("AppParams", "AnneeEnCours");
        }
        #endregion

        #region Bouton recup 'controle et calcul' ePop
        /// <summary>
        /// Récuperation 'controle et calcul' ePop
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void btnRecupSignature_Click(object o, EventArgs e)
        {
            // Delegates fully to GestionSignature with the "ANO" argument.
            Metier.GestionSignature.RecupererFichierSignature("ANO");
        }
        #endregion


        #region Evenement Dossier Archive

        /// <summary>
        /// 
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void btnDossierSauvPaprica_Click(object o, EventArgs e)
        {
            // The dialog starts at the current folder when the box is not empty.
            FolderBrowserDialog dialogue = new FolderBrowserDialog();
            dialogue.Description = "Sélectionnez le dossier dans lequel sont sauvegardés les fichiers PMSI transmis au traitement PAPRICA";
            if (labDossSauvPaprica.Text != string.Empty)
                dialogue.SelectedPath = labDossSauvPaprica.Text;

            // Cancel leaves the box text as it was.
            if (dialogue.ShowDialog(this) != DialogResult.Cancel)
                labDossSauvPaprica.Text = dialogue.SelectedPath;

            // Sauvegarder dans le fichier ini
            if (labDossSauvPaprica.Text != string.Empty)
            {
                // Only a non-empty path is written, so an empty box never clears the saved folder.
                m_fichier_ini.Ecrit("AppParams", "DossierSauvegardePaprica", labDossSauvPaprica.Text);
            }
            // Moteur.DossSauvPaprica is refreshed from the INI file even when nothing new was
            // written.
            Moteur.DossSauvPaprica = m_fichier_ini.Lit("AppParams", "DossierSauvegardePaprica");
        }
        #endregion

        #region Evenement rapport de final

        /// <summary>
        /// The report handlers below differ only in which Rapports path they pass to
        /// OuvrirFichierAccessoire.
        /// </summary>
        private void btnRapport_click(object o, EventArgs e)
        {
            OuvrirFichierAccessoire(Rapports.FicRapportFinal);
        }
        #endregion

        #region Evenement rapport RPSS Nouveaux

        private void RpssNouveauxToolStripMenuItem_Click(System.Object o, System.EventArgs e)
        {
            OuvrirFichierAccessoire(Rapports.FicRapportRpssNouveaux);
        }

        #endregion

        #region Evenement rapport RPSS Modifiés

        private void RpssModifiesToolStripMenuItem_click(System.Object o, System.EventArgs e)
        {
            OuvrirFichierAccessoire(Rapports.FicRapportRpssModifies);
        }

        #endregion

        #region Evenement rapport RPSS supprimés

        private void RpssSupprimesToolStripMenuItem_click(System.Object o, System.EventArgs e)
        {
            OuvrirFichierAccessoire(Rapports.FicRapportRpssSupprimes);
        }

        #endregion

        #region Evenement rapport M46 ano modifiés

        private void Anomedif_click(System.Object o, System.EventArgs e)
        {
            OuvrirFichierAccessoire(Rapports.FicRapportAnoModifies);
        }

        #endregion

        #region Evenement rapport Med Nouveaux

        private void MedNouveauxToolStripMenuItem_Click(System.Object o, System.EventArgs e)
        {
            OuvrirFichierAccessoire(Rapports.FicRapportMedNouveaux);
        }

        #endregion

        #region Evenement rapport Med Modifiés
        private void MedModifiesToolStripMenuItem_click(System.Object o, System.EventArgs e)
        {
            OuvrirFichierAccessoire(Rapports.FicRapportMedModifies);
        }
        #endregion

        #region Evenement rapport Med Supprimes
        private void MedSupprimesToolStripMenuItem_click(System.Object o, System.EventArgs e)
        {
            OuvrirFichierAccessoire(Rapports.FicRapportMedSupprimes);
        }
        #endregion

        #region Evenement rapport de suivi execution
        private void btnRapportSuivi_Click(System.Object o, System.EventArgs e)
        {
            // Opens the follow-up file created by btTraiter_Click; its menu item is hidden in
            // InitializeComponent.
            OuvrirFichierAccessoire(Fic.FichierSuivi);
        }
        #endregion

        #region Evenement rapport synthetique
        private void SynthètiqueToolStripMenuItem_Click(System.Object o, System.EventArgs e)
        {
            // The Rapport button uses this handler, and opens the same final report as the menu
            // item.
            OuvrirFichierAccessoire(Rapports.FicRapportFinal);
        }
        #endregion

        #endregion

        #region Méthodes

        /// <summary>
        /// Opens a generated file with its associated application, or explains that the file has
        /// not been produced yet.
        /// </summary>
        private void OuvrirFichierAccessoire(string cheminFichier)
        {
            // The existence check covers only a missing file. If Process.Start fails for another
            // reason, the exception is not caught here and reaches Application_ThreadException.
            if (File.Exists(cheminFichier))
                System.Diagnostics.Process.Start(cheminFichier);
            else
            {
                //aucun fichier n'a encore été généré
                string s = "Aucun fichier  '" + cheminFichier + "' n'a été généré.";
                MessageBox.Show(s, "Rapports de traitement", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        ///RecupIntituleFenetreAccueil
        private static string RecupIntituleFenetreAccueil()
        {
            // Builds "TitreC (VersionC du DateVersionC)". A missing app setting returns null,
            // which concatenates as an empty string.
            string s;
            try
            {
                s = ConfigurationSettings.AppSettings["TitreC"] + " (";
                s = s + ConfigurationSettings.AppSettings["VersionC"] + " du ";
                s = s + ConfigurationSettings.AppSettings["DateVersionC"] + ")";

                // The FINESS part and the period part are each appended only when their Moteur
                // value is not empty.
                if (String.IsNullOrEmpty(Moteur.ChaineNoFiness) == false)
                {
                    s = s + " - " + Moteur.ChaineNoFiness + " ";
                }

                if (String.IsNullOrEmpty(Moteur.ChaineIntitulePeriode) == false)
                {
                    s = s + " - Période Sélectionnée : " +Moteur.ChaineIntitulePeriode + " ";
                    s = s + "(" + Moteur.ChaineAnnee + ")";
                }


                return (s);
            }
            catch (Exception ex)
            {
                // On any exception the user is warned and the title becomes empty.
                string s_titre = "Erreur à l'initialisation";
                string s_msgErr = "Impossible de récupérer le titre";
                s_msgErr += " de l'application :";
                s_msgErr = s_msgErr + Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(s_msgErr, s_titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return (string.Empty);
            }


        }

        #region Evenement Propos
        private void btnApropos_Click(System.Object o, System.EventArgs e)
        {
            // Shown modally with this form as owner after InitialiseAPropos prepares its content.
            Apropos frm = new Apropos();
            frm.InitialiseAPropos();
            frm.ShowDialog(this);
        }
        #endregion

        #region Evenement Readme
        /// <summary>
        /// Shows a notice, then tries to open newCH.txt from the workspace folder through
        /// OuvrirFichierAccessoire.
        /// </summary>
        private void ShowWhatsNewWindow(System.Object o, System.EventArgs e)
        {
            //Fenetre de dialogue
            MessageBox.Show("Consulter le fichier 'newCH.txt' dans 'Explorer' / 'Wks'", "Fonctionnalité non disponible", MessageBoxButtons.OK, MessageBoxIcon.Information);
            //On ouvre le fichier dans un explorateur windows explorateur
            OuvrirFichierAccessoire(PathRegistry.WorkspaceFolder + @"\newCH.txt");

        }
        #endregion

        #region Evenement Config
        private void GetConfInfo(System.Object o, System.EventArgs e)
        {
            // The system information window is shown modally; the finally block closes it even if
            // ShowDialog throws.
            Quatevia.Pmsi.Fenetres.InfosSysteme frm = new Quatevia.Pmsi.Fenetres.InfosSysteme();
            {
                try
                {
                    frm.ShowDialog(this);
                }
                catch (Exception ex)
                {
                    string s = "Impossible d'ouvrir la fenêtre";
                    s += " d'informations système :";
                    s = s + Environment.NewLine + Environment.NewLine + ex.Message;
                    MessageBox.Show(s, "Impossible d'ouvrir", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    frm.Close();
                }
            }
        }
        #endregion

        #region Evenement Paprica ePop
        /// Tag Légacy Hope PAPRICA
        private void btnLancerPaprica_Click(System.Object o, System.EventArgs e)
        {
            // The save-file list is refreshed only after PAPRICA reports success.
            if (TraitementPaprica.LancerPaprica())
            {

                // If recovery fails, the label keeps its previous text.
                if (!TraitementPaprica.RecupSauvegarde())
                    return;

                lblFicsSauvegarde.Text = Moteur.ChaineFicsSauvegarde;
            }
        }
        #endregion

        #region RecuperationEntreePAPRICA
        /// <summary>
        /// Recupere le nom des fichiers en entrée de PAPRICA
        /// </summary>
        /// <returns> Le nom du fichier d'entrée de PAPRICA</returns>

        //Recupération du nom du fichier sauvegarde.
       
        private string RecuperationEntreePAPRICA()
        {
            // Returns a status string with <br> breaks instead of throwing: an error text, a
            // success text with the timestamp, or "Erreur inattendue".
            System.IO.FileInfo fileInfoEltZip = null;
            System.IO.FileInfo fileInfoEltTxt = null;
            string s_tempDateImportPaprica = string.Empty;
            string s_err = String.Empty;
            string[] split;


            string retour ;
 
            try
            {
                // recuperation name, verif coherence
               if(!RecupArchive.RecuperationEntreePAPRICA(out fileInfoEltZip, out fileInfoEltTxt)) // Met a jour les fichiers 
                {
                    // RecupArchive fills both FileInfo outputs; a false result stops here.
                    retour = "Le nom du fichier d'entrée à PAPRICA est incorrect." + Environment.NewLine + "Il ne peut pas être récupéré.<br>" ;
                    return retour;
                }

               // verif coherence operee par test s_test = "Intégration PAPRICA aura lieu le "
               if (fileInfoEltZip == null || fileInfoEltTxt == null)
               {
                   // Both files must be found before the coherence check can compare them.
                   retour =  "Le fichier de sauvegarde n'a pas été sélectionné ou n'existe pas.<br>";
                   return retour;
               }

               if(! RecupArchive.VerifCoherenceEntreePAPRICA(fileInfoEltZip, fileInfoEltTxt)     )
               {
                   retour  = "Les fichiers en entrée de PAPRICA sont incohérents.<br>";
                   return retour;
               }

                // The zip file name is split on dots, and the fourth segment is expected to hold
                // the timestamp. A name with fewer than four segments throws
                // IndexOutOfRangeException, which the catch turns into "Erreur inattendue".
                string s_tempNomFicPaprica = System.IO.Path.GetFileName(fileInfoEltZip.FullName);
                split = s_tempNomFicPaprica.Split('.');
                // dvp Rajout pour entrée zip fichier .zip.xml
                if (split[3].Length == 14)
                {
                    // A 14-character segment AABBCCCCDDEEFF becomes the date AA/BB/CCCC and the
                    // time DD:EE; the last two characters are not used.
                    string d1 = split[3].Substring(0, 2) + "/" +
                                split[3].Substring(2, 2) + "/" +
                                split[3].Substring(4, 4);
                    string h1 = split[3].Substring(8, 2) + ":" +
                                split[3].Substring(10, 2);

                    retour = string.Format("Fichier sauvegarde autorisé pour le traitement LAMDA-HAD<br/>Horodatage du fichier : le {0} à {1}", d1, h1);

                   
                }
                else
                {
                    // Any other length shows a message and throws. The catch below then shows a
                    // second message and returns "Erreur inattendue".
                    MessageBox.Show("L'horodatage n'a pas pu être lu dans le nom du fichier de sauvegarde. La date d'intégration ne peut pas être calculée.");
                    throw new ApplicationException("Le nom du fichier de sauvegarde n'est pas correct");
                }
            }
            catch (Exception ex)
            {
                // Every failure in this method ends here, including the exception thrown just
                // above.
                s_err = string.Format("Une erreur est survenue pendant l'opération d'importation du fichier d'entrée de Paprica :\n{0}"
                       , ex.Message);
                MessageBox.Show(s_err, "QUATEVIA", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                retour = "Erreur inattendue";
            }

            // Reached after either the success string or the catch result has been set.
            return retour;

        }

        #endregion

        #endregion

        #region Evenement rapport RPSS annulés remplacés
        private void RpssAnnuleRemplaceToolStripMenuItem_Click(System.Object o, System.EventArgs e)
        {
            OuvrirFichierAccessoire(Rapports.FicRapportRpssAnnuleRemplace);
        }
        #endregion

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Releases the designer container, and with it the tooltip, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The visible menu bar holds Fichier, Rapports, Signature, Outils and ?. Several buttons
        /// share handlers with menu items, for example Rapport with the final report. The Load
        /// handler is attached near the end of this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frTraitement));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fichierToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quitterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rapportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rapportFinalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rpssNouveauxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rpssAnnuleRemplaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rpssModifiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rpssSupprimesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anoModifiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.medNouveauxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.medModifiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.medSupprimesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.suiviToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.signatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recupSignatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outilsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aProposToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.guideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infosSystemeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fichierToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.quitterToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.editionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.annulerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.retablirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.envoiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.traitementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lancerTraitementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aideToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aProposToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.guideToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.btEnvoyer = new System.Windows.Forms.Button();
            this.btRapport = new System.Windows.Forms.Button();
            this.btQuitter = new System.Windows.Forms.Button();
            this.btExporter = new System.Windows.Forms.Button();
            this.btTraiter = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.gbSuivi = new System.Windows.Forms.GroupBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblMessage = new System.Windows.Forms.Label();
            this.gbSauvegarde = new System.Windows.Forms.GroupBox();
            this.lblFicsSauvegarde = new System.Windows.Forms.Label();
            this.btnLancerPaprica = new System.Windows.Forms.Button();
            this.gbDossiers = new System.Windows.Forms.GroupBox();
            this.btnArchiveEntree = new System.Windows.Forms.Button();
            this.btnDossierSauvPaprica = new System.Windows.Forms.Button();
            this.lblArchiveEntree = new System.Windows.Forms.Label();
            this.tbArchiveEntree = new System.Windows.Forms.TextBox();
            this.labDossSauvPaprica = new System.Windows.Forms.TextBox();
            this.lblDossSauvPaprica = new System.Windows.Forms.Label();
            this.chkboxAvecFiltre = new System.Windows.Forms.CheckBox();
            this.gbPeriode = new System.Windows.Forms.GroupBox();
            this.cbPeriode = new System.Windows.Forms.ComboBox();
            this.cbAnnee = new System.Windows.Forms.ComboBox();
            this.lbl_Periode = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.gbSuivi.SuspendLayout();
            this.gbSauvegarde.SuspendLayout();
            this.gbDossiers.SuspendLayout();
            this.gbPeriode.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fichierToolStripMenuItem,
            this.rapportsToolStripMenuItem,
            this.signatureToolStripMenuItem,
            this.outilsToolStripMenuItem,
            this.aideToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(700, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fichierToolStripMenuItem
            // 
            this.fichierToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.quitterToolStripMenuItem});
            this.fichierToolStripMenuItem.Name = "fichierToolStripMenuItem";
            this.fichierToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.fichierToolStripMenuItem.Text = "&Fichier";
            // 
            // quitterToolStripMenuItem
            // 
            this.quitterToolStripMenuItem.Name = "quitterToolStripMenuItem";
            this.quitterToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.quitterToolStripMenuItem.Text = "&Quitter";
            this.quitterToolStripMenuItem.Click += new System.EventHandler(this.btQuitter_Click);
            // 
            // rapportsToolStripMenuItem
            // 
            this.rapportsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rapportFinalToolStripMenuItem,
            this.rpssNouveauxToolStripMenuItem,
            this.rpssAnnuleRemplaceToolStripMenuItem,
            this.rpssModifiesToolStripMenuItem,
            this.rpssSupprimesToolStripMenuItem,
            this.anoModifiesToolStripMenuItem,
            this.medNouveauxToolStripMenuItem,
            this.medModifiesToolStripMenuItem,
            this.medSupprimesToolStripMenuItem,
            this.suiviToolStripMenuItem});
            this.rapportsToolStripMenuItem.Name = "rapportsToolStripMenuItem";
            this.rapportsToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            this.rapportsToolStripMenuItem.Text = "&Rapports";
            // 
            // rapportFinalToolStripMenuItem
            // 
            this.rapportFinalToolStripMenuItem.Name = "rapportFinalToolStripMenuItem";
            this.rapportFinalToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.rapportFinalToolStripMenuItem.Text = "Rapport synthétique";
            this.rapportFinalToolStripMenuItem.Click += new System.EventHandler(this.btnRapport_click);
            // 
            // rpssNouveauxToolStripMenuItem
            // 
            this.rpssNouveauxToolStripMenuItem.Name = "rpssNouveauxToolStripMenuItem";
            this.rpssNouveauxToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.rpssNouveauxToolStripMenuItem.Text = "RPSS nouveaux";
            this.rpssNouveauxToolStripMenuItem.Click += new System.EventHandler(this.RpssNouveauxToolStripMenuItem_Click);
            // 
            // rpssAnnuleRemplaceToolStripMenuItem
            // 
            this.rpssAnnuleRemplaceToolStripMenuItem.Name = "rpssAnnuleRemplaceToolStripMenuItem";
            this.rpssAnnuleRemplaceToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.rpssAnnuleRemplaceToolStripMenuItem.Text = "RPSS annulés / remplacés";
            this.rpssAnnuleRemplaceToolStripMenuItem.Click += new System.EventHandler(this.RpssAnnuleRemplaceToolStripMenuItem_Click);
            // 
            // rpssModifiesToolStripMenuItem
            // 
            this.rpssModifiesToolStripMenuItem.Name = "rpssModifiesToolStripMenuItem";
            this.rpssModifiesToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.rpssModifiesToolStripMenuItem.Text = "RPSS modifiés";
            this.rpssModifiesToolStripMenuItem.Click += new System.EventHandler(this.RpssModifiesToolStripMenuItem_click);
            // 
            // rpssSupprimesToolStripMenuItem
            // 
            this.rpssSupprimesToolStripMenuItem.Name = "rpssSupprimesToolStripMenuItem";
            this.rpssSupprimesToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.rpssSupprimesToolStripMenuItem.Text = "RPSS supprimés";
            this.rpssSupprimesToolStripMenuItem.Click += new System.EventHandler(this.RpssSupprimesToolStripMenuItem_click);
            // 
            // anoModifiesToolStripMenuItem
            // 
            this.anoModifiesToolStripMenuItem.Name = "anoModifiesToolStripMenuItem";
            this.anoModifiesToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.anoModifiesToolStripMenuItem.Text = "Anonymes modifiés";
            this.anoModifiesToolStripMenuItem.Click += new System.EventHandler(this.Anomedif_click);
            // 
            // medNouveauxToolStripMenuItem
            // 
            this.medNouveauxToolStripMenuItem.Name = "medNouveauxToolStripMenuItem";
            this.medNouveauxToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.medNouveauxToolStripMenuItem.Text = "Médicaments nouveaux";
            this.medNouveauxToolStripMenuItem.Click += new System.EventHandler(this.MedNouveauxToolStripMenuItem_Click);
            // 
            // medModifiesToolStripMenuItem
            // 
            this.medModifiesToolStripMenuItem.Name = "medModifiesToolStripMenuItem";
            this.medModifiesToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.medModifiesToolStripMenuItem.Text = "Médicaments modifiés";
            this.medModifiesToolStripMenuItem.Click += new System.EventHandler(this.MedModifiesToolStripMenuItem_click);
            // 
            // medSupprimesToolStripMenuItem
            // 
            this.medSupprimesToolStripMenuItem.Name = "medSupprimesToolStripMenuItem";
            this.medSupprimesToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.medSupprimesToolStripMenuItem.Text = "Médicaments supprimés";
            this.medSupprimesToolStripMenuItem.Click += new System.EventHandler(this.MedSupprimesToolStripMenuItem_click);
            // 
            // suiviToolStripMenuItem
            // 
            this.suiviToolStripMenuItem.Name = "suiviToolStripMenuItem";
            this.suiviToolStripMenuItem.Size = new System.Drawing.Size(236, 22);
            this.suiviToolStripMenuItem.Text = "Suivi d'exécution";
            this.suiviToolStripMenuItem.Visible = false;
            this.suiviToolStripMenuItem.Click += new System.EventHandler(this.btnRapportSuivi_Click);
            // 
            // signatureToolStripMenuItem
            // 
            this.signatureToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.recupSignatureToolStripMenuItem});
            this.signatureToolStripMenuItem.Name = "signatureToolStripMenuItem";
            this.signatureToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.signatureToolStripMenuItem.Text = "&Signature";
            // 
            // recupSignatureToolStripMenuItem
            // 
            this.recupSignatureToolStripMenuItem.Name = "recupSignatureToolStripMenuItem";
            this.recupSignatureToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.recupSignatureToolStripMenuItem.Text = "Récupérer le fichier signature";
            this.recupSignatureToolStripMenuItem.Click += new System.EventHandler(this.btnRecupSignature_Click);
            // 
            // outilsToolStripMenuItem
            // 
            this.outilsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
            this.outilsToolStripMenuItem.Name = "outilsToolStripMenuItem";
            this.outilsToolStripMenuItem.Size = new System.Drawing.Size(74, 20);
            this.outilsToolStripMenuItem.Text = "&Outils";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.optionsToolStripMenuItem.Text = "Options";
            // 
            // aideToolStripMenuItem
            // 
            this.aideToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aProposToolStripMenuItem,
            this.guideToolStripMenuItem,
            this.infosSystemeToolStripMenuItem});
            this.aideToolStripMenuItem.Name = "aideToolStripMenuItem";
            this.aideToolStripMenuItem.Size = new System.Drawing.Size(24, 20);
            this.aideToolStripMenuItem.Text = "?";
            // 
            // aProposToolStripMenuItem
            // 
            this.aProposToolStripMenuItem.Name = "aProposToolStripMenuItem";
            this.aProposToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.aProposToolStripMenuItem.Text = "À propos...";
            this.aProposToolStripMenuItem.Click += new System.EventHandler(this.btnApropos_Click);
            // 
            // guideToolStripMenuItem
            // 
            this.guideToolStripMenuItem.Name = "guideToolStripMenuItem";
            this.guideToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.guideToolStripMenuItem.Text = "Guide d'utilisation";
            this.guideToolStripMenuItem.Click += new System.EventHandler(this.btnGuideUtilisation_Click);
            // 
            // infosSystemeToolStripMenuItem
            // 
            this.infosSystemeToolStripMenuItem.Name = "infosSystemeToolStripMenuItem";
            this.infosSystemeToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.infosSystemeToolStripMenuItem.Text = "Informations système";
            this.infosSystemeToolStripMenuItem.Click += new System.EventHandler(this.GetConfInfo);
            // 
            // fichierToolStripMenuItem1
            // 
            this.fichierToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.quitterToolStripMenuItem1});
            this.fichierToolStripMenuItem1.Name = "fichierToolStripMenuItem1";
            this.fichierToolStripMenuItem1.Size = new System.Drawing.Size(50, 20);
            this.fichierToolStripMenuItem1.Text = "&Fichier";
            // 
            // quitterToolStripMenuItem1
            // 
            this.quitterToolStripMenuItem1.Name = "quitterToolStripMenuItem1";
            this.quitterToolStripMenuItem1.Size = new System.Drawing.Size(119, 22);
            this.quitterToolStripMenuItem1.Text = "&Quitter";
            this.quitterToolStripMenuItem1.Click += new System.EventHandler(this.quitterToolStripMenuItem1_Click);
            // 
            // editionToolStripMenuItem
            // 
            this.editionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.annulerToolStripMenuItem,
            this.retablirToolStripMenuItem,
            this.toolStripSeparator1,
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripSeparator2,
            this.toolStripMenuItem7,
            this.toolStripMenuItem8,
            this.toolStripSeparator3,
            this.envoiToolStripMenuItem,
            this.exportToolStripMenuItem});
            this.editionToolStripMenuItem.Name = "editionToolStripMenuItem";
            this.editionToolStripMenuItem.Size = new System.Drawing.Size(77, 20);
            this.editionToolStripMenuItem.Text = "&Edition";
            // 
            // annulerToolStripMenuItem
            // 
            this.annulerToolStripMenuItem.Name = "annulerToolStripMenuItem";
            this.annulerToolStripMenuItem.Size = new System.Drawing.Size(314, 22);
            this.annulerToolStripMenuItem.Text = "Annuler";
            // 
            // retablirToolStripMenuItem
            // 
            this.retablirToolStripMenuItem.Name = "retablirToolStripMenuItem";
            this.retablirToolStripMenuItem.Size = new System.Drawing.Size(314, 22);
            this.retablirToolStripMenuItem.Text = "Rétablir";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(311, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(314, 22);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(314, 22);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(314, 22);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(314, 22);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(314, 22);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(314, 22);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(311, 6);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(314, 22);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(314, 22);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(311, 6);
            // 
            // envoiToolStripMenuItem
            // 
            this.envoiToolStripMenuItem.Name = "envoiToolStripMenuItem";
            this.envoiToolStripMenuItem.Size = new System.Drawing.Size(314, 22);
            this.envoiToolStripMenuItem.Text = "Envoyer le fichier de traitement";
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(314, 22);
            this.exportToolStripMenuItem.Text = "Exporter le fichier de traitement";
            // 
            // traitementToolStripMenuItem
            // 
            this.traitementToolStripMenuItem.Name = "traitementToolStripMenuItem";
            this.traitementToolStripMenuItem.Size = new System.Drawing.Size(81, 20);
            this.traitementToolStripMenuItem.Text = "&Traitement";
            // 
            // lancerTraitementToolStripMenuItem
            // 
            this.lancerTraitementToolStripMenuItem.Name = "lancerTraitementToolStripMenuItem";
            this.lancerTraitementToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.lancerTraitementToolStripMenuItem.Text = "Lancer le traitement";
            // 
            // aideToolStripMenuItem1
            // 
            this.aideToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aProposToolStripMenuItem1,
            this.guideToolStripMenuItem1});
            this.aideToolStripMenuItem1.Name = "aideToolStripMenuItem1";
            this.aideToolStripMenuItem1.Size = new System.Drawing.Size(24, 20);
            this.aideToolStripMenuItem1.Text = "?";
            // 
            // aProposToolStripMenuItem1
            // 
            this.aProposToolStripMenuItem1.Name = "aProposToolStripMenuItem1";
            this.aProposToolStripMenuItem1.Size = new System.Drawing.Size(175, 22);
            this.aProposToolStripMenuItem1.Text = "À propos...";
            // 
            // guideToolStripMenuItem1
            // 
            this.guideToolStripMenuItem1.Name = "guideToolStripMenuItem1";
            this.guideToolStripMenuItem1.Size = new System.Drawing.Size(175, 22);
            this.guideToolStripMenuItem1.Text = "Guide d'utilisation";
            this.guideToolStripMenuItem1.Click += new System.EventHandler(this.btnGuideUtilisation_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 469);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(700, 22);
            this.statusStrip1.TabIndex = 21;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // btEnvoyer
            // 
            this.btEnvoyer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btEnvoyer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btEnvoyer.ForeColor = System.Drawing.Color.Navy;
            this.btEnvoyer.Location = new System.Drawing.Point(271, 437);
            this.btEnvoyer.Name = "btEnvoyer";
            this.btEnvoyer.Size = new System.Drawing.Size(144, 23);
            this.btEnvoyer.TabIndex = 20;
            this.btEnvoyer.Text = "Envoyer à l'QUATEVIA";
            this.btEnvoyer.Click += new System.EventHandler(this.btEnvoyer_Click);
            // 
            // btRapport
            // 
            this.btRapport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRapport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btRapport.ForeColor = System.Drawing.Color.Navy;
            this.btRapport.Location = new System.Drawing.Point(95, 437);
            this.btRapport.Name = "btRapport";
            this.btRapport.Size = new System.Drawing.Size(75, 23);
            this.btRapport.TabIndex = 18;
            this.btRapport.Text = "Rapport";
            this.btRapport.Click += new System.EventHandler(this.SynthètiqueToolStripMenuItem_Click);
            // 
            // btQuitter
            // 
            this.btQuitter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btQuitter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btQuitter.ForeColor = System.Drawing.Color.Navy;
            this.btQuitter.Location = new System.Drawing.Point(617, 437);
            this.btQuitter.Name = "btQuitter";
            this.btQuitter.Size = new System.Drawing.Size(72, 23);
            this.btQuitter.TabIndex = 21;
            this.btQuitter.Text = "Quitter";
            this.btQuitter.Click += new System.EventHandler(this.btQuitterMenu_Click);
            // 
            // btExporter
            // 
            this.btExporter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btExporter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btExporter.ForeColor = System.Drawing.Color.Navy;
            this.btExporter.Location = new System.Drawing.Point(183, 437);
            this.btExporter.Name = "btExporter";
            this.btExporter.Size = new System.Drawing.Size(75, 23);
            this.btExporter.TabIndex = 19;
            this.btExporter.Text = "Exporter";
            this.btExporter.Click += new System.EventHandler(this.btnExporter);
            // 
            // btTraiter
            // 
            this.btTraiter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btTraiter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btTraiter.ForeColor = System.Drawing.Color.Navy;
            this.btTraiter.Location = new System.Drawing.Point(7, 437);
            this.btTraiter.Name = "btTraiter";
            this.btTraiter.Size = new System.Drawing.Size(75, 23);
            this.btTraiter.TabIndex = 17;
            this.btTraiter.Text = "Traiter";
            this.btTraiter.Click += new System.EventHandler(this.btTraiter_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 413);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 27;
            // 
            // gbSuivi
            // 
            this.gbSuivi.Controls.Add(this.progressBar1);
            this.gbSuivi.Controls.Add(this.lblMessage);
            this.gbSuivi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSuivi.Location = new System.Drawing.Point(8, 339);
            this.gbSuivi.Name = "gbSuivi";
            this.gbSuivi.Size = new System.Drawing.Size(685, 86);
            this.gbSuivi.TabIndex = 51;
            this.gbSuivi.TabStop = false;
            this.gbSuivi.Text = "Suivi du traitement";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(11, 56);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(663, 18);
            this.progressBar1.TabIndex = 12;
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMessage.Location = new System.Drawing.Point(12, 26);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(662, 18);
            this.lblMessage.TabIndex = 11;
            // 
            // gbSauvegarde
            // 
            this.gbSauvegarde.Controls.Add(this.lblFicsSauvegarde);
            this.gbSauvegarde.Controls.Add(this.btnLancerPaprica);
            this.gbSauvegarde.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSauvegarde.Location = new System.Drawing.Point(7, 92);
            this.gbSauvegarde.Name = "gbSauvegarde";
            this.gbSauvegarde.Size = new System.Drawing.Size(686, 63);
            this.gbSauvegarde.TabIndex = 52;
            this.gbSauvegarde.TabStop = false;
            this.gbSauvegarde.Text = "Fichiers de sauvegarde PAPRICA";
            // 
            // lblFicsSauvegarde
            // 
            this.lblFicsSauvegarde.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFicsSauvegarde.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFicsSauvegarde.Location = new System.Drawing.Point(11, 24);
            this.lblFicsSauvegarde.Name = "lblFicsSauvegarde";
            this.lblFicsSauvegarde.Size = new System.Drawing.Size(535, 18);
            this.lblFicsSauvegarde.TabIndex = 18;
            // 
            // btnLancerPaprica
            // 
            this.btnLancerPaprica.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLancerPaprica.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLancerPaprica.ForeColor = System.Drawing.Color.Navy;
            this.btnLancerPaprica.Location = new System.Drawing.Point(559, 22);
            this.btnLancerPaprica.Name = "btnLancerPaprica";
            this.btnLancerPaprica.Size = new System.Drawing.Size(119, 23);
            this.btnLancerPaprica.TabIndex = 17;
            this.btnLancerPaprica.Text = "Lancer PAPRICA";
            this.btnLancerPaprica.Click += new System.EventHandler(this.btnLancerPaprica_Click);
            // 
            // gbDossiers
            // 
            this.gbDossiers.Controls.Add(this.btnArchiveEntree);
            this.gbDossiers.Controls.Add(this.btnDossierSauvPaprica);
            this.gbDossiers.Controls.Add(this.lblArchiveEntree);
            this.gbDossiers.Controls.Add(this.tbArchiveEntree);
            this.gbDossiers.Controls.Add(this.labDossSauvPaprica);
            this.gbDossiers.Controls.Add(this.lblDossSauvPaprica);
            this.gbDossiers.Controls.Add(this.chkboxAvecFiltre);
            this.gbDossiers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDossiers.Location = new System.Drawing.Point(7, 165);
            this.gbDossiers.Name = "gbDossiers";
            this.gbDossiers.Size = new System.Drawing.Size(685, 163);
            this.gbDossiers.TabIndex = 53;
            this.gbDossiers.TabStop = false;
            this.gbDossiers.Text = "Dossiers et fichiers";
            // 
            // btnArchiveEntree
            // 
            this.btnArchiveEntree.Image = ((System.Drawing.Image)(resources.GetObject("btnArchiveEntree.Image")));
            this.btnArchiveEntree.Location = new System.Drawing.Point(627, 104);
            this.btnArchiveEntree.Name = "btnArchiveEntree";
            this.btnArchiveEntree.Size = new System.Drawing.Size(38, 39);
            this.btnArchiveEntree.TabIndex = 52;
            this.btnArchiveEntree.UseVisualStyleBackColor = true;
            this.btnArchiveEntree.Click += new System.EventHandler(this.btnArchiveEntree_Click);
            // 
            // btnDossierSauvPaprica
            // 
            this.btnDossierSauvPaprica.Image = ((System.Drawing.Image)(resources.GetObject("btnDossierSauvPaprica.Image")));
            this.btnDossierSauvPaprica.Location = new System.Drawing.Point(627, 45);
            this.btnDossierSauvPaprica.Name = "btnDossierSauvPaprica";
            this.btnDossierSauvPaprica.Size = new System.Drawing.Size(38, 39);
            this.btnDossierSauvPaprica.TabIndex = 50;
            this.btnDossierSauvPaprica.UseVisualStyleBackColor = true;
            this.btnDossierSauvPaprica.Click += new System.EventHandler(this.btnDossierSauvPaprica_Click);
            // 
            // lblArchiveEntree
            // 
            this.lblArchiveEntree.AutoSize = true;
            this.lblArchiveEntree.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArchiveEntree.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblArchiveEntree.Location = new System.Drawing.Point(10, 91);
            this.lblArchiveEntree.Name = "lblArchiveEntree";
            this.lblArchiveEntree.Size = new System.Drawing.Size(654, 16);
            this.lblArchiveEntree.TabIndex = 54;
            this.lblArchiveEntree.Text = "Fichier archive ePMSI";
            // 
            // tbArchiveEntree
            // 
            this.tbArchiveEntree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbArchiveEntree.Location = new System.Drawing.Point(11, 115);
            this.tbArchiveEntree.Name = "tbArchiveEntree";
            this.tbArchiveEntree.Size = new System.Drawing.Size(606, 21);
            this.tbArchiveEntree.TabIndex = 51;
            this.tbArchiveEntree.TabStop = false;
            // 
            // labDossSauvPaprica
            // 
            this.labDossSauvPaprica.Location = new System.Drawing.Point(11, 55);
            this.labDossSauvPaprica.Name = "labDossSauvPaprica";
            this.labDossSauvPaprica.Size = new System.Drawing.Size(606, 21);
            this.labDossSauvPaprica.TabIndex = 49;
            // 
            // lblDossSauvPaprica
            // 
            this.lblDossSauvPaprica.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDossSauvPaprica.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblDossSauvPaprica.Location = new System.Drawing.Point(10, 29);
            this.lblDossSauvPaprica.Name = "lblDossSauvPaprica";
            this.lblDossSauvPaprica.Size = new System.Drawing.Size(310, 19);
            this.lblDossSauvPaprica.TabIndex = 53;
            this.lblDossSauvPaprica.Text = "Dossier de sauvegarde PAPRICA";
            // 
            // chkboxAvecFiltre
            // 
            this.chkboxAvecFiltre.AutoSize = true;
            this.chkboxAvecFiltre.Checked = true;
            this.chkboxAvecFiltre.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkboxAvecFiltre.Location = new System.Drawing.Point(329, 28);
            this.chkboxAvecFiltre.Name = "chkboxAvecFiltre";
            this.chkboxAvecFiltre.Size = new System.Drawing.Size(281, 19);
            this.chkboxAvecFiltre.TabIndex = 41;
            this.chkboxAvecFiltre.Text = "Avec filtre";
            this.chkboxAvecFiltre.UseVisualStyleBackColor = true;
            // 
            // gbPeriode
            // 
            this.gbPeriode.Controls.Add(this.cbPeriode);
            this.gbPeriode.Controls.Add(this.cbAnnee);
            this.gbPeriode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbPeriode.ForeColor = System.Drawing.Color.SteelBlue;
            this.gbPeriode.Location = new System.Drawing.Point(6, 33);
            this.gbPeriode.Name = "gbPeriode";
            this.gbPeriode.Size = new System.Drawing.Size(393, 52);
            this.gbPeriode.TabIndex = 55;
            this.gbPeriode.TabStop = false;
            this.gbPeriode.Text = "Période";
            // 
            // cbPeriode
            // 
            this.cbPeriode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPeriode.FormattingEnabled = true;
            this.cbPeriode.Location = new System.Drawing.Point(10, 19);
            this.cbPeriode.Name = "cbPeriode";
            this.cbPeriode.Size = new System.Drawing.Size(292, 24);
            this.cbPeriode.TabIndex = 2;
            this.cbPeriode.SelectedIndexChanged += new System.EventHandler(this.cbPeriode_SelectedIndexChanged);
            // 
            // cbAnnee
            // 
            this.cbAnnee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAnnee.FormattingEnabled = true;
            this.cbAnnee.Location = new System.Drawing.Point(309, 19);
            this.cbAnnee.Name = "cbAnnee";
            this.cbAnnee.Size = new System.Drawing.Size(72, 24);
            this.cbAnnee.TabIndex = 3;
            this.cbAnnee.SelectedIndexChanged += new System.EventHandler(this.cb_AnneeEnCours_SelectedIndexChanged);
            // 
            // lbl_Periode
            // 
            this.lbl_Periode.AutoSize = true;
            this.lbl_Periode.Location = new System.Drawing.Point(439, 445);
            this.lbl_Periode.Name = "lbl_Periode";
            this.lbl_Periode.Size = new System.Drawing.Size(0, 13);
            this.lbl_Periode.TabIndex = 56;
            // 
            // frTraitement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(700, 491);
            this.Controls.Add(this.lbl_Periode);
            this.Controls.Add(this.gbPeriode);
            this.Controls.Add(this.gbDossiers);
            this.Controls.Add(this.gbSauvegarde);
            this.Controls.Add(this.gbSuivi);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btEnvoyer);
            this.Controls.Add(this.btRapport);
            this.Controls.Add(this.btQuitter);
            this.Controls.Add(this.btExporter);
            this.Controls.Add(this.btTraiter);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frTraitement";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LAMDA HAD";
            this.Load += new System.EventHandler(this.frTraitement_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.gbSuivi.ResumeLayout(false);
            this.gbSauvegarde.ResumeLayout(false);
            this.gbDossiers.ResumeLayout(false);
            this.gbDossiers.PerformLayout();
            this.gbPeriode.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
