// Stand-in for the maker's shared system-information dialog (Quatevia.Pmsi.Fenetres.InfosSysteme).
using System;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Fenetres
{
    public class InfosSysteme : Form
    {
        public InfosSysteme()
        {
            Text = "Informations système";
            Width = 520;
            Height = 320;
            StartPosition = FormStartPosition.CenterParent;
            TextBox infos = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
            infos.Text = string.Join(Environment.NewLine, new[]
            {
                "Système : " + Environment.OSVersion,
                "Version du runtime : " + Environment.Version,
                "Machine : " + Environment.MachineName,
                "Utilisateur : " + Environment.UserName,
                "Dossier du programme : " + Application.StartupPath,
                "Dossier des données : " + Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
            });
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(infos);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
