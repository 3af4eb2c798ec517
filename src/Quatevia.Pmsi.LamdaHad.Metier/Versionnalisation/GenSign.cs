/*
 * Writes a signature text file and a hash control file into the PathRegistry.Sign folder, then
 * zips that folder through Util.ArchiverDossier. A second method later moves the resulting
 * signature.zip from that same folder to a location the user picks, renaming it with
 * Moteur.ChaineNoFiness. The folder path and the file name signature.zip are what link the two
 * methods, so the move only finds a file after a generation has run. Failures in either method are
 * shown in a message box rather than thrown.
 */
using System;
using System.Windows.Forms;
using System.IO;

using Quatevia.Pmsi.Utils;
using Quatevia.Pmsi.LamdaHad.Metier.Utilite;

namespace Quatevia.Pmsi.LamdaHad.Metier.Versionnalisation
{
    /// <summary>
    /// Création du fichier de signature
    /// </summary>
    public class GenSign
    {
        /////////////////////////////////////////////////////////
        /// Gestion du fichier de signature ///
        /////////////////////////////////////

        /// <summary>
        /// Crée le fichier de signature et l'archive avec le fichier zip contenant les données
        /// </summary>
        /// <param name="signature">Données du fichier de signature</param>
        /// <param name="ficGenere">Fichier zip généré</param>
        /// <param name="repDest">Répertoire de destination de l'archive</param>
        /// <returns>Retourne un booléen selon que la création a réussi ou non</returns>
        public static bool GenererZipSignature(string signature, string ficGenere, string repDest)
        {
            // All three files are placed in the signature folder, which is created or emptied
            // below, so the folder holds only what this call writes before it is zipped.
            string nomFichier = PathRegistry.Sign + "\\signature.txt";
            string nomFichierArchive = PathRegistry.Sign + "\\" + "signature.zip";
            string nomFichierControle = PathRegistry.Sign + "\\controle_signature.txt";
            string retourCI = null;
            StreamWriter fichierSign = null;
            StreamWriter fichierC = null;
            try
            {
                // The folder is created when it is missing, or otherwise passed to
                // Dossier.SupprimeFichiers before any new file is written.
                if (!Directory.Exists(PathRegistry.Sign))
                    Directory.CreateDirectory(PathRegistry.Sign);
                else
                    Dossier.SupprimeFichiers(PathRegistry.Sign);

                // This first version holds the signature plus a second fixed line, and it is the
                // content that gets hashed.
                fichierSign = new StreamWriter(nomFichier, false, System.Text.Encoding.Default);
                fichierSign.WriteLine(signature);
                fichierSign.WriteLine("Fichier de signature");
                // Closing flushes the text to disk so that CalculHashFile reads the complete file.
                fichierSign.Close();

                ///Calcul du code de controle du fichier de signature
                retourCI = UtilPOP.ControlIntegrite.CalculHashFile(nomFichier);

                //Suppresion du fichier de signature pour le recréer et l'archiver
                File.Delete(nomFichier);
                // The file is rewritten with the signature line alone, so the hash stored in the
                // control file comes from the two-line version, not from the file that is
                // archived.
                fichierSign = new StreamWriter(nomFichier, false, System.Text.Encoding.Default);
                fichierSign.WriteLine(signature);
                fichierSign.Close();

                // The control file holds a single line containing the hash string returned above.
                fichierC = new StreamWriter(nomFichierControle, false, System.Text.Encoding.Default);
                fichierC.WriteLine(retourCI);
                fichierC.Close();

                /////Compression du resultat
                Util.ArchiverDossier(PathRegistry.Sign, nomFichierArchive, repDest);

                // This point is reached only when no step threw.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is reported to the user and turned into a false return, so callers
                // never see the exception.
                string message = "Problèmes lors de la création du fichier de signature." + System.Environment.NewLine + System.Environment.NewLine;
                message += ex.Message;
                MessageBox.Show(message, "Dédoublonnage", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            finally
            {
                // These writers are closed again here to cover an exception thrown between an open
                // and its Close; closing an already closed StreamWriter has no effect.
                if (fichierSign != null)
                    fichierSign.Close();

                if (fichierC != null)
                    fichierC.Close();
            }
        }

        /// <summary>
        /// Lets the user pick a folder and moves signature.zip there under the name
        /// "&lt;ChaineNoFiness&gt; Signature.zip", for example "ABC Signature.zip" when
        /// ChaineNoFiness is "ABC".
        /// </summary>
        public static void EnregistrerFichierSignature(string typeFichier)
        {
            string titre = "Sauvegarde du fichier de signature";

            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            try
            {
                bool fichierSignatureExiste = false;
                string nomFichierSignature;

                nomFichierSignature = Moteur.ChaineNoFiness + " Signature.zip";

                // The archive is checked before the dialog opens, so the user is never asked for a
                // folder when there is nothing to save.
                if (File.Exists(PathRegistry.Sign + "\\signature.zip"))
                    fichierSignatureExiste = true;

                if (fichierSignatureExiste)
                {
                    folderBrowserDialog1.Description = "Veuillez sélectionner le répertoire de sauvegarde du fichier de signature.";
                    // Any dialog result other than Cancel counts as a confirmed choice.
                    if (folderBrowserDialog1.ShowDialog(Moteur.FenetreEnCours) != DialogResult.Cancel)
                    {
                        // The test below is a plain string prefix check on the selected path, so
                        // any subfolder of the startup folder is also refused.
                        string pathDest = folderBrowserDialog1.SelectedPath;
                        //Le répertoire courant ne peut pas être le répertoire d'exécution du programme
                        if (pathDest.StartsWith(Application.StartupPath))
                        {
                            MessageBox.Show("Le répertoire de destination ne peut pas être le répertoire d'exécution du programme." + System.Environment.NewLine + "Opération annulée.", titre, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        // An existing file with the same name in the target folder is deleted
                        // first, because MoveTo fails when the destination already exists.
                        string dest = pathDest + "\\" + nomFichierSignature;

                        //Suppression du fichier export si il existait déjà
                        if (File.Exists(dest))
                            File.Delete(dest);

                        //Déplacement du fichier signature vers repertoire desire
                        FileInfo fic = new FileInfo(PathRegistry.Sign + "\\signature.zip");
                        // Moving removes the zip from the signature folder, so a second call
                        // reports that there is nothing to save until a new signature is
                        // generated.
                        fic.MoveTo(dest);

                        MessageBox.Show("Le fichier de signature a été enregistré dans :" + System.Environment.NewLine + dest, titre, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show("Aucun fichier de signature enregistré.", titre, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show("Aucun fichier de signature à enregistrer.", titre, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialog, the delete or the move all end up here and are only
                // displayed.
                MessageBox.Show("Problème lors de la sauvegarde du fichier de signature sur votre répertoire de données." + System.Environment.NewLine + System.Environment.NewLine + ex.Message, titre, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
