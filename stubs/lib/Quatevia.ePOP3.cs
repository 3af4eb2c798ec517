// Stand-in for the maker's ePOP client libraries (GestionArchivePop, Quatevia.ePOP3): builds the export archive,
// packs it in a basket and delivers the basket to the receiving point named in the client configuration file.
// The ePOP server itself is not rebuilt: the receiving point is a folder on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace GestionArchivePop
{
    /// <summary>
    /// Archive ePOP : le zip, écrit comme un panier, des fichiers ajoutés et de leur descriptif (archive.txt)
    /// </summary>
    public class ePOPArchive
    {
        private readonly List<string> fichiers = new List<string>();

        public string Finess { get; set; }
        public string Annee { get; set; }
        public string Periode { get; set; }
        public string ApplicationCible { get; set; }
        public string ChampPMSI { get; set; }
        public string Statut { get; set; }
        public string ArchiveID { get; set; }
        public string ArchiveFilePath { get; set; }
        public string TypeArchive { get; set; }
        public string SignatureApplicationGeneratrice { get; set; }
        public string NbPartiesArchive { get; set; }
        public string NumeroArchive { get; set; }
        public string DatafileName { get; set; }
        public string RepertoireTemporaire { get; set; }

        public void ajoutFichier(string fichier)
        {
            if (!File.Exists(fichier))
                throw new FileNotFoundException("Fichier à archiver introuvable : " + fichier, fichier);
            fichiers.Add(fichier);
        }

        public void construitArchive()
        {
            string descriptif = Path.Combine(RepertoireTemporaire, "archive.txt");
            File.WriteAllLines(descriptif, new[]
            {
                "Finess=" + Finess, "Annee=" + Annee, "Periode=" + Periode, "ApplicationCible=" + ApplicationCible,
                "ChampPMSI=" + ChampPMSI, "Statut=" + Statut, "ArchiveID=" + ArchiveID, "TypeArchive=" + TypeArchive,
                "SignatureApplicationGeneratrice=" + SignatureApplicationGeneratrice, "NbPartiesArchive=" + NbPartiesArchive,
                "NumeroArchive=" + NumeroArchive, "DatafileName=" + DatafileName
            }, Encoding.UTF8);
            Quatevia.ePOP3.Basket contenu = new Quatevia.ePOP3.Basket("");
            contenu.AddFile(descriptif);
            foreach (string fichier in fichiers)
                contenu.AddFile(fichier);
            contenu.Export(ArchiveFilePath);
            File.Delete(descriptif);
        }
    }
}

namespace Quatevia.ePOP3
{
    /// <summary>
    /// Panier ePOP : les fichiers à transmettre, exportés en un seul zip
    /// </summary>
    public class Basket
    {
        private readonly List<string> fichiers = new List<string>();

        public Basket(string nom)
        {
            Nom = nom;
        }

        public string Nom { get; private set; }

        public void AddFile(string fichier)
        {
            if (!File.Exists(fichier))
                throw new FileNotFoundException("Fichier introuvable pour le panier : " + fichier, fichier);
            fichiers.Add(fichier);
        }

        /// <summary>
        /// Écrit le panier dans le fichier donné
        /// </summary>
        public void Export(string fichierPanier)
        {
            string dossier = Path.GetDirectoryName(fichierPanier);
            if (!string.IsNullOrEmpty(dossier))
                Directory.CreateDirectory(dossier);
            if (File.Exists(fichierPanier))
                File.Delete(fichierPanier);
            using (ZipArchive zip = ZipFile.Open(fichierPanier, ZipArchiveMode.Create))
                foreach (string fichier in fichiers)
                    zip.CreateEntryFromFile(fichier, Path.GetFileName(fichier));
        }
    }
}

namespace Quatevia.ePOP3.Interface.Client
{
    /// <summary>
    /// Configuration du client ePOP : le point de réception des paniers (ePOP\ePOPClient.ini à côté de l'exécutable,
    /// ligne Reception=dossier)
    /// </summary>
    public class EPOPClientConfiguration
    {
        public string Reception { get; private set; }

        public void LoadFromFile()
        {
            string fichier = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ePOP", "ePOPClient.ini");
            if (!File.Exists(fichier))
                throw new FileNotFoundException("Configuration du client ePOP introuvable : " + fichier, fichier);
            foreach (string ligne in File.ReadAllLines(fichier))
                if (ligne.StartsWith("Reception=", StringComparison.OrdinalIgnoreCase))
                    Reception = Environment.ExpandEnvironmentVariables(ligne.Substring("Reception=".Length).Trim());
            if (string.IsNullOrEmpty(Reception))
                throw new InvalidOperationException("Aucun point de réception dans " + fichier);
        }
    }

    /// <summary>
    /// Transmission d'un panier au point de réception configuré
    /// </summary>
    public static class ClientTransmitter
    {
        public static void TransmitBasket(Basket basket, EPOPClientConfiguration configuration)
        {
            if (!Directory.Exists(configuration.Reception))
                throw new DirectoryNotFoundException("Point de réception ePOP injoignable : " + configuration.Reception);
            string nom = basket.Nom.Length > 0 ? basket.Nom : "panier_" + DateTime.Now.ToString("yyyyMMddHHmmss");
            basket.Export(Path.Combine(configuration.Reception, nom + ".zip"));
        }
    }
}
