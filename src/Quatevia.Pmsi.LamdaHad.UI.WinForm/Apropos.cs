/*
 * About dialog for the WinForms application. The designer code lays out fixed notices; on load,
 * the window and a picture box take their icon from the owning form. The public InitialiseAPropos
 * builds the title from app settings, then RecupInfosWebConfig gives each link label its target.
 * The click handlers read only the LinkData set there. Configuration errors are shown in message
 * boxes rather than passed to the caller.
 */
namespace Quatevia.Pmsi.LamdaHad.UI.WinForm
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Description résumée de Apropos.
	/// </summary>
	public class Apropos : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblAvertissement;
		private System.Windows.Forms.Label lblTitre;
		private System.Windows.Forms.PictureBox pbicone;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.LinkLabel lnklblSiteQuatevia;
		private System.Windows.Forms.LinkLabel lnklblMail;
		private System.Windows.Forms.LinkLabel lnklblCim;
		private System.Windows.Forms.GroupBox grpPasAcces;
		private System.Windows.Forms.Label lblPasAcces;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblMessSilence;
		private System.Windows.Forms.PictureBox pbIconeAplliHoriz;

		public Apropos()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Apropos));
			this.btnOK = new System.Windows.Forms.Button();
			this.lblAvertissement = new System.Windows.Forms.Label();
			this.lblTitre = new System.Windows.Forms.Label();
			this.pbicone = new System.Windows.Forms.PictureBox();
			this.lnklblSiteQuatevia = new System.Windows.Forms.LinkLabel();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lnklblMail = new System.Windows.Forms.LinkLabel();
			this.lnklblCim = new System.Windows.Forms.LinkLabel();
			this.grpPasAcces = new System.Windows.Forms.GroupBox();
			this.lblPasAcces = new System.Windows.Forms.Label();
			this.pbIconeAplliHoriz = new System.Windows.Forms.PictureBox();
			this.lblMessSilence = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pbicone)).BeginInit();
			this.grpPasAcces.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbIconeAplliHoriz)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(407, 337);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(73, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "Fermer";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblAvertissement
			// 
			this.lblAvertissement.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblAvertissement.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblAvertissement.Location = new System.Drawing.Point(16, 104);
			this.lblAvertissement.Name = "lblAvertissement";
			this.lblAvertissement.Size = new System.Drawing.Size(208, 64);
			this.lblAvertissement.TabIndex = 3;
			this.lblAvertissement.Text = "Il est interdit de reproduire, de copier ou de bénéficier en tout ou partie des " +
				"codes sources et des documents officiels du programme pour sa mise à jour par un" +
				"e tierce personne.";
			this.lblAvertissement.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTitre
			// 
			this.lblTitre.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitre.ForeColor = System.Drawing.Color.Navy;
			this.lblTitre.Location = new System.Drawing.Point(224, 24);
			this.lblTitre.Name = "lblTitre";
			this.lblTitre.Size = new System.Drawing.Size(248, 32);
			this.lblTitre.TabIndex = 4;
			this.lblTitre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pbicone
			// 
			this.pbicone.BackColor = System.Drawing.Color.Transparent;
			this.pbicone.Image = ((System.Drawing.Image)(resources.GetObject("pbicone.Image")));
			this.pbicone.Location = new System.Drawing.Point(8, 8);
			this.pbicone.Name = "pbicone";
			this.pbicone.Size = new System.Drawing.Size(85, 59);
			this.pbicone.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbicone.TabIndex = 5;
			this.pbicone.TabStop = false;
			// 
			// lnklblSiteQuatevia
			// 
			this.lnklblSiteQuatevia.ActiveLinkColor = System.Drawing.Color.IndianRed;
			this.lnklblSiteQuatevia.BackColor = System.Drawing.Color.Transparent;
			this.lnklblSiteQuatevia.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnklblSiteQuatevia.Location = new System.Drawing.Point(7, 344);
			this.lnklblSiteQuatevia.Name = "lnklblSiteQuatevia";
			this.lnklblSiteQuatevia.Size = new System.Drawing.Size(278, 16);
			this.lnklblSiteQuatevia.TabIndex = 7;
			this.lnklblSiteQuatevia.TabStop = true;
			this.lnklblSiteQuatevia.Text = "http://www.quatevia.sante.fr";
			this.lnklblSiteQuatevia.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblSiteQuatevia_LinkClicked);
			// 
			// lblVersion
			// 
			this.lblVersion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblVersion.Location = new System.Drawing.Point(15, 256);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(206, 32);
			this.lblVersion.TabIndex = 9;
			this.lblVersion.Text = "Mise à jour des outils d\'aide à la facturation des séjours de médecine, chirurgie" +
				" et obstétrque";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lnklblMail
			// 
			this.lnklblMail.ActiveLinkColor = System.Drawing.Color.IndianRed;
			this.lnklblMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnklblMail.Location = new System.Drawing.Point(15, 288);
			this.lnklblMail.Name = "lnklblMail";
			this.lnklblMail.Size = new System.Drawing.Size(206, 23);
			this.lnklblMail.TabIndex = 10;
			this.lnklblMail.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lnklblMail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblMail_LinkClicked);
			// 
			// lnklblCim
			// 
			this.lnklblCim.ActiveLinkColor = System.Drawing.Color.IndianRed;
			this.lnklblCim.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnklblCim.Location = new System.Drawing.Point(8, 80);
			this.lnklblCim.Name = "lnklblCim";
			this.lnklblCim.Size = new System.Drawing.Size(216, 23);
			this.lnklblCim.TabIndex = 12;
			this.lnklblCim.TabStop = true;
			this.lnklblCim.Text = "Classification Internationale des Maladies";
			this.lnklblCim.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnklblCim_LinkClicked);
			// 
			// grpPasAcces
			// 
			this.grpPasAcces.Controls.Add(this.lblPasAcces);
			this.grpPasAcces.Controls.Add(this.lnklblCim);
			this.grpPasAcces.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpPasAcces.Location = new System.Drawing.Point(240, 104);
			this.grpPasAcces.Name = "grpPasAcces";
			this.grpPasAcces.Size = new System.Drawing.Size(240, 112);
			this.grpPasAcces.TabIndex = 13;
			this.grpPasAcces.TabStop = false;
			this.grpPasAcces.Text = "Organismes Internationaux";
			// 
			// lblPasAcces
			// 
			this.lblPasAcces.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPasAcces.Location = new System.Drawing.Point(8, 16);
			this.lblPasAcces.Name = "lblPasAcces";
			this.lblPasAcces.Size = new System.Drawing.Size(224, 56);
			this.lblPasAcces.TabIndex = 13;
			this.lblPasAcces.Text = "Il est convenu que les libellés figurant dans la Classification Internationale de" +
				"s Maladies, 10e révision, ne peuvent être modifiés.";
			// 
			// pbIconeAplliHoriz
			// 
			this.pbIconeAplliHoriz.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pbIconeAplliHoriz.Location = new System.Drawing.Point(120, 8);
			this.pbIconeAplliHoriz.Name = "pbIconeAplliHoriz";
			this.pbIconeAplliHoriz.Size = new System.Drawing.Size(72, 64);
			this.pbIconeAplliHoriz.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbIconeAplliHoriz.TabIndex = 6;
			this.pbIconeAplliHoriz.TabStop = false;
			// 
			// lblMessSilence
			// 
			this.lblMessSilence.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblMessSilence.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMessSilence.Location = new System.Drawing.Point(16, 184);
			this.lblMessSilence.Name = "lblMessSilence";
			this.lblMessSilence.Size = new System.Drawing.Size(208, 64);
			this.lblMessSilence.TabIndex = 14;
			this.lblMessSilence.Text = "Les messages au Silence concernent les mise à jour du programme pour prise en com" +
				"pte les répertoires ou classifications.";
			this.lblMessSilence.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Apropos
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.ClientSize = new System.Drawing.Size(504, 379);
			this.Controls.Add(this.lblMessSilence);
			this.Controls.Add(this.grpPasAcces);
			this.Controls.Add(this.lnklblMail);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lnklblSiteQuatevia);
			this.Controls.Add(this.pbIconeAplliHoriz);
			this.Controls.Add(this.pbicone);
			this.Controls.Add(this.lblTitre);
			this.Controls.Add(this.lblAvertissement);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Apropos";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "A propos...";
			this.Load += new System.EventHandler(this.Apropos_Load);
			((System.ComponentModel.ISupportInitialize)(this.pbicone)).EndInit();
			this.grpPasAcces.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbIconeAplliHoriz)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        private void Apropos_Load(object sender, EventArgs e)
        {
            // Relies on the form being shown with an owner, since Owner is read without a null
            // check; the same owner icon feeds both the window and the picture box.
            this.Icon = this.Owner.Icon;
            this.pbIconeAplliHoriz.Image = this.Owner.Icon.ToBitmap();
        }

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        private void RecupInfosWebConfig()
        {
            string strEMail = "";
            string strCim = "";
            string strSite = "";
                
            try
            {
                // AppSettings returns null for a missing key, so a missing entry leaves an empty
                // or null link target rather than raising an error here.
                strEMail = System.Configuration.ConfigurationSettings.AppSettings["ValeurMail"];
                strCim = System.Configuration.ConfigurationSettings.AppSettings["ValeurCim"];
                strSite = System.Configuration.ConfigurationSettings.AppSettings["ValeurSite"];
            
                 // Adding one link from 0 to Text.Length makes the whole label text a single link
                 // carrying the configured value as LinkData.
                 this.lnklblSiteQuatevia.Links.Add(0, this.lnklblSiteQuatevia.Text.Length, strSite);
                 // The mail text is replaced before the link is added, so the link length matches
                 // the address; the "mailto:" prefix lets the shell open a mail client.
                 this.lnklblMail.Text = strEMail;
                this.lnklblMail.Links.Add(0, this.lnklblMail.Text.Length, "mailto:" + strEMail);
                 this.lnklblCim.Links.Add(0, this.lnklblCim.Text.Length, strCim);

            }
            catch (Exception ex)
            {
                string strMessErr = "Erreur pendant la récuperation les informations de fichier de configuration";
                strMessErr = strMessErr + System.Environment.NewLine + System.Environment.NewLine;
                strMessErr += ex.Message;
                MessageBox.Show (strMessErr, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Information); 
            }
            
        }

		private void lnklblSiteQuatevia_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            // Finds the clicked link in the label's collection so it is redrawn in the visited
            // colour.
            this.lnklblSiteQuatevia.Links[lnklblSiteQuatevia.Links.IndexOf(e.Link)].Visited = true;
            // Passes the stored URL or mailto string to the shell's default handler.
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
		}

		private void lnklblMail_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            this.lnklblMail.Links[lnklblMail.Links.IndexOf(e.Link)].Visited = true;
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
		}

		private void lnklblCim_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            this.lnklblCim.Links[lnklblCim.Links.IndexOf(e.Link)].Visited = true;
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
		}

        public void InitialiseAPropos()
        {
            try
            {
                string strDescription = System.Configuration.ConfigurationSettings.AppSettings["Description"];
                string strVersion = System.Configuration.ConfigurationSettings.AppSettings["Version"];
                // For example, Description "Outil" and Version "2.1" give the title "Outil, v2.1".
                this.lblTitre.Text = strDescription + ", v" + strVersion;

                // Errors in the links are caught inside RecupInfosWebConfig, so they never reach
                // the handler below and do not close the form.
                this.RecupInfosWebConfig();
            }
            catch (Exception ex)
            {
                string strMessErr = "Erreur pendant l'initialisation du formulaire A Propos";
                strMessErr = strMessErr + System.Environment.NewLine + System.Environment.NewLine;
                strMessErr += ex.Message;
                MessageBox.Show(strMessErr, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Only title errors reach here, and the form is closed after the message.
                this.Close();
            }
        }

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components stays null unless designer-created components were added; the base
				// call disposes the child controls.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		

	}
}
