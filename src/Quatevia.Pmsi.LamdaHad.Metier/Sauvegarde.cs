using System;
using System.Windows.Forms;

using Quatevia.Pmsi.Utils;
using Quatevia.Pmsi.LamdaHad.Metier;
using Quatevia.Pmsi.LamdaHad.Metier.Utilite;


namespace Quatevia.Pmsi.LamdaHad.Metier
{
    public class Sauvegarde
    {
        //Gestion des sauvegardes

        private static string fichStructure;
        /// <summary>
        /// Static, set only by CalculNomFichiers and kept from its last call.
        /// </summary>
        private static string fichToolsEtPop;

        /// <summary>
        /// Crée le fichier d'archive des sauvegardes lors d'une purge ou nouvelle sauvegarde
        /// </summary>
        /// <returns>Renvoi vrai si tout c'est bien passé</returns>
        public static bool CreerSauvegarde()
        {
            try
            {
                //Création des noms de fichiers, zip et rep
                CalculNomFichiers();

                //Copie du répertoire de log dans le rep de sauvegarde out
                Util.CopyDir(PathRegistry.Log, PathRegistry.SauvOut);

                // The log copy above must finish first, because the ToolsEtPop archive below packs
                // SauvOut. A false here returns at once, so no ToolsEtPop archive is made.
                if (!Util.ArchiverDossier(PathRegistry.BackupInPath, PathRegistry.Sauvegarde + fichStructure, PathRegistry.Sauvegarde))
                {
                    return false;
                }

                //Création du fichier d'archive toolsEtPop
                if (!Util.ArchiverDossier(PathRegistry.SauvOut, PathRegistry.Sauvegarde + fichToolsEtPop, PathRegistry.Sauvegarde))
                {
                    return false;
                }


                return true;
            }
            catch (Exception ex)
            {
                // Any exception becomes a message box and false, so callers never see the
                // exception.
                string message = "Problème lors de la création du dossier de sauvgarde.";
                message += System.Environment.NewLine + System.Environment.NewLine;
                message += ex.Message;
                MessageBox.Show(message, "Sauvegarde", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// Calcul le nom des fichiers de sauvegarde des données de hospi 
        /// (ZIP avec structure et ZIP avec toolsetpop)
        /// </summary>
        public static void CalculNomFichiers()
        {
            string separateur = string.Empty;

            // Both names reuse this single timestamp, so the two archives of one backup pair up,
            // e.g. root + stamp + "_Structure.zip" and root + stamp + "_ToolsEtPop.zip".
            string nomDernier = DateHeure.RenvoiChaine();
            string chaine = Moteur.ChaineRacineNomTraitement + nomDernier;

            separateur = "_";
            fichStructure = chaine + separateur + "Structure.zip";
            fichToolsEtPop = chaine + separateur + "ToolsEtPop.zip";
        }
    }
}
