// Stand-in for the maker's shared utility library (Quatevia.Pmsi.Utils, Quatevia.Pmsi.Exceptions, UtilPOP,
// QUATEVIA.API.PP.Commun.Utils): folders, files, FINESS check, dates, file hashes and zip archives.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Utils
{
    public static class Dossier
    {
        /// <summary>
        /// Supprime les fichiers du dossier (les sous-dossiers restent)
        /// </summary>
        public static void SupprimeFichiers(string dossier)
        {
            if (!Directory.Exists(dossier))
                return;
            foreach (string fichier in Directory.GetFiles(dossier))
            {
                File.SetAttributes(fichier, FileAttributes.Normal);
                File.Delete(fichier);
            }
        }
    }

    public static class Fichier
    {
        /// <summary>
        /// Ouvre le sélecteur de fichier ; renvoie le fichier choisi, ou le fichier courant si l'utilisateur annule
        /// </summary>
        public static string OuvrirDialogCancel(string titre, string filtre, string fichierCourant)
        {
            using (OpenFileDialog dialogue = new OpenFileDialog())
            {
                dialogue.Title = titre;
                dialogue.Filter = filtre;
                dialogue.FilterIndex = 2;
                if (!string.IsNullOrEmpty(fichierCourant) && File.Exists(fichierCourant))
                    dialogue.InitialDirectory = Path.GetDirectoryName(fichierCourant);
                return dialogue.ShowDialog() == DialogResult.OK ? dialogue.FileName : fichierCourant;
            }
        }
    }

    public static class Fichiers
    {
        /// <summary>
        /// Garde les fichiers de la liste dont le nom figure dans le filtre
        /// </summary>
        public static string[] ListeFiltree(string[] liste, string[] filtre)
        {
            return liste.Where(f => filtre.Contains(Path.GetFileName(f), StringComparer.OrdinalIgnoreCase)).ToArray();
        }
    }

    public static class Controle
    {
        /// <summary>
        /// Vrai pour un numéro FINESS : neuf chiffres dont le dernier est la clé de Luhn des huit premiers
        /// </summary>
        public static bool Finess(string finess)
        {
            if (finess == null || finess.Length != 9 || !finess.All(char.IsDigit))
                return false;
            int somme = 0;
            for (int i = 0; i < 8; i++)
            {
                int chiffre = finess[i] - '0';
                if (i % 2 == 1)
                {
                    chiffre *= 2;
                    if (chiffre > 9)
                        chiffre -= 9;
                }
                somme += chiffre;
            }
            return (10 - somme % 10) % 10 == finess[8] - '0';
        }
    }

    public static class DateHeure
    {
        /// <summary>
        /// La date et l'heure courantes en aaaammjjhhmmss
        /// </summary>
        public static string RenvoiChaine()
        {
            return DateTime.Now.ToString("yyyyMMddHHmmss");
        }
    }
}

namespace Quatevia.Pmsi.Exceptions
{
    public class DossierVideException : Exception
    {
        public DossierVideException(string message) : base(message) { }
    }

    public class RepertoireVideException : Exception
    {
        public RepertoireVideException(string message) : base(message) { }
    }
}

namespace UtilPOP
{
    public static class ControlIntegrite
    {
        /// <summary>
        /// Empreinte MD5 du fichier, en 32 chiffres hexadécimaux majuscules
        /// </summary>
        public static string CalculHashFile(string fichier)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream flux = File.OpenRead(fichier))
                return BitConverter.ToString(md5.ComputeHash(flux)).Replace("-", "");
        }
    }
}

namespace QUATEVIA.API.PP.Commun.Utils
{
    /// <summary>
    /// Compression d'un dossier en zip et décompression d'un zip dans un dossier
    /// </summary>
    public class QuateviaZipNetLib
    {
        public string FolderToZip { get; set; }
        public string ZipFileName { get; set; }
        public string OutputFolder { get; set; }

        /// <summary>
        /// Compresse les fichiers du dossier (sauf le zip lui-même, qui peut s'y trouver)
        /// </summary>
        public void ZipFolder()
        {
            if (File.Exists(ZipFileName))
                File.Delete(ZipFileName);
            string zip = Path.GetFullPath(ZipFileName);
            string[] fichiers = Directory.GetFiles(FolderToZip, "*", SearchOption.AllDirectories);
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                foreach (string fichier in fichiers.Where(f => Path.GetFullPath(f) != zip))
                    archive.CreateEntryFromFile(fichier, fichier.Substring(FolderToZip.Length).TrimStart('/', '\\').Replace('\\', '/'));
        }

        public void Unzip()
        {
            Directory.CreateDirectory(OutputFolder);
            using (ZipArchive archive = ZipFile.OpenRead(ZipFileName))
            {
                foreach (ZipArchiveEntry entree in archive.Entries)
                {
                    string cible = Path.Combine(OutputFolder, entree.FullName.Replace('\\', '/'));
                    if (entree.Name.Length == 0)
                    {
                        Directory.CreateDirectory(cible);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(cible));
                    entree.ExtractToFile(cible, true);
                }
            }
        }
    }
}
