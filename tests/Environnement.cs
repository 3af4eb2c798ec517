using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatevia.Pmsi.LamdaHad.Metier;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace QuateviaHad.Tests
{
    /// <summary>
    /// Prépare le programme comme à son démarrage : dossier du programme (celui des tests, où la construction a
    /// déposé ses fichiers) et dossier de travail sous un dossier de données propre au test.
    /// </summary>
    public static class Environnement
    {
        /// <summary>
        /// The tests share static state (PathRegistry, Moteur, Fic), so the assembly attribute
        /// above runs them one at a time.
        /// </summary>
        public static readonly string Programme = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + "/";

        /// <summary>
        /// Le dossier de données, un seul par exécution : les chemins de Fic sont fixés au premier accès, comme dans le programme
        /// </summary>
        public static readonly string Donnees = Path.Combine(Path.GetTempPath(), "lamdahad-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The sample data sits three folders above the output folder.
        /// </summary>
        public static readonly string Exemple = Path.GetFullPath(Programme + "../../../data/sample") + "/";

        public static string Demarre()
        {
            string donnees = Donnees;
            Directory.CreateDirectory(donnees);
            PathRegistry.Demarrage = Programme;
            PathRegistry.Doc = Programme + "doc\\";
            PathRegistry.AppData = donnees + "/Quatevia_Limads";
            PathRegistry.RecalculeRepertoire();
            // A failed initialisation fails the test at once, instead of letting it run on wrong
            // folders.
            Xunit.Assert.True(Moteur.InitialiseRepTravailSvg());
            return donnees;
        }
    }

    /// <summary>
    /// Ferme les boîtes de message que le code ouvre pendant un test et en garde les textes
    /// </summary>
    public sealed class FermeBoites : IDisposable
    {
        /// <summary>
        /// A WinForms timer ticks only while a message loop runs. A modal box runs one, so the
        /// timer can close it.
        /// </summary>
        private readonly Timer minuterie = new Timer { Interval = 100 };
        public readonly List<string> Textes = new List<string>();

        public FermeBoites()
        {
            minuterie.Tick += delegate
            {
                // A copy is taken because Close changes OpenForms during the loop. Every open form
                // is recorded and closed, not only message boxes.
                foreach (Form boite in Application.OpenForms.Cast<Form>().ToList())
                {
                    Textes.Add(boite.Text);
                    boite.Close();
                }
            };
            minuterie.Start();
        }

        public void Dispose()
        {
            minuterie.Dispose();
        }
    }
}
