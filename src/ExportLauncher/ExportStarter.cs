/*
 * Copies selected files from the SauvOut folder into the Exporter folder, then builds a new export
 * through Export.Creer, which adds every file then present in Exporter to the archive. Exceptions
 * raised here are shown in a warning box and give false.
 */
using System.IO;
using System;
using System.Windows.Forms;

namespace ExportLauncher
{
internal class ExportStarter
	//Procédure de création du nouveau fichier d'export
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool PrepareAndExport()
	{	
		try
		{
			// For each pattern, only the first file that Directory.GetFiles returns is copied, and
			// any other matches are ignored.
			string[] types = {"*.udm","*.lic","*.dic","*.ref","*.cst","*.info","*.cfg","*.res","*.def","*.ini","*.xsd","*.dtd","*.dll"};
			
			foreach(string type in types)
			{
				string[] files = System.IO.Directory.GetFiles(Quatevia.Pmsi.LamdaHad.Metier.PathRegistry.SauvOut,type);
			    if(files.Length != 0)
				{
					// copie dans le dossier exporter
					FileInfo fi = new FileInfo(files[0]);
					// The target is a plain string concatenation, so Exporter must end with a
					// separator. File.Copy does not overwrite, so an existing file with that name
					// throws and lands in the catch.
					System.IO.File.Copy(files[0],(Quatevia.Pmsi.LamdaHad.Metier.PathRegistry.Exporter + fi.Name));
				}
			}

			Quatevia.Pmsi.LamdaHad.Metier.Epop.Export nouvelExport = new Quatevia.Pmsi.LamdaHad.Metier.Epop.Export();
			// exec de la création du nouvel export sans modif copie dans basket
			if(!nouvelExport.Creer())
				return false;
		}

		catch(Exception e)
		{
			string message = "Le fichier d'export envoyé pour correction a échoué." + System.Environment.NewLine;

			message += System.Environment.NewLine + e.Message;

			MessageBox.Show(message, "Message d'erreur du dernier export pour correction", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return false;
		}
			
		return true;
	}
}
}
