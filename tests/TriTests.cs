/*
 * Checks ExportValidator.SortStaFile on small STA files. Trie writes the unsorted input under the
 * workspace folder and sets Moteur.FichierStaAfter as the path where the sort writes its output.
 * One test checks the key order, and the other checks that a line that is too short stops the sort
 * with one box.
 */
using System.IO;
using System.Text;
using FileExport;
using Quatevia.Pmsi.LamdaHad.Metier;
using Xunit;

namespace QuateviaHad.Tests
{
    /// <summary>
    /// Le tri par Trific du fichier STA anonymisé (ExportValidator.SortStaFile) : ordre des clés et rejets
    /// </summary>
    public class TriTests
    {
        private static string Trie(params string[] lignes)
        {
            Environnement.Demarre();
            Directory.CreateDirectory(PathRegistry.WorkspaceFolder);
            // The input is written with Encoding.Default, the same encoding used to read the
            // sorted result back.
            File.WriteAllLines(PathRegistry.WorkspaceFolder + "StaAprèsNonTrié.txt", lignes, Encoding.Default);
            Moteur.FichierStaAfter = PathRegistry.WorkspaceFolder + "StaAprèsTrié.txt";
            return Moteur.FichierStaAfter;
        }

        [Fact]
        public void LesLignesSontTrieesSurLeNumeroAnonymePuisLaSousSequenceEtLAnnee()
        {
            // The two lines sharing number 00001 and sub-sequence 0001 differ only in year, so
            // 2024 comes before 2025; the 00002 line comes last despite its lower sub-sequence.
            string trie = Trie("310784566000020002202400013", "310784566000010003202400011", "310784566000010001202500012", "310784566000010001202400010");

            Assert.True(ExportValidator.SortStaFile());

            Assert.Equal(new[] { "310784566000010001202400010", "310784566000010001202500012", "310784566000010003202400011", "310784566000020002202400013" },
                         File.ReadAllLines(trie, Encoding.Default));
        }

        [Fact]
        public void UneLigneTropCourteEstRejeteeEtArreteLeTraitement()
        {
            Trie("310784566000020002202400013", "3107845660000");

            using (FermeBoites boites = new FermeBoites())
            {
                Assert.False(ExportValidator.SortStaFile());
                Assert.Equal(new[] { "Anonymisation du fichier STA : erreurs relevées pendant le tri" }, boites.Textes);
            }
        }
    }
}
