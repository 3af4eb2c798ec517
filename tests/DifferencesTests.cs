using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Quatevia.Pmsi.LamdaHad.Donnees;
using Quatevia.Pmsi.LamdaHad.Metier;
using Quatevia.Pmsi.LamdaHad.Metier.Differences;
using Xunit;

namespace QuateviaHad.Tests
{
    /// <summary>
    /// Traiter, recherche des différences sur le jeu d'essai (data/sample) : fichiers de comparaison de l'archive
    /// et de la mise à jour, puis leur import dans la base SQLite
    /// </summary>
    public class DifferencesTests
    {
        // Les tables des imports, de l'archive (A) et de la mise à jour (M) ; celles des médicaments portent les noms
        // de la table des chaînes
        private const string TraA = paramAImporter.NOM_TABLE_TRA_ARCHIVE_COMP_NAME, TraM = paramAImporter.NOM_TABLE_TRA_INTERFACE_COMP_NAME,
            RapssA = paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE, RapssM = paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE,
            AnoA = paramAImporter.NOM_TABLE_ANO_ARCHIVE_COMP, AnoM = paramAImporter.NOM_TABLE_ANO_INTERFACE_COMP;
        /// <summary>
        /// The list is compared in the order sqlite_master returns the tables, so its order
        /// matters.
        /// </summary>
        private static readonly string[] Tables = { "HadNumSejTra", TraM, TraA, "StaInterfaceComp", "StaArchiveComp",
            paramSQLite.Tables.NoRpssNoLigne, RapssM, RapssA, AnoM, AnoA, "LegInterfaceComp", "LegArchiveComp",
            Moteur.NomTableArchive, Moteur.NomTableFiltre };

        /// <summary>
        /// Traiter sur l'exemple (TraiterArchiveTests) jusqu'à la mise à jour, puis les étapes de RechercherDifferences
        /// jusqu'aux imports ; sans médicaments, le fichier MED de l'archive est retiré
        /// </summary>
        private static void RechercheDifferences(bool avecMedicaments)
        {
            TraiterArchiveTests.ChoisitLExemple(Environnement.Exemple + "sauvegardes_paprica/");
            // This is reset first, so the final assertion proves that the medicine import set it.
            Moteur.BooleenPresenceFichierMedicament = false;

            using (FermeBoites boites = new FermeBoites())
            {
                Assert.True(Moteur.VerifierSaisie());
                Assert.True(Moteur.GestionSignaturePaprica());
                Assert.True(TraitementPaprica.RecuperationMiseAjour());
                if (!avecMedicaments)
                    File.Delete(Moteur.FichierMedArchive);
                Assert.True(FichiersComparaison.Generer());
                Assert.True(MedicamentChecks.MedicamentArchiveChecks.VerifyMedicamentArchive());
                Assert.True(ImportFichiers.Importer());
                Assert.True(MedicineImport.MedicineFileImporter.TryImportMedicineFiles());
                // No step may open a message box, since any box would be an error or a warning.
                Assert.Empty(boites.Textes);
            }
            Assert.Equal(avecMedicaments, Moteur.BooleenPresenceFichierMedicament);
        }

        /// <summary>
        /// Les lignes que la requête lit dans la base, colonnes jointes par des ';'
        /// </summary>
        private static string[] Lignes(string requete)
        {
            List<string> lignes = new List<string>();
            using (SQLiteConnection connexion = new SQLiteConnection(paramSQLite.StringConnexion + paramSQLite.connectionSQLite))
            {
                connexion.Open();
                using (SQLiteCommand commande = new SQLiteCommand(requete, connexion))
                using (SQLiteDataReader lecteur = commande.ExecuteReader())
                    while (lecteur.Read())
                        lignes.Add(string.Join(";", Enumerable.Range(0, lecteur.FieldCount).Select(i => lecteur[i].ToString().Trim())));
            }
            return lignes.ToArray();
        }

