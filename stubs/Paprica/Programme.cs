// Stand-in for PAPRICA, the host program that LAMDA-HAD starts from its "Lancer PAPRICA" button
// (TraitementPaprica.LancerPaprica runs <program folder>\Paprica\paprica.exe and waits for it to end). PAPRICA itself
// is not rebuilt: this plain program takes the PMSI files of one establishment from the folder named by its
// DossierPmsi setting (paprica.exe.config, environment variables expanded, subfolders searched too) and leaves a new
// backup set in the Sauvegarde folder beside the program (..\Sauvegarde from its own folder), as
// TraitementPaprica.RecupSauvegarde and RecuperationMiseAjour read it:
//   <FINESS>.sau.had.<aaaammjjhhmmss>.bdd     zip of the files PAPRICA hands back (RAPSS, LEG, STA, TRA, ANO, EHPA,
//                                             MED), unzipped by LAMDA-HAD into SauvOUT\Mise A jour
//   <FINESS>.sau.had.<aaaammjjhhmmss>.udm.in  zip of the files it was given (RPSS, ANO-HOSP, HOSP-PMSI), unzipped
//                                             into SauvIN\Mise A jour
// The FINESS is the Finess setting. The PMSI files are taken under the names Moteur.InitFichiers reads them,
// <FINESS>N001T002<suffix>; those missing are left out. It ends with 0 when the backup set is written, 1 otherwise.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Quatevia.Pmsi.Paprica
{
    public static class Programme
    {
        #region Constantes

        // Racine des noms de fichiers de l'établissement, après le FINESS
        private const string Racine = "N001T002";

        // Fichiers remis à PAPRICA : ils vont dans la sauvegarde ".udm.in"
        private static readonly string[] SuffixesEntree = { "_RpssInterfaceTrie.tmp", "_ANOHOSPINTER.cor", "_HospPmsiInter.tmp" };

        // Fichiers rendus par PAPRICA : ils vont dans la sauvegarde ".bdd"
        private static readonly string[] SuffixesSortie = { ".cor", "_Leg.cor", "_STACostea.cor", "_TRA.cor", "_AnoInter.cor", "_EHPAINTER.cor", "_MEDANOINTER.cor" };

        // Champ PMSI dans le nom de la sauvegarde : <FINESS>.sau.had.<horodatage> fait 32 caractères
        private const string Champ = "had";

        #endregion

        #region Lancement

        public static int Main(string[] args)
        {
            try
            {
                // Lancé sous Mono par un chemin Windows (dossier\Paprica\paprica.exe) : les séparateurs du système
                string programme = Assembly.GetEntryAssembly().Location;
                if (Path.DirectorySeparatorChar == '/')
                    programme = programme.Replace('\\', '/');

                KeyValueConfigurationCollection parametres = ConfigurationManager.OpenMappedExeConfiguration(
                    new ExeConfigurationFileMap { ExeConfigFilename = programme + ".config" }, ConfigurationUserLevel.None).AppSettings.Settings;
                string finess = Parametre(parametres, "Finess");
                string dossierPmsi = Parametre(parametres, "DossierPmsi");
                string dossierSauvegarde = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(programme), "..", "Sauvegarde"));

                if (finess.Length != 9 || !finess.All(char.IsDigit))
                    throw new ConfigurationErrorsException("Le FINESS du paramètre Finess doit compter neuf chiffres : " + finess);
                if (!Directory.Exists(dossierPmsi))
                    throw new DirectoryNotFoundException("Le dossier des fichiers PMSI est introuvable : " + dossierPmsi);

                List<string> entree = Fichiers(dossierPmsi, finess, SuffixesEntree);
                List<string> sortie = Fichiers(dossierPmsi, finess, SuffixesSortie);
                if (entree.Count == 0 && sortie.Count == 0)
                    throw new FileNotFoundException(string.Format("Aucun fichier PMSI du FINESS {0} ({0}{1}...) dans {2}", finess, Racine, dossierPmsi));

                string prefixe = Sauvegarder(dossierSauvegarde, finess, entree, sortie);
                Console.WriteLine("PAPRICA : sauvegarde {0} ({1} fichiers en entrée, {2} en sortie) dans {3}",
                                  prefixe, entree.Count, sortie.Count, dossierSauvegarde);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("PAPRICA : le calcul a échoué : " + ex.Message);
                return 1;
            }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Valeur d'un paramètre de paprica.exe.config, variables d'environnement remplacées
        /// </summary>
        private static string Parametre(KeyValueConfigurationCollection parametres, string cle)
        {
            KeyValueConfigurationElement element = parametres[cle];
            if (element == null || string.IsNullOrEmpty(element.Value))
                throw new ConfigurationErrorsException("Le paramètre " + cle + " manque dans paprica.exe.config");
            return Environment.ExpandEnvironmentVariables(element.Value).Trim();
        }

        /// <summary>
        /// Les fichiers PMSI du FINESS présents dans le dossier ou ses sous-dossiers, parmi ceux des suffixes donnés
        /// (pour un même nom, le plus récent)
        /// </summary>
        private static List<string> Fichiers(string dossier, string finess, string[] suffixes)
        {
            List<string> trouves = new List<string>();
            string[] presents = Directory.GetFiles(dossier, "*", SearchOption.AllDirectories);
            foreach (string suffixe in suffixes)
            {
                string nom = finess + Racine + suffixe;
                string fichier = presents.Where(f => string.Equals(Path.GetFileName(f), nom, StringComparison.OrdinalIgnoreCase))
                                         .OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault();
                if (fichier != null)
                    trouves.Add(fichier);
                else
                    Console.WriteLine("PAPRICA : pas de fichier " + nom);
            }
            return trouves;
        }

        /// <summary>
        /// Écrit la nouvelle sauvegarde : le ".udm.in" d'abord, le ".bdd" (que LAMDA-HAD recherche) en dernier.
        /// Renvoie la partie commune des noms.
        /// </summary>
        private static string Sauvegarder(string dossierSauvegarde, string finess, List<string> entree, List<string> sortie)
        {
            Directory.CreateDirectory(dossierSauvegarde);

            // Une sauvegarde par seconde au plus : elle ne remplace jamais une sauvegarde existante
            string prefixe;
            while (true)
            {
                prefixe = finess + ".sau." + Champ + "." + DateTime.Now.ToString("yyyyMMddHHmmss");
                if (Directory.GetFiles(dossierSauvegarde, prefixe + "*").Length == 0)
                    break;
                Thread.Sleep(200);
            }

            string zipEntree = Path.Combine(dossierSauvegarde, prefixe + ".udm.in");
            string zipSortie = Path.Combine(dossierSauvegarde, prefixe + ".bdd");
            try
            {
                Zipper(zipEntree, entree);
                Zipper(zipSortie, sortie);
            }
            catch
            {
                File.Delete(zipEntree);
                File.Delete(zipSortie);
                throw;
            }
            return prefixe;
        }

        /// <summary>
        /// Zippe les fichiers, chacun sous son nom, à la racine de l'archive
        /// </summary>
        private static void Zipper(string zip, List<string> fichiers)
        {
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                foreach (string fichier in fichiers)
                    archive.CreateEntryFromFile(fichier, Path.GetFileName(fichier), CompressionLevel.Optimal);
            }
        }

        #endregion
    }
}
