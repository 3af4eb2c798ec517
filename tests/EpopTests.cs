/*
 * Covers the export basket. PrepareExport runs a full processing of the sample through
 * TraiterFinTests.Traite, so that Moteur.FichierExport exists, then sets the success flags that
 * the buttons check. Export.ExportBasket must write a zip holding only that file, and the export
 * button must leave an existing file untouched when its warning gets No. Sending must drop one zip
 * into the receiving folder under HOME. With no receiving folder, or after a failed processing,
 * each handler must show a box instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quatevia.Pmsi.LamdaHad.Metier;
using Quatevia.Pmsi.LamdaHad.Metier.Epop;
using Quatevia.Pmsi.LamdaHad.UI.WinForm;
using Xunit;

namespace QuateviaHad.Tests
{
    /// <summary>
    /// Exporter et Envoyer à l'QUATEVIA : le panier ePOP qui porte le fichier d'export d'un traitement du jeu d'essai
    /// </summary>
    public class EpopTests
    {
        /// <summary>
        /// HOME is set to the data folder and the receiving folder under it is removed, so each
        /// test decides for itself whether a receiving point exists; the two flags then stand for a
        /// processing that succeeded or failed.
        /// </summary>
        private static string PrepareExport(bool traitementReussi)
        {
            string donnees = Environnement.Demarre();
            Environment.SetEnvironmentVariable("HOME", donnees);
            if (Directory.Exists(donnees + "/LAMDA-HAD/ePOP-reception"))
                Directory.Delete(donnees + "/LAMDA-HAD/ePOP-reception", true);
            TraiterFinTests.Traite();
            Assert.True(File.Exists(Moteur.FichierExport));
            Moteur.BooleenTraitementOK = traitementReussi;
            Moteur.BooleenTraitementReussi = traitementReussi;
            return donnees;
        }

        private static void AssertPanierContientExport(string panier)
        {
            // The basket must hold exactly one entry, named like the export file with no folder
            // part.
            using (ZipArchive zip = ZipFile.OpenRead(panier))
                Assert.Equal(new[] { Path.GetFileName(Moteur.FichierExport) }, zip.Entries.Select(e => e.FullName).ToArray());
        }

        [Fact]
        public void ExporterEcritLePanierAuCheminQueConstruitLaFenetre()
        {
            string donnees = PrepareExport(true);
            string panier = donnees + "/cle/" + Moteur.ChaineRacineNomTraitement + "." + Moteur.SuffixeExportZip;

            Assert.True(Export.ExportBasket(panier, Moteur.FichierExport));

            AssertPanierContientExport(panier);
        }

        /// <summary>
        /// Walks the control tree depth first, yielding each control before its descendants, so
        /// that buttons and trees are found in dialogs at any nesting.
        /// </summary>
        private static IEnumerable<Control> Controles(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controles(c)));
        }

        [Fact]
        public void ExporterSurUnFichierExistantLeGardeSiLOnRepondNon()
        {
            string donnees = PrepareExport(true);
            string panier = donnees + "/" + Moteur.ChaineRacineNomTraitement + "." + Moteur.SuffixeExportZip;
            // The target file exists beforehand with known text, so the last assertion can tell
            // whether it was overwritten.
            File.WriteAllText(panier, "ancien");
            List<string> textes = new List<string>();

            // Le dossier choisi est le dossier personnel ($HOME, ici celui des données), puis on répond Non à l'avertissement
            using (frTraitement fenetre = new frTraitement())
            using (Timer minuterie = new Timer { Interval = 100 })
            {
                minuterie.Tick += delegate
                {
                    foreach (Form boite in Application.OpenForms.Cast<Form>().ToList())
                    {
                        textes.Add(boite.Text);
                        // A box holding a tree view is taken to be the folder chooser: the
                        // Personal node under the first root is selected and OK pressed. Any other
                        // box gets No, and a box with neither button is simply closed.
                        TreeView arbre = Controles(boite).OfType<TreeView>().FirstOrDefault();
                        if (arbre != null)
                            arbre.SelectedNode = arbre.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Personal");
                        Button bouton = Controles(boite).OfType<Button>().FirstOrDefault(b => b.Text == (arbre != null ? "OK" : "No"));
                        if (bouton != null)
                            bouton.PerformClick();
                        else
                            boite.Close();
                    }
                };
                minuterie.Start();
                // The handler blocks on its dialogs, whose own message loop keeps the timer
                // ticking so it can answer them.
                typeof(frTraitement).GetMethod("btnExporter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(fenetre, new object[] { null, EventArgs.Empty });
            }

            // Exactly two boxes are expected, in order: the folder chooser, then the overwrite
            // warning.
            Assert.Equal(new[] { "Browse For Folder", "QUATEVIA" }, textes);
            Assert.Equal("ancien", File.ReadAllText(panier));
        }

        [Fact]
        public void EnvoyerDeposeLePanierAuPointDeReception()
        {
            string donnees = PrepareExport(true);
            string reception = donnees + "/LAMDA-HAD/ePOP-reception";
            Directory.CreateDirectory(reception);

            using (frTraitement fenetre = new frTraitement())
            using (FermeBoites boites = new FermeBoites())
            {
                fenetre.LancerEpop();
                Assert.Empty(boites.Textes);
            }

            // Single fails unless exactly one file reached the receiving folder.
            AssertPanierContientExport(Directory.GetFiles(reception).Single());
        }

        [Fact]
        public void SansPointDeReceptionOuAvantTraiterRienNePart()
        {
            // PrepareExport deleted the receiving folder and nothing recreates it, so LancerEpop
            // finds no receiving point.
            PrepareExport(true);
            using (frTraitement fenetre = new frTraitement())
            using (FermeBoites boites = new FermeBoites())
            {
                fenetre.LancerEpop();
                Moteur.BooleenTraitementOK = false;
                Moteur.BooleenTraitementReussi = false;
                foreach (string gestionnaire in new[] { "btEnvoyer_Click", "btnExporter" })
                    typeof(frTraitement).GetMethod(gestionnaire, BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(fenetre, new object[] { null, EventArgs.Empty });
                // Three boxes are expected in order: one from LancerEpop, then one per handler
                // once both flags are false, btEnvoyer_Click first with an empty title.
                Assert.Equal(new[] { "QUATEVIA", "", "QUATEVIA" }, boites.Textes);
            }
        }
    }
}