        [Fact]
        public void LArchiveEtLaMiseAJourSontImporteesAvecLeursDifferences()
        {
            RechercheDifferences(true);
            // The medicine table names are read from the string table rather than written out
            // here.
            string medArchive = StringLookup.StringTable.GetString(1088), medMiseAJour = StringLookup.StringTable.GetString(1120);
            Assert.Equal(Tables.Concat(new[] { medArchive, medMiseAJour }), Lignes("SELECT name FROM sqlite_master WHERE type = 'table'"));

            // Archive : séjours 1 à 5 ; mise à jour : le 5 supprimé, le 6 nouveau
            string[] archive = { "00001", "00002", "00003", "00004", "00005" }, miseAJour = { "00001", "00002", "00003", "00004", "00006" };
            foreach (string[] paire in new[] { new[] { TraA, TraM, "NumSejTra" }, new[] { "StaArchiveComp", "StaInterfaceComp", "NumSejTra" },
                                               new[] { RapssA, RapssM, "NumSej" }, new[] { AnoA, AnoM, "NumLeg" } })
            {
                Assert.Equal(archive, Lignes("SELECT " + paire[2] + " FROM " + paire[0]));
                Assert.Equal(miseAJour, Lignes("SELECT " + paire[2] + " FROM " + paire[1]));
            }
            Assert.Equal("HAD24000158;00005", Lignes("SELECT NumSej, NumSejTra FROM " + TraA)[4]);
            Assert.Equal("HAD24000163;00006", Lignes("SELECT NumSej, NumSejTra FROM " + TraM)[4]);
            Assert.Equal("HAD24000158;D8B2A4FED64ED854CC4D", Lignes("SELECT * FROM " + Moteur.NomTableArchive)[4]);
            Assert.Equal("HAD24000163;F05BCF648636F2A56404", Lignes("SELECT * FROM " + Moteur.NomTableFiltre)[4]);
            Assert.Equal(new[] { "HAD24000101;1", "HAD24000117;2", "HAD24000123;3", "HAD24000142;4", "HAD24000163;5" },
                         Lignes("SELECT * FROM " + paramSQLite.Tables.NoRpssNoLigne));

            // Le RAPSS prend le GHT et les journées de son STA ; le séjour 2 change de GHT et de montant
            string rapss = "SELECT NumSej, NumSejTra, ASIp1, DDSej, DFSej FROM ";
            // Archive RAPSS columns NumSej, NumSejTra, ASIp1 must equal STA columns NumSejTra,
            // ETABp1, MedpmsiSej, row by row.
            Assert.Equal(Lignes("SELECT NumSejTra, ETABp1, MedpmsiSej, DDSej, DFSej FROM StaArchiveComp"), Lignes(rapss + RapssA));
            Assert.Equal("00002;0001;2024;00011;00000031000000071920", Lignes(rapss + RapssA)[1]);
            Assert.Equal("00002;0001;2024;00013;00000031000000080415", Lignes(rapss + RapssM)[1]);

            // L'ANO inchangé garde son empreinte ; la LEG du séjour 2 disparaît, celle du séjour 6 arrive
            Assert.Equal(Lignes("SELECT * FROM " + AnoA + " WHERE NumLeg < '00005'"), Lignes("SELECT * FROM " + AnoM + " WHERE NumLeg < '00005'"));
            Assert.Equal(new[] { "00002;0001;2024" }, Lignes("SELECT * FROM LegArchiveComp"));
            Assert.Equal(new[] { "00006;0001;2024" }, Lignes("SELECT * FROM LegInterfaceComp"));

            // Médicaments : UCD et quantité ; le séjour 2 passe de 2 à 3 doses
            string med = "SELECT NumSej, ETABp1, MedpmsiSej, substr(DDSej, 2, 13), substr(DDSej, 23, 10) FROM ";
            Assert.Equal(new[] { "00001;0001;2024;3400891000018;0000000002", "00002;0001;2024;3400892000024;0000000002",
                                 "00005;0001;2024;3400893000030;0000000001" }, Lignes(med + medArchive));
            Assert.Equal(new[] { "00001;0001;2024;3400891000018;0000000002", "00002;0001;2024;3400892000024;0000000003",
                                 "00006;0001;2024;3400894000046;0000000004" }, Lignes(med + medMiseAJour));
        }

        [Fact]
        public void SansFichierMedicamentsDansLArchiveLesMedicamentsNeSontPasImportes()
        {
            RechercheDifferences(false);
            // Without a MED file, the two medicine tables are never created.
            Assert.Equal(Tables, Lignes("SELECT name FROM sqlite_master WHERE type = 'table'"));
        }
    }
}
