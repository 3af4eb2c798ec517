/*
 * Runs the external program found in the Paprica folder of a throwaway program folder.
 * RecupSauvegarde must then find the one new backup and fill the backup fields of Moteur, and
 * RecuperationMiseAjour must unpack the files handed over and returned. Two more tests check that
 * RecupArchive picks the two input zips from the program folder, and that without the executable
 * the launch shows one error box and no backup is found. The Moteur paths are static, so
 * PrepareProgramme resets them before each launch.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Quatevia.Pmsi.LamdaHad.Metier;
using Quatevia.Pmsi.LamdaHad.Metier.Archive;
using Xunit;

namespace QuateviaHad.Tests
{
    /// <summary>
    /// Lancer PAPRICA : le programme PAPRICA (paprica.exe, construit dans Paprica\ à côté du programme) laisse une
    /// nouvelle sauvegarde que le programme retrouve
    /// </summary>
    public class LancerPapricaTests
    {
        // Le FINESS du paprica.exe.config livré
        private const string Finess = "310784566";

        /// <summary>
        /// Suffixes of the files handed to the program; after unpacking, the test expects each one
        /// in the SauvIN folder with its content unchanged.
        /// </summary>
        private static readonly string[] SuffixesEntree = { "_RpssInterfaceTrie.tmp", "_ANOHOSPINTER.cor", "_HospPmsiInter.tmp" };
        /// <summary>
        /// Suffixes of the files the program returns, expected in the SauvOUT folder after
        /// unpacking.
        /// </summary>
        private static readonly string[] SuffixesSortie = { ".cor", "_Leg.cor", "_STACostea.cor", "_TRA.cor", "_AnoInter.cor", "_EHPAINTER.cor", "_MEDANOINTER.cor" };

        /// <summary>
        /// Un dossier du programme neuf, réglé comme frTraitement le règle : Paprica\ (avec ou sans paprica.exe) et
        /// Sauvegarde\ vide
        /// </summary>
        private static string PrepareProgramme(string donnees, bool avecPaprica)
        {
            // A GUID-named folder keeps each test's backups apart, since all tests of one run
            // share the data folder.
            string programme = donnees + "/programme-" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(programme + "/Paprica");
            Directory.CreateDirectory(programme + "/Sauvegarde");
            if (avecPaprica)
                foreach (string fichier in Directory.GetFiles(Environnement.Programme + "Paprica"))
                    File.Copy(fichier, programme + "/Paprica/" + Path.GetFileName(fichier));

            // Backslash-ended paths, as frTraitement sets them, appended to a prefix built with
            // forward slashes.
            Moteur.CheminPaprica = programme + @"\Paprica\";
            Moteur.CheminSauvegarde = programme + @"\Sauvegarde\";
            // A new empty list, so that files listed by an earlier test cannot inflate the count
            // checked below.
            Moteur.LesFicsSauvegarde = new List<string>();
            return programme;
        }

        [Fact]
        public void PapricaLaisseUneNouvelleSauvegardeQueLeProgrammeRetrouve()
        {
            string donnees = Environnement.Demarre();
            // Les fichiers PMSI que PAPRICA prend dans son dossier %HOME%/LAMDA-HAD/pmsi
            Environment.SetEnvironmentVariable("HOME", donnees);
            string pmsi = donnees + "/LAMDA-HAD/pmsi/";
            Directory.CreateDirectory(pmsi);
            // Every file is named FINESS + N001T002 + suffix and holds one known line, so its
            // content can be matched after the round trip.
            foreach (string suffixe in SuffixesEntree.Concat(SuffixesSortie))
                File.WriteAllText(pmsi + Finess + "N001T002" + suffixe, "contenu de " + suffixe + "\r\n");
            string programme = PrepareProgramme(donnees, true);

            // One second is taken off because the backup name keeps time only to the second: a run
            // started at 14:30:00.700 can be stamped 14:30:00, which lies before avant without the
            // margin.
            DateTime avant = DateTime.Now.AddSeconds(-1);
            using (FermeBoites boites = new FermeBoites())
            {
                Assert.True(TraitementPaprica.LancerPaprica());
                Assert.True(TraitementPaprica.RecupSauvegarde());
                Assert.Empty(boites.Textes);
            }
            DateTime apres = DateTime.Now;

            // La sauvegarde nouvelle : son FINESS et sa date
            string bdd = Assert.Single(Directory.GetFiles(programme + "/Sauvegarde", "*.sau.*.*.bdd"));
            // In names matching *.sau.*.*.bdd, the fourth dot-separated field is the timestamp, in
            // yyyyMMddHHmmss form.
            DateTime date = DateTime.ParseExact(Path.GetFileName(bdd).Split('.')[3], "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            Assert.InRange(date, avant, apres);
            Assert.True(Moteur.BoolSauvegarde);
            Assert.Equal(Finess, Moteur.ChaineNoFiness);
            // The summary text comes from that same timestamp, as day/month/year followed by
            // hours:minutes.
            Assert.Equal("Versions importées le " + date.ToString("dd'/'MM'/'yyyy") + " à " + date.ToString("HH':'mm"),
                         Moteur.ChaineFicsSauvegarde);
            // RecupSauvegarde must list exactly two files for the new backup.
            Assert.Equal(2, Moteur.LesFicsSauvegarde.Count);

            // Traiter la dézippe : les fichiers remis à PAPRICA dans SauvIN, ceux qu'il rend dans SauvOUT
            Moteur.ChaineNomFichierSauvegardeRecherche = donnees + "/" + Finess + ".sif.sof.";
            using (new FermeBoites())
                Assert.True(TraitementPaprica.RecuperationMiseAjour());
            foreach (string suffixe in SuffixesEntree)
                Assert.Equal("contenu de " + suffixe + "\r\n", File.ReadAllText(PathRegistry.SauvInMiseAjour + Finess + "N001T002" + suffixe));
            foreach (string suffixe in SuffixesSortie)
                Assert.Equal("contenu de " + suffixe + "\r\n", File.ReadAllText(PathRegistry.SauvOutMiseAjour + Finess + "N001T002" + suffixe));
        }

        [Fact]
        public void LesEntreesDePapricaSontChercheesDansLeDossierDuProgramme()
        {
            string programme = Environnement.Demarre() + "/entrees-" + Guid.NewGuid().ToString("N") + "/";
            Directory.CreateDirectory(programme);
            // Two empty zips with the same stamp that differ only by APF1 and APF2; the first must
            // come back as the input and the second as the output.
            foreach (string nom in new[] { "paprica_APF1_000000000.20240310143000.zip", "paprica_APF2_000000000.20240310143000.zip" })
                File.WriteAllText(programme + nom, "");
            // Demarrage is pointed at the folder holding the two zips.
            PathRegistry.Demarrage = programme;

            FileInfo entree, sortie;
            using (FermeBoites boites = new FermeBoites())
            {
                Assert.True(RecupArchive.RecuperationEntreePAPRICA(out entree, out sortie));
                Assert.Empty(boites.Textes);
            }
            Assert.Equal("paprica_APF1_000000000.20240310143000.zip", entree.Name);
            Assert.Equal("paprica_APF2_000000000.20240310143000.zip", sortie.Name);
        }

        [Fact]
        public void SansLeProgrammePapricaLeCalculEchoue()
        {
            string donnees = Environnement.Demarre();
            // The Paprica folder is left empty, so the launch has no program to run.
            PrepareProgramme(donnees, false);

            using (FermeBoites boites = new FermeBoites())
            {
                Assert.False(TraitementPaprica.LancerPaprica());
                // The failure must show exactly one box, titled Erreur.
                Assert.Equal(new[] { "Erreur" }, boites.Textes);
            }
            // The Sauvegarde folder stays empty, so no backup is found and BoolSauvegarde stays
            // false.
            Assert.False(TraitementPaprica.RecupSauvegarde());
            Assert.False(Moteur.BoolSauvegarde);
        }
    }
}
