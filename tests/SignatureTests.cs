/*
 * Checks that GestionSignature.RecupererFichierSignature zips the .sgn signature of the current
 * FINESS into signature.zip under PathRegistry.Sign, and that it returns false without writing
 * that zip when the type or the FINESS does not match. Each test first calls PrepareSignatures,
 * which resets the data folder, writes one signature file and sets the Moteur.ChaineNoFiness that
 * the call relies on.
 */
using System;
using System.IO;
using System.IO.Compression;
using Quatevia.Pmsi.LamdaHad.Metier;
using Xunit;

namespace QuateviaHad.Tests
{
    /// <summary>
    /// Signature > Récupérer le fichier signature : la signature e-PMSI du FINESS, zippée avec son contrôle
    /// </summary>
    public class SignatureTests
    {
        private static string PrepareSignatures(string finess, string type, string signature)
        {
            string donnees = Environnement.Demarre();
            Environment.SetEnvironmentVariable("HOME", donnees);
            // Both folders are wiped so that a signature or zip left by another test cannot
            // satisfy the assertions, in particular the absence check at the end of the second
            // test.
            foreach (string dossier in new[] { donnees + "/LAMDA-HAD/epmsi", PathRegistry.Sign })
                if (Directory.Exists(dossier))
                    Directory.Delete(dossier, true);
            Directory.CreateDirectory(donnees + "/LAMDA-HAD/epmsi");
            // The name is finess_type.sgn, e.g. 310000007_ANO.sgn in the first test and
            // 310000007_RPS.sgn in the second.
            File.WriteAllText(donnees + "/LAMDA-HAD/epmsi/" + finess + "_" + type + ".sgn", signature + "\n");
            Moteur.ChaineNoFiness = finess;
            return donnees;
        }

        [Fact]
        public void LaSignatureDuFinessEstZippeeAvecSonControle()
        {
            PrepareSignatures("310000007", "ANO", "2R401L4B363I35216K37651T6004535F");

            using (new FermeBoites())
                GestionSignature.RecupererFichierSignature("ANO");

            using (ZipArchive zip = ZipFile.OpenRead(PathRegistry.Sign + "signature.zip"))
            {
                using (StreamReader lecteur = new StreamReader(zip.GetEntry("signature.txt").Open()))
                    Assert.Equal("2R401L4B363I35216K37651T6004535F", lecteur.ReadLine());
                // Only the length of the control line is checked, 32 characters, not its content.
                using (StreamReader lecteur = new StreamReader(zip.GetEntry("controle_signature.txt").Open()))
                    Assert.Equal(32, lecteur.ReadLine().Length);
            }
        }

        [Fact]
        public void SansFinessOuSansEnvoiLaSignatureNEstPasProduite()
        {
            // The file is written as RPS while ANO is requested, so the first call finds no
            // matching file; the second call then fails on the empty FINESS, and each refusal adds
            // one box title, in that order.
            PrepareSignatures("310000007", "RPS", "2R401L4B363I35216K37651T6004535F");

            using (FermeBoites boites = new FermeBoites())
            {
                Assert.False(GestionSignature.RecupererFichierSignature("ANO"));
                Moteur.ChaineNoFiness = string.Empty;
                Assert.False(GestionSignature.RecupererFichierSignature("ANO"));
                Assert.Equal(new[] { "Information", "Récupération de la signature" }, boites.Textes);
            }
            Assert.False(File.Exists(PathRegistry.Sign + "signature.zip"));
        }
    }
}
