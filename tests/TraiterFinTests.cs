using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using Quatevia.Pmsi.LamdaHad.Metier;
using Quatevia.Pmsi.LamdaHad.Metier.Epop;
using Quatevia.Pmsi.LamdaHad.Metier.Rapport;
using Xunit;

namespace QuateviaHad.Tests
{
    /// <summary>
    /// Traiter jusqu'au bout sur le jeu d'essai : tables de comparaison, réindexation, règle des 5 %, rapports,
    /// sauvegarde et export ; le séjour 2 est modifié, le 5 supprimé, le 6 nouveau (2 RPSS sur 5 : plus de 5 %)
    /// </summary>
    public class TraiterFinTests
    {
        /// <summary>
        /// When this file exists, the FINESS it lists is exempt from the 5 % rule. Tests that need
        /// the rule delete it first.
        /// </summary>
        private static string Listefix { get { return Environnement.Programme + "Ressources/listefix"; } }

        /// <summary>
        /// Ce que fait le bouton Traiter : barre de progression de la fenêtre, saisie vérifiée puis Lancer ; rend les titres des boîtes ouvertes
        /// </summary>
        internal static string[] Traite(string sauvegarde = null)
        {
            TraiterArchiveTests.ChoisitLExemple(Environnement.Exemple + "sauvegardes_paprica/");
            if (sauvegarde != null)
            {
                Moteur.CheminSauvegarde = sauvegarde;
                Moteur.LesFicsSauvegarde = new List<string>();
                Assert.True(TraitementPaprica.RecupSauvegarde());
            }
            // There is no form here, so the bar and label are created before Suivi.Init.
            Suivi.ProgressBarMainForm = new System.Windows.Forms.ProgressBar();
            Suivi.MsgLabel = new System.Windows.Forms.Label();
            Suivi.Init();
            using (FermeBoites boites = new FermeBoites())
            {
                Assert.True(Moteur.VerifierSaisie());
                Assert.True(Moteur.Lancer());
                // These are the titles of the boxes opened during VerifierSaisie and Lancer, in
                // order.
                return boites.Textes.ToArray();
            }
        }

        private static string[] Lignes(string fichier)
        {
            // Skips the header and keeps each line up to its second ';'. For example,
            // "HAD24000163;00006;x" gives "HAD24000163;00006". A line with fewer than two ';'
            // makes Substring throw.
            return File.ReadAllLines(fichier).Skip(1).Select(l => l.Substring(0, l.IndexOf(';', l.IndexOf(';') + 1))).ToArray();
        }

        /// <summary>
        /// Écrit dans la sauvegarde les fichiers de la paire d'archive renommés comme ceux de la mise à jour ; les autres ne sont pas repris
        /// </summary>
        private static void Renomme(string paire, string sauvegarde, Func<string, string> nom)
        {
            using (ZipArchive source = ZipFile.OpenRead(paire))
            using (ZipArchive cible = ZipFile.Open(sauvegarde, ZipArchiveMode.Create))
                foreach (ZipArchiveEntry entree in source.Entries.Where(e => nom(e.FullName) != e.FullName))
                    using (Stream lecture = entree.Open(), ecriture = cible.CreateEntry(nom(entree.FullName)).Open())
                        lecture.CopyTo(ecriture);
        }

