/*
 * Drives the start of processing on the sample data. Settings are first written to the
 * configuration file the way the window would write them. Then come the input check, the recovery
 * of the e-PMSI archive signature, the choice of the PAPRICA save pair carrying that signature,
 * and the extraction of that pair and of the update save. ChoisitLExemple must run before the
 * engine calls, since Moteur reads period, year, folders and archive back through
 * InitialiserMoteur. The last test alters a copy of the archive to check that a changed
 * SIGNATURE.SGN yields no signature.
 */
using System.Collections.Generic;
using System.IO;
using Quatevia.Pmsi.Commun.Ini;
using Quatevia.Pmsi.LamdaHad.Metier;
using Quatevia.Pmsi.LamdaHad.Metier.Versionnalisation;
using Xunit;

namespace QuateviaHad.Tests
{
    /// <summary>
    /// Traiter, début : les réglages de la fenêtre, la signature de l'archive, la paire d'archives PAPRICA et la sauvegarde
    /// </summary>
    public class TraiterArchiveTests
    {
        /// <summary>
        /// Ce que la fenêtre enregistre quand l'utilisateur choisit période, année, dossier et archive, puis ce qu'elle lit au démarrage
        /// </summary>
        internal static void ChoisitLExemple(string dossierSauvegardes)
        {
            Environnement.Demarre();
            IniFile ini = new IniFile(Moteur.FichierConfigLamdaHad);
            ini.Ecrit("AppParams", "MoisEnCours", "3");
            ini.Ecrit("AppParams", "IntituleMoisEnCours", "Du janvier au 31 mars [3]");
            ini.Ecrit("AppParams", "AnneeEnCours", "2024");
            ini.Ecrit("AppParams", "DossierSauvegardePaprica", dossierSauvegardes);
            // The archive name carries the FINESS 310784566, which the expected save and update
            // file names below also start with.
            ini.Ecrit("DossierFichiers", "ArchiveEpmsi", Environnement.Exemple + "archive_epmsi/EPMSI_2024_310784566_AN_03_2024_03_10.txt");
            Moteur.CheminSauvegarde = Environnement.Exemple + "Sauvegarde/";
            // The save list is reset so that RecupSauvegarde starts from an empty list in every
            // test.
            Moteur.LesFicsSauvegarde = new List<string>();
            Assert.True(TraitementPaprica.RecupSauvegarde());
            Assert.True(Moteur.InitialiserMoteur());
        }

        [Fact]
        public void LaPaireQuiPorteLaSignatureEtLaSauvegardeSontDecompressees()
        {
            ChoisitLExemple(Environnement.Exemple + "sauvegardes_paprica/");

            // Period and year come back as the strings written to the configuration, "3" and
            // "2024".
            Assert.Equal("2024", Moteur.ChaineAnnee);
            Assert.Equal("3", Moteur.ChainePeriode);
            Assert.True(Moteur.VerifierSaisie());
            Assert.True(Moteur.GestionSignaturePaprica());
            Assert.True(TraitementPaprica.RecuperationMiseAjour());

            Assert.Equal("2G544A6L2G122P775H59183L4T5J0H44", Moteur.ChaineSignatureArchiveEpmsi);
            // The pair kept is the one whose name ends with this FINESS and timestamp; its archive
            // files and the update save files must then exist in the four SauvIn/SauvOut folders.
            Assert.EndsWith("310784566.sif.sof.20240310143000.", Moteur.ChaineNomFichierSauvegardeRecherche);
            Assert.True(File.Exists(PathRegistry.SauvInArchive + "APF1.carf1.fi"));
            Assert.True(File.Exists(PathRegistry.SauvOutArchive + "APF2.carf1.fo"));
            Assert.True(File.Exists(PathRegistry.SauvInMiseAjour + "310784566N001T002_RpssInterfaceTrie.tmp"));
            Assert.True(File.Exists(PathRegistry.SauvOutMiseAjour + "310784566N001T002.cor"));
        }

        [Fact]
        public void UnePaireDUneAutreSignatureNEstPasPrise()
        {
            string dossier = Environnement.Donnees + "/autre_paire/";
            Directory.CreateDirectory(dossier);
            // Only the files stamped 20240209161500 are copied, so the folder holds a pair whose
            // signature differs from the archive's, and GestionSignaturePaprica finds no match.
            foreach (string fichier in Directory.GetFiles(Environnement.Exemple + "sauvegardes_paprica", "*20240209161500*"))
                File.Copy(fichier, dossier + Path.GetFileName(fichier), true);
            ChoisitLExemple(dossier);

            using (FermeBoites boites = new FermeBoites())
            {
                Assert.False(Moteur.GestionSignaturePaprica());
                Assert.Equal(new[] { "Impossible de récupérer l'archive PEMSI" }, boites.Textes);
            }
        }

        [Fact]
        public void UnFinessDontLaCleEstFausseEstRefuse()
        {
            ChoisitLExemple(Environnement.Exemple + "sauvegardes_paprica/");
            // This differs from the sample FINESS only in its last digit; VerifierSaisie refuses
            // it with a single box.
            Moteur.ChaineNoFiness = "310784567";

            using (FermeBoites boites = new FermeBoites())
            {
                Assert.False(Moteur.VerifierSaisie());
                Assert.Equal(new[] { "Identifiant FINESS." }, boites.Textes);
            }
        }

        [Fact]
        public void UnFichierSignatureModifieEstRefuseParLeManifeste()
        {
            Environnement.Demarre();
            string archive = Environnement.Donnees + "/archive_modifiee.txt";
            File.Copy(Environnement.Exemple + "archive_epmsi/EPMSI_2024_310784566_AN_03_2024_03_10.txt", archive, true);
            // Update mode lets the SIGNATURE.SGN entry be deleted and recreated with other
            // content, while the rest of the archive stays as copied.
            using (System.IO.Compression.ZipArchive zip = System.IO.Compression.ZipFile.Open(archive, System.IO.Compression.ZipArchiveMode.Update))
            {
                System.IO.Compression.ZipArchiveEntry signature = zip.GetEntry("EPMSIInfo_Epmsi/SIGNATURE.SGN");
                signature.Delete();
                using (StreamWriter ecrivain = new StreamWriter(zip.CreateEntry("EPMSIInfo_Epmsi/SIGNATURE.SGN").Open()))
                    ecrivain.Write("314S5I533O4E3F7H1V236S562A0J0V0M\n#XEtZeV8xM1ZD\n");
            }

            // An empty string is the refusal: the altered signature file no longer agrees with the
            // archive's manifest.
            using (new FermeBoites())
                Assert.Equal("", FichierSignature.Recupere(archive));
        }
    }
}
