using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Quatevia.Pmsi.LamdaHad.Metier.Utilite;

namespace Quatevia.Pmsi.LamdaHad.Metier
{
    /// <summary>
    /// Classe regoupant les methodes necessaires à l'execution du programme PaPrica
    /// </summary>
    public class TraitementPaprica
    {
        /// <summary>
        /// Méthode lancement du programme PaPrica
        /// </summary>
        public static bool LancerPaprica()
        {
            try
            {
                Process process = new Process();
                // Plain concatenation, so CheminPaprica must end with a path separator.
                ProcessStartInfo info = new ProcessStartInfo(Moteur.CheminPaprica + Constants.App.nomFichierExecutablePaprica);

                process.StartInfo = info;
                process.Start();
                // Blocks the calling thread until the program exits. True only means it started
                // and exited without an exception; the exit code is not checked.
                process.WaitForExit();
                process.Close();
                return true;
            }
            catch (Exception e)
            {
                string message = String.Format("Le calcul paprica a échoué.\nErreur :\n{0}", e.Message);
                MessageBox.Show(message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
        }

        /// <summary>
        /// Récupération de la dernière sauvegarde
        /// pour l'importer
        /// </summary>
        public static bool RecupSauvegarde()
        {
            FileInfo fi = null;
            String filtreSauvegardes = String.Empty;
            List<string> fichiers = new List<string>();

            try
            {
                // Cleared first so that any exception or missing backup leaves BoolSauvegarde
                // false.
                Moteur.BoolSauvegarde = false;
                filtreSauvegardes = @"*.sau.*.*.bdd";

                //Récupération des noms de sauvegarde avec l'extension ".bdd"
                fichiers.AddRange(System.IO.Directory.GetFiles(Moteur.CheminSauvegarde, filtreSauvegardes));

                //Détermination de la sauvegarde la plus récente
                FileInfo fichInfoTemp = null;
                foreach (string nom in fichiers)
                {
                    fi = new FileInfo(nom);
                    if (fichInfoTemp != null)
                    {
                        // With >=, among files with equal creation times the last one returned by
                        // GetFiles wins.
                        if (fi.CreationTime >= fichInfoTemp.CreationTime)
                            fichInfoTemp = fi;
                    }
                    else
                        fichInfoTemp = fi;
                }

                // Récupération du nom de fichier de sauvegarde
                if (fichInfoTemp != null)
                {
                    string nomSauvegarde = fichInfoTemp.Name;
                    // The first 9 characters become ChaineNoFiness. The first 32 become the prefix
                    // shared by all files of the same backup. A name shorter than 32 characters
                    // throws, and the method returns false.
                    Moteur.ChaineNoFiness = nomSauvegarde.Substring(0, 9);
                    Moteur.ChaineFicsSauvegarde = nomSauvegarde.Substring(0, 32);
                    // Appended to, never cleared here, so repeated calls accumulate file names.
                    Moteur.LesFicsSauvegarde.AddRange(System.IO.Directory.GetFiles(Moteur.CheminSauvegarde, Moteur.ChaineFicsSauvegarde + "*.*"));

                    // Extraction de la date et de l'heure du nom du fichier trouvé afin de pouvoir les mettre
                    // en légende dans le controle des versions
                    // on vérifie juste que la chaine soit bien de type date/heure avant de la modifier
                    string[] splitNomSauvegarde = null;
                    // The filter guarantees at least five dot-separated parts, so index 3 exists.
                    // A wildcard segment may itself contain dots, which shifts which part lands at
                    // index 3.
                    splitNomSauvegarde = System.IO.Path.GetFileName(fichInfoTemp.FullName).Split('.');

                    // A 14-character part is read as 8 date digits followed by hour (8-9) and
                    // minute (10-11). The last two characters are ignored.
                    if (splitNomSauvegarde[3].Length == 14)
                    {
                        string date = string.Empty;

                        // The first branch reads the 8 digits as ddMMyyyy and the second as
                        // yyyyMMdd. The choice rests on TestFormatDate, which parses with the
                        // pattern dd/MM/yyyy.
                        if (Util.TestFormatDate(splitNomSauvegarde[3].Substring(0, 8)))
                            date = splitNomSauvegarde[3].Substring(0, 2) + "/" + splitNomSauvegarde[3].Substring(2, 2) + "/" + splitNomSauvegarde[3].Substring(4, 4);
                        else
                            date = splitNomSauvegarde[3].Substring(6, 2) + "/" + splitNomSauvegarde[3].Substring(4, 2) + "/" + splitNomSauvegarde[3].Substring(0, 4);

                        string time = splitNomSauvegarde[3].Substring(8, 2) + ":" + splitNomSauvegarde[3].Substring(10, 2);
                        // The same field held the 32-character prefix a few lines above. From here
                        // on it holds the display caption.
                        Moteur.ChaineFicsSauvegarde = string.Format("Versions importées le {0} à {1}", date, time);
                    }
                    else
                        Moteur.ChaineFicsSauvegarde = "Version importée";

                    Moteur.BoolSauvegarde = true;
                }
                return fichInfoTemp != null;
            }
            catch (Exception e)
            {
                string message = string.Format("La récupération de la sauvegarde des versions de l'application a échouée.\nErreur :\n{0}", e.Message);
                MessageBox.Show(message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
        }

        /// <summary>
        /// Méthode de récupération du fichier de mise à jour des versions
        /// des applications.
        /// </summary>
        public static bool RecuperationMiseAjour()
        {
            try
            {
                // LastIndexOf returns -1 when the name has no dot. Substring then throws and the
                // method returns false.
                string ExtensionIn = Moteur.ChaineNomFichierSauvegardeRecherche.Substring(Moteur.ChaineNomFichierSauvegardeRecherche.LastIndexOf("."));

                // Both folders are created or emptied before unzipping, so files from an earlier
                // import do not mix with this one.
                Util.NettoyerDossiers(PathRegistry.SauvInMiseAjour, PathRegistry.SauvOutMiseAjour);

                // Names ending in ".udm.in" go to the in folder and every other name goes to the
                // out folder. DezipperDossier reports its own errors and its result is ignored, so
                // true is returned even if an unzip failed.
                foreach (string nf in Moteur.LesFicsSauvegarde)
                {
                    // récupération du fichier sauvegarde dans le dossier sauvegardein de la mise à jour
                    if (nf.Substring(nf.Length - 7, 7) == ".udm.in")
                        Util.DezipperDossier(nf, PathRegistry.SauvInMiseAjour);
                    // récupération du fichier sauvegarde dans le dossier sauvegardeout de la mise à jour
                    else
                        Util.DezipperDossier(nf, PathRegistry.SauvOutMiseAjour);
                }

                return true;
            }
            catch (Exception e)
            {
                string message = string.Format(@"La récupération du fichier de mise à jour des versions de l'application a échouée.{0}Erreur :{0}{1}", System.Environment.NewLine, e.Message);
                MessageBox.Show(message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
        }


    } // Fin de la classe   
} // Fin du namespace
