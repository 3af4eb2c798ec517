/*
 * Static helpers for the processing run: deleting, copying and renaming files, emptying folders,
 * zipping and unzipping through QuateviaZipNetLib, reading settings into Moteur, and safe parsing.
 * Most helpers turn failures into a false result or a message box, while Suppr and SupprExtensions
 * ignore errors silently. SupprDoss, Affiche, CopyDir, ConcatFic and NettoyerDossiers can still
 * throw to the caller. GetPeriodeEnCours and RecupFichierBasePaprica store their results in static
 * Moteur properties rather than returning them, so they must run before code that reads those
 * properties.
 */
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using QUATEVIA.API.PP.Commun.Utils;
using Quatevia.Pmsi.Commun.Ini;
using Quatevia.Pmsi.LamdaHad.Donnees;
using Quatevia.Pmsi.LamdaHad.Metier;
using Quatevia.Pmsi.Utils;
using Accumulation;
using Installer;

namespace Quatevia.Pmsi.LamdaHad.Metier.Utilite
{
	public class Util
	{
		/// <summary>
		/// Deletes the file if it exists and ignores any failure, so the caller cannot tell whether
		/// the file is gone.
		/// </summary>
		public static void Suppr(string sFic)
		{
			FileInfo fileInfo = new FileInfo(sFic);
			try
			{
				if (fileInfo.Exists)
				{
					fileInfo.Delete();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// The body is the same as Suppr: one exact path, deleted only if it exists, with errors
		/// ignored.
		/// </summary>
		public static void SupprExtensions(string sFic)
		{
			FileInfo fileInfo = new FileInfo(sFic);
			try
			{
				if (fileInfo.Exists)
				{
					fileInfo.Delete();
				}
			}
			catch
			{
			}
		}

		public static void SupprDoss(string sDir)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(sDir);
			// GetFiles runs outside the try, so a missing directory throws to the caller. Only
			// top-level files are deleted, and the first file that cannot be deleted stops the
			// loop.
			FileInfo[] files = directoryInfo.GetFiles();
			try
			{
				for (int i = 0; i < files.Length; i++)
				{
					files[i].Delete();
				}
			}
			catch (Exception)
			{
				MessageBox.Show("Impossible de supprimer le fichier: " + directoryInfo.Name);
			}
		}

		public static int CorrValeur(bool bVal)
		{
			if (bVal)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Moves by copying and then deleting. Any existing sPath2 is removed first without error
		/// checking. If the copy fails, the source is kept and the method returns false. If only
		/// the final delete fails, both files remain and it still returns false.
		/// </summary>
		public static bool Rename(string sPath1, string sPath2)
		{
			try
			{
				if (File.Exists(sPath1))
				{
					Suppr(sPath2);
					File.Copy(sPath1, sPath2);
					File.Delete(sPath1);
					return true;
				}
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public static string NomRepVal()
		{
			char[] separator = new char[2]
			{
				'/',
				':'
			};
			DateTime now = DateTime.Now;
			// This relies on the current culture's short date using '/' between day, month and
			// year, which gives ddMMyyyyHHmmss. With another separator, Split returns one part and
			// array[1] throws.
			string[] array = now.Date.ToString("d").Split(separator);
			return array[0].PadLeft(2, '0') + array[1].PadLeft(2, '0') + array[2].PadLeft(4, '0') + now.Hour.ToString().PadLeft(2, '0') + now.Minute.ToString().PadLeft(2, '0') + now.Second.ToString().PadLeft(2, '0');
		}

		public static void Affiche(string sVarFic)
		{
			try
			{
				// Process.Start with a file path opens it with the program the shell associates
				// with that file type.
				Process.Start(sVarFic);
			}
			catch (Exception ex)
			{
				throw new Exception("Impossible d'ouvrir le fichier généré." + Environment.NewLine + ex.Message, ex.InnerException);
			}
		}

		public static void ConcatFic(string sNomFic, StreamWriter swFic)
		{
			if (File.Exists(sNomFic))
			{
				StreamReader streamReader = new StreamReader(sNomFic, Encoding.Default);
				// Appends the whole file followed by a line break. A missing file adds nothing.
				swFic.WriteLine(streamReader.ReadToEnd());
				streamReader.Close();
			}
		}

		public static bool IsAnAdministrator()
		{
			try
			{
				WindowsIdentity current = WindowsIdentity.GetCurrent();
				WindowsPrincipal windowsPrincipal = new WindowsPrincipal(current);
				// A non-administrator simply gets false with no message; the warning box appears
				// only when the check itself throws.
				return windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
			}
			catch (Exception ex)
			{
				string message = string.Empty;
				message += "Les autorisations d'administration peuvent ne pas être suffisantes pour créer les fichiers de sortie.";
				message += "Lancer le traitement soit avec un utilisateur possédant les droits Administrateurs soit par \"Lancer en tant qu'Administrateur\"";
				message = message + Environment.NewLine + Environment.NewLine + ex.Message;
				MessageBox.Show(message, "Alerte", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
		}

		public static bool GetPeriodeEnCours()
		{
			try
			{
				IniFile iniFile = new IniFile(Moteur.FichierConfigLamdaHad);
				// Reads the PERIODE key of the PERIODE section from the LamdaHad config file into
				// Moteur.ChainePeriode.
				Moteur.ChainePeriode = iniFile.Lit("PERIODE", "PERIODE");
				return true;
			}
			catch (Exception ex)
			{
				string message = string.Empty;
				message += "Impossible de récupérer la période en cours pour LAMDA-HAD V2.";
				message += "Lancer à nouveau LAMDA-HAD.";
				message = message + Environment.NewLine + Environment.NewLine + ex.Message;
				MessageBox.Show(message, "Getion Période", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
		}

		public static bool ArchiverDossier(string rep, string fichier, string repDest)
		{
			try
			{
				QuateviaZipNetLib quateviaZipNetLib = new QuateviaZipNetLib();
				// Zips the folder rep into fichier; repDest is not read.
				quateviaZipNetLib.FolderToZip = rep;
				quateviaZipNetLib.ZipFileName = fichier;
				quateviaZipNetLib.ZipFolder();
				return true;
			}
			catch (Exception ex)
			{
				string message = string.Empty;
				message = message + Environment.NewLine + Environment.NewLine;
				message += ex.Message;
				MessageBox.Show(message, "Compression de fichiers", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
		}

		public static bool DezipperDossier(string fichier, string rep)
		{
			try
			{
				QuateviaZipNetLib quateviaZipNetLib = new QuateviaZipNetLib();
				quateviaZipNetLib.OutputFolder = rep;
				quateviaZipNetLib.ZipFileName = fichier;
				quateviaZipNetLib.Unzip();
				return true;
			}
			catch (Exception ex)
			{
				string message = string.Empty;
				message = message + Environment.NewLine + Environment.NewLine;
				message += ex.Message;
				MessageBox.Show(message, "Décompression de fichiers", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
		}

		public static bool RecupFichierBasePaprica()
		{
			try
			{
				string fichierBaseSource = PathRegistry.Demarrage + "Data\\BDD_PAPRICA.accdb";
				string fichierBasePaprica = PathRegistry.SystemFolder + "BDD_PAPRICA.accdb";
				// The copy in the system folder is made only once, so later runs keep any existing
				// copy and its contents.
				if (!File.Exists(fichierBasePaprica))
				{
					File.Copy(fichierBaseSource, fichierBasePaprica);
				}
				Moteur.ChaineConnexionBaseAccess = "Provider=Microsoft.ACE.OLEDB.12.0;" + fichierBasePaprica;
				return true;
			}
			catch (Exception ex)
			{
				string message = string.Empty;
				message += "Impossible de récupérer le fichier de la base PAPRICA.";
				message += "Le logiciel va s'arrêter.";
				message = message + Environment.NewLine + Environment.NewLine + ex.Message;
				MessageBox.Show(message, "Prépartation des fichiers", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
		}

		public static void CopyDir(string sourceDir, string destDir)
		{
			try
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(sourceDir);
				if (directoryInfo.Exists)
				{
					// Copies only the top-level files and overwrites any with the same name.
					// destDir must already exist, a missing source does nothing, and any error is
					// rethrown.
					string[] files = Directory.GetFiles(sourceDir);
					foreach (string sourceFileName in files)
					{
						string destFileName = Path.Combine(destDir, Path.GetFileName(sourceFileName));
						File.Copy(sourceFileName, destFileName, overwrite: true);
					}
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Each folder ends up existing and emptied by Dossier.SupprimeFichiers, whether or not it
		/// existed before.
		/// </summary>
		public static void NettoyerDossiers(string repDestIn, string repDestOut)
		{
			if (!Directory.Exists(repDestIn))
			{
				Directory.CreateDirectory(repDestIn);
			}
			else
			{
				Dossier.SupprimeFichiers(repDestIn);
			}
			if (!Directory.Exists(repDestOut))
			{
				Directory.CreateDirectory(repDestOut);
			}
			else
			{
				Dossier.SupprimeFichiers(repDestOut);
			}
		}

		public static T SafeConvert<T>(string s, T defaultValue)
		{
			if (string.IsNullOrEmpty(s))
			{
				return defaultValue;
			}
			try
			{
				// Convert.ChangeType parses with the current culture. For example,
				// SafeConvert("12", 0) gives 12, while "abc", null or an empty string give the
				// default.
				return (T)Convert.ChangeType(s, typeof(T));
			}
			catch
			{
				return defaultValue;
			}
		}

		public static bool TestFormatDate(string date)
		{
			IFormatProvider iFormatProvider = new CultureInfo("fr-FR", useUserOverride: true);
			try
			{
				// The date must match day/month/year with two-digit day and month and a four-digit
				// year. Anything else, including null, throws and is reported as false.
				DateTime.ParseExact(date, "dd/MM/yyyy", iFormatProvider);
				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
