/*
 * Checks startup: Environnement.Demarre must leave a work folder and the configuration file, and
 * the application signature from VersionningAppli must be 32 characters and accepted. A user file
 * that moves the work and backup folders must keep that check passing. A copy of the program with
 * one altered executable must be refused with a warning box.
 */
using System.IO;
using Quatevia.Pmsi.LamdaHad.Metier;
using Quatevia.Pmsi.LamdaHad.Metier.Versionnalisation;
using Xunit;

namespace QuateviaHad.Tests
{
    public class DemarrageTests
    {
        [Fact]
        public void LeDemarragePrepareLeDossierDeTravailEtAccepteLaSignatureLivree()
        {
            Environnement.Demarre();

            Assert.True(Directory.Exists(PathRegistry.RepTravail));
            Assert.True(File.Exists(Moteur.FichierConfigLamdaHad));
            Assert.Equal("Lamdaconfig.ini", Path.GetFileName(Moteur.FichierConfigLamdaHad));
            // VerificationSignature is called in each test only after ChaineSignatureApplication
            // has been set from CalculSignature.
            Moteur.ChaineSignatureApplication = VersionningAppli.CalculSignature();
            Assert.Equal(32, Moteur.ChaineSignatureApplication.Length);
            Assert.True(VersionAppli.VerificationSignature());
        }

        [Fact]
        public void DesDossiersDeTravailEtDeSauvegardeChoisisGardentLesFichiersSystemeDuProgramme()
        {
            string donnees = Environnement.Demarre();
            // Writes a [REPERTOIRES] section naming work and backup folders under the data folder;
            // the finally block deletes the file so that later tests start from the default
            // folders.
            File.WriteAllText(Fic.user, "[REPERTOIRES]\r\nTRAVAIL=" + donnees + "/travail/\r\nSAUVEGARDE=" + donnees + "/sauvegarde/\r\n");
            try
            {
                Assert.True(Moteur.InitialiseRepTravailSvg());
                // The expected paths keep the forward-slash prefix written in the file, then add a
                // backslash-ended subfolder; for example donnees + "/sauvegarde/" gives
                // donnees/sauvegarde/Sauvegarde\.
                Assert.Equal(donnees + "/sauvegarde/Sauvegarde\\", PathRegistry.Sauvegarde);
                Assert.Equal(donnees + "/travail/rapss\\", PathRegistry.Rapss);
                Assert.Equal(donnees + "/travail/ehpa\\", PathRegistry.EhpaFolder);
                using (FermeBoites boites = new FermeBoites())
                {
                    Moteur.ChaineSignatureApplication = VersionningAppli.CalculSignature();
                    Assert.True(VersionAppli.VerificationSignature());
                    // No box may open: moving the work and backup folders must not change the
                    // outcome of the signature check.
                    Assert.Empty(boites.Textes);
                }
            }
            finally
            {
                File.Delete(Fic.user);
            }
        }

        [Fact]
        public void UnProgrammeModifieEstRefuse()
        {
            Environnement.Demarre();
            string copie = Path.Combine(Path.GetTempPath(), "lamdahad-copie-" + System.Guid.NewGuid().ToString("N")) + "/";
            // Builds a program folder in temp holding copies of these five files at the same
            // relative paths.
            foreach (string fichier in new[] { "sys/xmlInfo.xml", "bin/GHM4/Hosmed2.exe", "bin/GHM4/Quatevia.Pmsi.LamdaHad.SiseDpi.exe",
                                               "bin/GHM4/Quatevia.Pmsi.LamdaHad.SiseDpiManager.exe", "bin/GHM4/Quatevia.Pmsi.LamdaHad.Donnees.dll" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(copie + fichier));
                File.Copy(Environnement.Programme + fichier, copie + fichier);
            }
            // Appending text changes the bytes of one executable, so the copy no longer matches
            // the shipped program.
            File.AppendAllText(copie + "bin/GHM4/Hosmed2.exe", "modifié");
            // Pointing Demarrage at the copy and recomputing the derived paths makes the signature
            // read the copy.
            PathRegistry.Demarrage = copie;
            PathRegistry.RecalculeRepertoire();

            using (FermeBoites boites = new FermeBoites())
            {
                Moteur.ChaineSignatureApplication = VersionningAppli.CalculSignature();
                Assert.False(VersionAppli.VerificationSignature());
                // The refusal must show exactly one box, titled Attention.
                Assert.Equal(new[] { "Attention" }, boites.Textes);
            }
        }
    }
}