        [Fact]
        public void AuDelaDe5PourCentLeTraitementSArreteApresRapportsSauvegardeEtExport()
        {
            File.Delete(Listefix);
            // 2 changed RPSS out of 5 is 40 %, above 5 %, so one "Traitement" box opens and the
            // differences are not marked as OK.
            Assert.Equal(new[] { "Traitement" }, Traite());
            Assert.False(Moteur.BooleenRechercheDifferencesOK);

            Assert.Equal(new[] { "HAD24000163;00006" }, Lignes(Rapports.FicRapportRpssNouveaux));
            Assert.Equal(new[] { "HAD24000117;00002" }, Lignes(Rapports.FicRapportRpssModifies));
            Assert.Equal(new[] { "HAD24000158;00005" }, Lignes(Rapports.FicRapportRpssSupprimes));
            Assert.StartsWith("00006;15032024;3400894000046", File.ReadAllLines(Rapports.FicRapportMedNouveaux)[1]);
            Assert.StartsWith("00002;15032024;3400892000024", File.ReadAllLines(Rapports.FicRapportMedModifies)[1]);
            Assert.StartsWith("00005;15032024;3400893000030", File.ReadAllLines(Rapports.FicRapportMedSupprimes)[1]);
            string synthese = File.ReadAllText(Rapports.FicRapportFinal);
            Assert.Contains("Nombre de RPSS nouveaux : 1", synthese);
            Assert.Contains("Nombre d'anciens RPSS modifiés : 1", synthese);
            Assert.Contains("Nombre de RPSS supprimés : 1", synthese);
            // les rapports ferment leurs connexions à la base (celles que d'autres n'ont pas fermées sont d'abord finalisées)
            GC.Collect();
            GC.WaitForPendingFinalizers();
            long ouvertures = SQLiteConnection.OpenCount, fermetures = SQLiteConnection.CloseCount;
            Assert.True(GenerationRapport.GenererRapportFinal());
            // Equal deltas mean every connection GenererRapportFinal opens is also closed.
            Assert.Equal(SQLiteConnection.OpenCount - ouvertures, SQLiteConnection.CloseCount - fermetures);

            // fichiers « avant » : la seconde passe de l'index garde mois et année ; la première passe du MED ne garde que
            // les séjours de la mise à jour (le 5, supprimé, n'y est que renuméroté)
            Assert.Equal("0000000006B00000000000000000001B0000000001B0001B000B2024", File.ReadAllLines(Moteur.FichierRapssIndexBefore)[6]);
            // Characters 17 to 21 hold the five-digit stay number. Stay 5 does not appear because
            // it is only renumbered.
            Assert.Equal(new[] { "00001", "00002", "00006", "00007", "00011" }, File.ReadAllLines(Moteur.FichierMedBefore).Select(l => l.Substring(17, 5)));
            // deux RAPSS de suite d'un même patient (deux séquences) y gardent un seul numéro
            using (SQLiteConnection connexion = new SQLiteConnection(Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.StringConnexion + Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.connectionSQLite))
            {
                connexion.Open();
                // Row 2 is given the same value as its neighbour, so the next two index lines must
                // share one number.
                new SQLiteCommand("UPDATE rapss SET nofiness = '00001' WHERE compteur = 2", connexion).ExecuteNonQuery();
            }
            // Looked up by name and invoked through reflection because the method is not public. A
            // rename breaks this only at run time.
            Type.GetType("InterfaceMigration.FileReindexer, QuateviaHad").GetMethod("WriteRapssIndexBefore", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Assert.Equal(new[] { "0000000006", "0000000006", "0000000007" }, File.ReadAllLines(Moteur.FichierRapssIndexBefore).Skip(6).Take(3).Select(l => l.Substring(0, 10)));

            Assert.Contains(Directory.GetFiles(PathRegistry.Sauvegarde), f => f.EndsWith("_Structure.zip"));
            Assert.Contains(Directory.GetFiles(PathRegistry.Sauvegarde), f => f.EndsWith("_ToolsEtPop.zip"));
            string export = Directory.GetFiles(PathRegistry.Export, Moteur.ChaineRacineNomTraitement + "*_HAD_INTER.CSV").Single();
            using (ZipArchive zip = ZipFile.OpenRead(export))
                Assert.Equal(new[] { "archive.txt", Moteur.ChaineRacineNomTraitement + "_SignatureDATIM.dto" }, zip.Entries.Select(e => e.FullName));
        }

        [Fact]
        public void SansSignatureDatimLExportNEstPasGenere()
        {
            Traite();
            // Without arbre_ghm.bin the DATIM signature cannot be made, so Creer fails with a
            // single "Message" box.
            File.Delete(PathRegistry.Tables + "arbre_ghm.bin");

            using (FermeBoites boites = new FermeBoites())
            {
                Assert.False(new Export().Creer());
                Assert.Equal(new[] { "Message" }, boites.Textes);
            }
        }

        [Fact]
        public void UnFinessDeLaListefixEstExempteDes5PourCent()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Listefix));
            File.Copy(Environnement.Exemple + "Ressources/listefix", Listefix, true);
            try
            {
                Assert.Empty(Traite());
                Assert.True(Moteur.BooleenRechercheDifferencesOK);
            }
            finally
            {
                // Removed even on failure so the other tests keep the 5 % rule.
                File.Delete(Listefix);
            }
        }

        [Fact]
        public void UneMiseAJourIdentiqueALArchiveNeDonneAucuneDifference()
        {
            string dossier = Environnement.Donnees + "/sauvegarde_inchangee/";
            string paire = Environnement.Exemple + "sauvegardes_paprica/310784566.sif.sof.20240310143000.";
            Directory.CreateDirectory(dossier);
            // The pair's entries are renamed to the update's file names. Stamped 20240315103000,
            // this save is later than the 20240310143000 pair it copies.
            Renomme(paire + "IN.zip", dossier + "310784566.sau.had.20240315103000.udm.in",
                n => n.Replace("_HospPmsiInter.hpm", "_HospPmsiInter.tmp").Replace("_RPSSINTER.rea", "_RpssInterfaceTrie.tmp"));
            Renomme(paire + "OUT.zip", dossier + "310784566.sau.had.20240315103000.bdd", n => n.Replace(".reb", ".cor"));
            File.Delete(Listefix);

            // A save with the same content as the archive opens no box and is marked OK.
            Assert.Empty(Traite(dossier));
            Assert.True(Moteur.BooleenRechercheDifferencesOK);
            // un rapport de détail sans ligne n'est pas écrit : le dossier log est vidé au début du traitement
            Assert.False(File.Exists(Rapports.FicRapportRpssNouveaux));
            Assert.False(File.Exists(Rapports.FicRapportRpssModifies));
            Assert.False(File.Exists(Rapports.FicRapportRpssSupprimes));
            string[] synthese = File.ReadAllLines(Rapports.FicRapportFinal);
            Assert.Contains("Nombre de RPSS nouveaux : 0", synthese);
            Assert.Contains("Nombre d'anciens RPSS modifiés : 0", synthese);
            Assert.Contains("Nombre de RPSS supprimés : 0", synthese);
        }
    }
}
