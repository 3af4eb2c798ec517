/*
 * Checks the help menu: the about box shows a title and a clickable contact address, and the
 * user-guide button opens the shipped guide or, when the doc folder points nowhere, shows one
 * message box instead.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Quatevia.Pmsi.LamdaHad.Metier;
using Quatevia.Pmsi.LamdaHad.UI.WinForm;
using Xunit;

namespace QuateviaHad.Tests
{
    /// <summary>
    /// Menu ? : À propos (lu dans la configuration) et guide d'utilisation
    /// </summary>
    public class AProposTests
    {
        /// <summary>
        /// Reads a private instance field of a form by reflection, so the test can reach controls
        /// the form does not expose; a wrong name makes GetField return null and the call then
        /// throws.
        /// </summary>
        private static T Champ<T>(object formulaire, string nom)
        {
            return (T)formulaire.GetType().GetField(nom, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(formulaire);
        }

        [Fact]
        public void AProposAfficheLaDescriptionLaVersionEtLeContact()
        {
            using (Apropos apropos = new Apropos())
            {
                apropos.InitialiseAPropos();

                Assert.Equal("LAMDA-HAD, v2.1.9", Champ<Label>(apropos, "lblTitre").Text);
                LinkLabel mail = Champ<LinkLabel>(apropos, "lnklblMail");
                Assert.Equal("support@lamda-had.localhost", mail.Text);
                // The contact address is clickable through the last entry of Links, whose data
                // carries the mailto target.
                Assert.Equal("mailto:support@lamda-had.localhost", mail.Links[mail.Links.Count - 1].LinkData);
            }
        }

        [Fact]
        public void LeGuideEstCeluiLivreEtSonAbsenceEstSignalee()
        {
            Environnement.Demarre();
            using (frTraitement fenetre = new frTraitement())
            using (FermeBoites boites = new FermeBoites())
            {
                MethodInfo guide = typeof(frTraitement).GetMethod("btnGuideUtilisation_Click", BindingFlags.NonPublic | BindingFlags.Instance);
                guide.Invoke(fenetre, new object[] { null, EventArgs.Empty });
                Assert.True(File.Exists(Moteur.FicGuideUtilisation));
                // Emptied here so that the next assertion sees only the boxes opened by the second
                // click.
                boites.Textes.Clear();

                // A fresh GUID folder under temp cannot exist, so the guide file is missing and
                // the handler must report it in a box titled with the guide's name.
                PathRegistry.Doc = Path.GetTempPath() + Guid.NewGuid().ToString("N") + "/doc/";
                guide.Invoke(fenetre, new object[] { null, EventArgs.Empty });
                Assert.Equal(new[] { "Guide d'utilisation" }, boites.Textes);
            }
        }
    }
}
