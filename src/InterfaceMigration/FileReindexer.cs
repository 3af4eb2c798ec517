/*
 * Rewrites fixed-width RAPSS, STA, LEG, ANO and MED text files by putting identifiers read from a
 * SQLite database into fixed columns, copies the EHPA file, and writes RAPSS index files and a
 * Lamda correspondence file. RunMigration runs the "after" set of steps, then the "before" set,
 * then the correspondence export, and stops at the first step that returns false. Every step opens
 * its own connection, shows any exception in a message box and returns false rather than throwing.
 * AnonymizeRapssSta stores max(numbenef) in Moteur.CompteurReindexationRapss, and the before-pass
 * steps count their new numbers up from that value, so the after pass must run first. Most steps
 * walk query rows and a file together, reading the file forward without rewinding, so file order
 * and query order must agree.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace InterfaceMigration
{
	/// <summary>
	/// Holds only static methods and no fields; all shared state lives in static members of Moteur,
	/// PathRegistry, paramSQLite and Accumulator.
	/// </summary>
	internal class FileReindexer
	{
		/// <summary>
		/// Entry point that returns true only when all three stages succeed. The order matters:
		/// AnonymizeBefore reads the RAPSS counter that AnonymizeAfter sets.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool RunMigration()
		{
			if (!AnonymizeAfter())
			{
				return false;
			}
			if (!AnonymizeBefore())
			{
				return false;
			}
			if (!WriteLamdaCorrespondences())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Runs the after-pass file rewrites in a fixed order and stops at the first failure. The
		/// RAPSS index file is written last, once every data file has been handled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool AnonymizeAfter()
		{
			if (!AnonymizeRapssSta())
			{
				return false;
			}
			if (!AnonymizeLeg())
			{
				return false;
			}
			if (!AnonymizeAno())
			{
				return false;
			}
			if (!CopyEhpaAfter())
			{
				return false;
			}
			// The && short-circuits, so AnonymizeMed is not called at all when the MED comparison
			// flag is false, and the step counts as passed.
			if (Quatevia.Pmsi.LamdaHad.Metier.Moteur.BooleenTableMedComparaisonExiste && !AnonymizeMed())
			{
				return false;
			}
			if (!WriteRapssIndexAfter())
			{
				return false;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool AnonymizeBefore()
		{
			if (!AnonymizeRapssStaBefore())
			{
				return false;
			}
			if (!AnonymizeLegBefore())
			{
				return false;
			}
			if (!AnonymizeAnoBefore())
			{
				return false;
			}
			if (!CopyEhpaBefore())
			{
				return false;
			}
			if (Quatevia.Pmsi.LamdaHad.Metier.Moteur.BooleenTableMedComparaisonExiste && !AnonymizeMedBefore())
			{
				return false;
			}
			if (!WriteRapssIndexBefore())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Matches rapss rows to lines of the interface RAPSS file and rewrites each match into
		/// unsorted after-files, with the same line of the STA file rewritten beside it. Only
		/// matched lines are written, so unmatched file lines are dropped. After both files are
		/// written it sets the reindexing counter and sorts both outputs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool AnonymizeRapssSta() // Anonymisation nouveau RAPSS
		{
			SQLiteConnection connection = null;
			SQLiteCommand command = null;
			SQLiteDataReader reader = null;
			StreamWriter rapssWriter = null;
			StreamReader rapssReader = null;
			StreamReader staReader = null;
			StreamWriter staWriter = null;
			string rapssLine = null;
			string staLine = null;
			string outputLine = null;
			int count = 0;
			try
			{
				string connectionString;
				string rapssAfterPath;
				string staAfterPath;
				string message;
				try
				{
					connectionString = "data source=" + Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + ";Version=3;";
					connection = new SQLiteConnection(connectionString);
					connection.Open();
					command = connection.CreateCommand();
					// Rows where compteur equals norum are left out, and ordering by compteur must
					// follow the order of the lines in the interface file for the forward-only
					// scan below to find them.
					command.CommandText = "select nofiness,nolisterss,norum,annee from rapss where compteur <> norum order by compteur";
					reader = command.ExecuteReader();
					// Both unsorted outputs go to the workspace folder, and the writers are opened
					// with append false, so any earlier file is replaced.
					rapssAfterPath = Quatevia.Pmsi.LamdaHad.Metier.PathRegistry.WorkspaceFolder + "RapssAprèsNonTrié.txt";
					staAfterPath = Quatevia.Pmsi.LamdaHad.Metier.PathRegistry.WorkspaceFolder + "StaAprèsNonTrié.txt";
					rapssReader = new StreamReader(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierRapssInterface, System.Text.Encoding.Default);
					rapssWriter = new StreamWriter(rapssAfterPath, false, System.Text.Encoding.Default);
					staReader = new StreamReader(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierStaInterface, System.Text.Encoding.Default);
					staWriter = new StreamWriter(staAfterPath, false, System.Text.Encoding.Default);
					while (reader.Read())
					{
						while ((rapssLine = rapssReader.ReadLine()) != null)
						{
							// One STA line is read for every RAPSS line, so line N of the STA file
							// is taken to belong to line N of the RAPSS file. If the STA file runs
							// out first, staLine is null, the Substring call throws, and the catch
							// returns false.
							staLine = staReader.ReadLine();
							// The key is three fixed slices compared as exact strings: 5 chars at
							// 21 against nolisterss, 4 at 62 against norum, 4 at 112 against
							// annee. A line shorter than 116 chars makes Substring throw.
							if (rapssLine.Substring(21, 5) == reader[1].ToString() && rapssLine.Substring(62, 4) == reader[2].ToString() && rapssLine.Substring(112, 4) == reader[3].ToString())
							{
								// Swaps the 5-char field at 21 for nofiness, left-padded with
								// zeros, so a nofiness of 42 becomes 00042. PadLeft does not
								// truncate, so a value longer than 5 chars makes the line longer
								// and moves every later column.
								outputLine = rapssLine.Substring(0, 21) + reader[0].ToString().PadLeft(5, '0') + rapssLine.Substring(26);
								rapssWriter.WriteLine(outputLine);
								outputLine = staLine.Substring(0, 9) + reader[0].ToString().PadLeft(5, '0') + staLine.Substring(14);
								staWriter.WriteLine(outputLine);
								count++;
								// Breaking here leaves the file positioned just after the match,
								// so the next row's search resumes from there. A row with no
								// matching line reads the file to its end, and no later row can
								// then match.
								break;
							}
						}
					}
					// The writers are closed before the counter query and the sort calls, which
					// flushes the unsorted files to disk. The later Close calls in finally do
					// nothing harmful on streams that are already closed.
					reader.Close();
					rapssWriter.Close();
					staWriter.Close();
					// The largest numbenef becomes the base for every before-pass number. For
					// example, a max of 120 makes the first number handed out in that pass 121.
					command.CommandText = "select max(numbenef) from rapss";
					Quatevia.Pmsi.LamdaHad.Metier.Moteur.CompteurReindexationRapss = Convert.ToInt32(command.ExecuteScalar());
					// Each sort result is passed straight up, so a failed sort stops the whole
					// migration.
					if (!FileExport.ExportValidator.SortRapssFile())
					{
						return false;
					}
					if (!FileExport.ExportValidator.SortStaFile())
					{
						return false;
					}
					return true;
				}
				catch (Exception exception)
				{
					// The message names the step that failed, followed by the exception text on
					// its own paragraph.
					message = "Erreur en cours d'anonymisation :" ;
					message = message + "\r\n" + "Import des fichiers RAPSS et STA" ;
					message = message + Environment.NewLine + Environment.NewLine + exception.Message;
					MessageBox.Show(message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			finally
			{
				// The finally block releases every resource that was opened, whichever return or
				// exception left the try. The connection is closed only when it is still open.
				if (reader != null)
				{
					reader.Close();
				}
				if (rapssReader != null)
				{
					rapssReader.Close();
				}
				if (rapssWriter != null)
				{
					rapssWriter.Close();
				}
				if (staReader != null)
				{
					staReader.Close();
				}
				if (staWriter != null)
				{
					staWriter.Close();
				}
				if (connection != null && connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
			}
		}

		/// <summary>
		/// Matches prestation rows of type 390 to lines of the interface LEG file and writes each
		/// matched line, with a 13-char key in front of it, to an unsorted after-file, which is
		/// then sorted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool AnonymizeLeg() // Anonymisation nouveau LEG
		{
			SQLiteConnection connection = null;
			SQLiteCommand command = null;
			SQLiteDataReader reader = null;
			StreamReader legReader = null;
			StreamWriter legWriter = null;
			string line = null;
			string outputLine = null;
			int count = 0;
			try
			{
				string connectionString;
				string query;
				string legAfterPath;
				string message;
				try
				{
					connectionString = "data source=" + Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + ";Version=3;";
					connection = new SQLiteConnection(connectionString);
					connection.Open();
					command = connection.CreateCommand();
					// Establishments whose nofiness appears in passage with moislentgrave '000000'
					// are left out. The four-column ORDER BY must match the line order of the LEG
					// file, because the scan only moves forward.
					query = "select nofiness,nofhs,nolist,noluc from prestation ";
					query = query + "where type = 390 ";
					query = query + "and nofiness not in (select nofinesslegal from passage where moislentgrave='000000') ";
					query = query + "order by nofiness, nofhs, nolist, noluc ";
					command.CommandText = query;
					reader = command.ExecuteReader();
					// With no rows, neither the input nor the output file is opened and no
					// unsorted file is written, but SortLegFile is still called below.
					if (reader.HasRows)
					{
						legAfterPath = Quatevia.Pmsi.LamdaHad.Metier.PathRegistry.WorkspaceFolder + "LegAprèsNonTrié.txt";
						legReader = new StreamReader(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierLegInterface, System.Text.Encoding.Default);
						legWriter = new StreamWriter(legAfterPath, false, System.Text.Encoding.Default);
						while (reader.Read())
						{
							//boucle du reader
							while ((line = legReader.ReadLine()) != null)
							{
								//boucle du fichier
								if (line.Substring(18, 5) == reader[1].ToString() && line.Substring(24, 4) == reader[2].ToString() && line.Substring(29, 4) == reader[3].ToString())
								{
									// The prepended key is nofhs padded to 5, nolist to 4 and
									// noluc to 4. For example, 7, 12 and 3 give 0000700120003,
									// followed by the original line with nofiness put in columns
									// 18 to 22.
									outputLine = reader[1].ToString().PadLeft(5, '0') + reader[2].ToString().PadLeft(4, '0') + reader[3].ToString().PadLeft(4, '0');
									outputLine = outputLine + line.Substring(0, 18) + reader[0].ToString().PadLeft(5, '0') + line.Substring(23);
									legWriter.WriteLine(outputLine);
									count++;
									break;
								}
							}
						}
					}

					reader.Close();
					// legWriter is null when the query returned no rows, hence the check before
					// closing it.
					if (legWriter != null)
					{
						legWriter.Close();
					}
					if (!FileExport.ExportValidator.SortLegFile())
					{
						return false;
					}
					return true;
				}
				catch (Exception exception)
				{
					message = "Erreur en cours d'anonymisation :" ;
					message = message + "\r\n" + "Import du fichier LEG";
					message = message + Environment.NewLine + Environment.NewLine + exception.Message;
					MessageBox.Show(message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (legReader != null)
				{
					legReader.Close();
				}
				if (legWriter != null)
				{
					legWriter.Close();
				}
				if (connection != null && connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
			}
		}

		/// <summary>
		/// Puts the CleAno key in place of the NumAnon value in ANO interface lines, for rows whose
		/// reference is 'SECVAR', and then sorts the result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool AnonymizeAno() // Anonymisation ANO
		{
			SQLiteConnection connection = null;
			SQLiteCommand command = null;
			SQLiteDataReader reader = null;
			StreamWriter anoWriter = null;
			StreamReader anoReader = null;
			string line = null;
			string outputLine = null;
			try
			{
				string connectionString;
				string query;
				string anoAfterPath;
				string message;
				try
				{
					connectionString = "data source=" + Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + ";Version=3;";
					connection = new SQLiteConnection(connectionString);
					connection.Open();
					command = connection.CreateCommand();
					// The query has no ORDER BY, so rows come in SQLite's own order. The
					// forward-only scan finds a row's line only if it comes after the previous
					// match.
					query = "select CleAno,NumAnon from anonymisationPrestations ";
					query = query + "where reference = 'SECVAR' ";
					command.CommandText = query;
					reader = command.ExecuteReader();
					anoReader = new StreamReader(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierAnoInterface, System.Text.Encoding.Default);
					anoAfterPath = Quatevia.Pmsi.LamdaHad.Metier.PathRegistry.WorkspaceFolder + "AnoAprèsNonTrié.txt";
					anoWriter = new StreamWriter(anoAfterPath, false, System.Text.Encoding.Default);
					while (reader.Read())
					{
						while ((line = anoReader.ReadLine()) != null)
						{
							// The 5 chars at position 59 are compared as an exact string with
							// NumAnon, so a stored value without its leading zeros never matches.
							if (line.Substring(59, 5) == reader[1].ToString())
							{
								outputLine = line.Substring(0, 59) + reader[0].ToString().PadLeft(5, '0') + line.Substring(64);
								anoWriter.WriteLine(outputLine);
								break;
							}
						}
					}
					// Closed here so that the unsorted ANO file is complete on disk before
					// SortAnoFile runs.
					anoWriter.Close();
					if (!FileExport.ExportValidator.SortAnoFile())
					{
						return false;
					}
					return true;
				}
				catch (Exception exception)
				{
					message = "Erreur en cours d'anonymisation :" ;
					message = message + "\r\n" + "Import du fichier ANO";
					message = message + Environment.NewLine + Environment.NewLine + exception.Message;
					MessageBox.Show(message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (anoWriter != null)
				{
					anoWriter.Close();
				}
				if (anoReader != null)
				{
					anoReader.Close();
				}
				if (connection != null && connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
			}
		}

		/// <summary>
		/// Copies the archived EHPA file to the after path when it exists. No archive is not an
		/// error and returns true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool CopyEhpaAfter() // Anonymisation fichier EHPA
		{
			string message;
			try
			{
				if (File.Exists(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierEhpaArchive))
				{
					// File.Copy without the overwrite flag throws if the target already exists,
					// and that ends in the catch and a false result.
					File.Copy(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierEhpaArchive, Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierEhpaAfter);  //s'il existe on le copie pour anonymisation
				}
				return true;
			}
			catch (Exception exception)
			{
				message = "EXCEPTION IMPREVUE : anonymisation du fichier EHPA impossible" ;
				message = message + Environment.NewLine + Environment.NewLine + exception.Message;
				MessageBox.Show(message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
		}

		/// <summary>
		/// Replaces the 5-char establishment field of each MED line with its fictitious number from
		/// anonymisationfiness and writes the result to the after MED file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool AnonymizeMed() //Anonymisation fichier établissement MED
		{
			SQLiteConnection connection = null;
			SQLiteCommand command = null;
			SQLiteDataReader reader = null;
			StreamWriter medWriter = null;
			StreamReader medReader = null;
			string line = null;
			Hashtable finessMap = new Hashtable();
			string outputLine = null;
			try
			{
				string connectionString;
				string currentFiness;
				string message;
				try
				{
					// With no anonymised MED interface file, there is nothing to rewrite and the
					// step succeeds.
					if (!File.Exists(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierMedInterfaceAnonymise))
					{
						return true;
					}
					connectionString = "data source=" + Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + ";Version=3;";
					connection = new SQLiteConnection(connectionString);
					connection.Open();
					command = connection.CreateCommand();
					// The map goes from nofinoriginal to nofinfictif. Hashtable.Add throws on a
					// repeated nofinoriginal, which makes the step fail.
					command.CommandText = "select nofinoriginal, nofinfictif from anonymisationfiness";
					reader = command.ExecuteReader();
					while (reader.Read())
					{
						finessMap.Add(reader[0].ToString(), reader[1].ToString());
					}
					// Sorts the input MED file in place before it is read, so the lines are
					// rewritten in sorted order.
					if (!PrepareFile(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierMedInterfaceAnonymise))
					{
						return false;
					}
					medReader = new StreamReader(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierMedInterfaceAnonymise, System.Text.Encoding.Default);
					medWriter = new StreamWriter(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierMedAfter, false, System.Text.Encoding.Default);
					currentFiness = string.Empty;
					while ((line = medReader.ReadLine()) != null)
					{
						// The field read is the 5 chars starting at position 17.
						currentFiness = line.Substring(17, 5);
						// A key that is missing from the map gives null from the Hashtable, and
						// calling ToString on it throws, so one unmapped establishment fails the
						// whole step.
						outputLine = line.Substring(0, 17) + finessMap[currentFiness].ToString().PadLeft(5, '0') + line.Substring(22);
						medWriter.WriteLine(outputLine);
					}
					return true;
				}
				catch (Exception exception)
				{
					message = "Erreur en cours d'anonymisation :" ;
					message = message + "\r\n" + "Import du fichier MED";
					message = message + Environment.NewLine + Environment.NewLine + exception.Message;
					MessageBox.Show(message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (medWriter != null)
				{
					medWriter.Close();
				}
				if (medReader != null)
				{
					medReader.Close();
				}
				if (connection != null && connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
			}
		}

		/// <summary>
		/// Writes one index line per rapss row, in compteur order, to the after index file, with
		/// fields padded to fixed widths and separated by 'S'.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool WriteRapssIndexAfter() //Création du fichier RAPSS index après (anonymisé)
		{
			SQLiteConnection connection = null;
			SQLiteCommand command = null;
			SQLiteDataReader reader = null;
			StreamWriter writer = null;
			string outputLine = null;
			try
			{
				string connectionString = "data source=" + Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + ";Version=3;";
				connection = new SQLiteConnection(connectionString);
				connection.Open();
				command = connection.CreateCommand();
				command.CommandText = "select finessgeo,nofiness,nolisterss,norum,moi,annee from rapss  ";
				command.CommandText = command.CommandText + "order by compteur  ";
				reader = command.ExecuteReader();
				writer = new StreamWriter(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierRapssIndexAfter, false, System.Text.Encoding.Default);
				// The header uses runs of F of lengths 10, 20, 10, 2, 3 and 6, the same widths as
				// the fields below, written without separators.
				writer.WriteLine("FFFFFFFFFF" + "FFFFFFFFFFFFFFFFFFFF" + "FFFFFFFFFF" + "FF" + "FFF" + "FFFFFF");
				while (reader.Read())
				{
					// Fields are finessgeo (10), nofiness (20), nolisterss (10), norum (2) and moi
					// (3), each zero-padded, then annee as stored. For example, a finessgeo of 123
					// becomes 0000000123.
					outputLine = reader[0].ToString().PadLeft(10, '0');
					outputLine =  outputLine + "S";
					outputLine = outputLine + reader[1].ToString().PadLeft(20, '0');
					outputLine =  outputLine + "S";
					outputLine = outputLine + reader[2].ToString().PadLeft(10, '0');
					outputLine =  outputLine + "S";
					outputLine = outputLine + reader[3].ToString().PadLeft(2, '0');
					outputLine =  outputLine + "S";
					outputLine = outputLine + reader[4].ToString().PadLeft(3, '0');
					outputLine =  outputLine + "S";
					outputLine = outputLine + reader[5].ToString();
					writer.WriteLine(outputLine);
				}
				return true;
			}
			catch (Exception exception)
			{
				outputLine = "Création du fichier RAPSS index après impossible !!" ;
				outputLine = outputLine + Environment.NewLine + Environment.NewLine + exception.Message;
				MessageBox.Show(outputLine, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (writer != null)
				{
					writer.Close();
				}
				if (connection != null && connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
			}
		}


		#region Anonymisation avant envoi pour démo d'incohérence

		//control pour STA et RAPSS
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool AnonymizeRapssStaBefore() // Anonymisation avant RAPSS modif incohérence
		{
			// Writes the before RAPSS and STA files from the archive copies in two passes through
			// the same open writers. The first pass puts nofiness into matched lines. The second
			// pass appends the matched lines again, this time numbered from
			// CompteurReindexationRapss.
			SQLiteConnection connection = null;
			SQLiteCommand command = null;
			SQLiteDataReader reader = null;
			StreamReader rapssReader = null;
			StreamWriter rapssWriter = null;
			StreamReader staReader = null;
			StreamWriter staWriter = null;
			string rapssLine = null;
			string outputLine = null;
			int count = 0;
			int compteur = 0;
			string staLine = null;
			try
			{
				string connectionString;
				string query;
				string readerNofiness;
				string previousNofiness;
				int finessIndex;
				string message;
				try
				{
					connectionString = "data source=" + Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + ";Version=3;";
					connection = new SQLiteConnection(connectionString);
					connection.Open();
					command = connection.CreateCommand();
					// Unlike the after pass, every rapss row is taken here, with no compteur
					// filter.
					query = "select nofiness,nolisterss,norum,annee from rapss order by compteur";
					command.CommandText = query;
					reader = command.ExecuteReader();
					rapssReader = new StreamReader(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierRapssArchive, System.Text.Encoding.Default);
					rapssWriter = new StreamWriter(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierRapssBefore, false, System.Text.Encoding.Default);
					staReader = new StreamReader(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierStaArchive, System.Text.Encoding.Default);
					staWriter = new StreamWriter(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierStaBefore, false, System.Text.Encoding.Default);
					// Same lockstep matching as AnonymizeRapssSta: one STA line per RAPSS line,
					// and the same three key slices.
					while (reader.Read())
					{
						while ((rapssLine = rapssReader.ReadLine()) != null)
						{
							staLine = staReader.ReadLine();
							if (rapssLine.Substring(21, 5) == reader[1].ToString() && rapssLine.Substring(62, 4) == reader[2].ToString() && rapssLine.Substring(112, 4) == reader[3].ToString())
							{
								outputLine = rapssLine.Substring(0, 21) + reader[0].ToString().PadLeft(5, '0') + rapssLine.Substring(26);
								rapssWriter.WriteLine(outputLine);
								outputLine = staLine.Substring(0, 9) + reader[0].ToString().PadLeft(5, '0') + staLine.Substring(14);
								staWriter.WriteLine(outputLine);
								count++;
								break;
							}

						}
					}
					// Set before the second pass starts, so it counts only the lines written by
					// the first pass.
					Accumulation.Accumulator.NbLignesRapssReindexees = count;
					// Only the readers are closed. The two writers stay open, so the second pass
					// adds its lines after the first pass's lines.
					reader.Close();
					rapssReader.Close();
					staReader.Close();
					// DISTINCT drops repeated key rows, so a key shared by several rows is matched
					// only once in this pass.
					command.CommandText = "select distinct nofiness,nolisterss,norum,annee from rapss order by compteur";
					reader = command.ExecuteReader();

					// Reopening the archives starts the forward scan again at line one.
					rapssReader = new StreamReader(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierRapssArchive, System.Text.Encoding.Default);
					staReader = new StreamReader(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierStaArchive, System.Text.Encoding.Default);
					readerNofiness = string.Empty;
					previousNofiness = string.Empty;
					finessIndex = 0;
					while (reader.Read())
					{
						while ((rapssLine = rapssReader.ReadLine()) != null)
						{
							staLine = staReader.ReadLine();
							if (rapssLine.Substring(21, 5) == reader[1].ToString() && rapssLine.Substring(62, 4) == reader[2].ToString() && rapssLine.Substring(112, 4) == reader[3].ToString())
							{
								// Despite its name, readerNofiness holds column 1, nolisterss. The
								// number goes up each time this value changes from the previous
								// matched row.
								readerNofiness = reader[1].ToString();
								if (readerNofiness != previousNofiness)
								{
									finessIndex++;
									// Numbers are the base plus a running group index. With a base
									// of 120 and matched nolisterss values A, A, B, the lines get
									// 00121, 00121, 00122.
									compteur = Quatevia.Pmsi.LamdaHad.Metier.Moteur.CompteurReindexationRapss + finessIndex;

								}
								outputLine = rapssLine.Substring(0, 21) + compteur.ToString().PadLeft(5, '0') + rapssLine.Substring(26);
								rapssWriter.WriteLine(outputLine);
								staLine = staLine.Substring(0, 9) + compteur.ToString().PadLeft(5, '0') + staLine.Substring(14);
								staWriter.WriteLine(staLine);
								count++;
								previousNofiness = reader[1].ToString();
								break;

							}

						}
					}
					return true;
				}
				catch (Exception exception)
				{
					message = "Erreur en cours d'anonymisation :" ;
					message = message + "\r\n" + "Import des fichiers RAPSS et STA";
					message = message + Environment.NewLine + Environment.NewLine + exception.Message;
					MessageBox.Show(message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (rapssReader != null)
				{
					rapssReader.Close();
				}
				if (rapssWriter != null)
				{
					rapssWriter.Close();
				}
				if (staReader != null)
				{
					staReader.Close();
				}
				if (staWriter != null)
				{
					staWriter.Close();
				}
				if (connection != null && connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
			}
		}


		//control pour LEG
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool AnonymizeLegBefore() // Anonymisation avant LEG modif incohérence
		{
			// Same two-pass pattern for LEG: the first pass puts nofiness into the matched archive
			// lines, and the second pass appends the matched lines again, numbered from
			// CompteurReindexationRapss for each nofhs group.
			SQLiteConnection connection = null;
			SQLiteCommand command = null;
			SQLiteDataReader reader = null;
			StreamReader legReader = null;
			StreamWriter legWriter = null;
			int compteur = 0;
			string line = null;
			string outputLine = null;
			int count = 0;
			try
			{
				string connectionString;
				string query;
				string message;
				try
				{
					connectionString = "data source=" + Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + ";Version=3;";
					connection = new SQLiteConnection(connectionString);
					connection.Open();
					command = connection.CreateCommand();
					query = "select nofiness,nofhs,nolist,noluc,typestjcour from prestation ";
					query = query + "where type = 390 ";
					query = query + "and nofiness not in (select nofinesslegal from passage where moislentgrave='000000') ";
					query = query + "order by nofiness,nofhs,nolist,noluc ";
					command.CommandText = query;
					reader = command.ExecuteReader();
					// The before file is created even when the query returns no rows, so it always
					// exists, possibly empty.
					legWriter = new StreamWriter(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierLegBefore, false, System.Text.Encoding.Default);
					if (reader.HasRows)
					{
						legReader = new StreamReader(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierLegArchive, System.Text.Encoding.Default);
						while (reader.Read())
						{
							while ((line = legReader.ReadLine()) != null)
							{
								if (line.Substring(18, 5) == reader[1].ToString() && line.Substring(24, 4) == reader[2].ToString() && line.Substring(29, 4) == reader[3].ToString())
								{

									// Unlike the after pass, no key is put in front of the line;
									// only columns 18 to 22 are replaced with nofiness.
									outputLine = line.Substring(0, 18) + reader[0].ToString().PadLeft(5, '0') + line.Substring(23);
									legWriter.WriteLine(outputLine);
									count++;
									break;
								}
							}
						}
					}
					reader.Close();
					if (legReader != null)
					{
						legReader.Close();
					}
					// Running the same command again gives a new reader over the same rows in the
					// same order, and the archive is reopened from its start.
					reader = command.ExecuteReader();
					legReader = new StreamReader(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierLegArchive, System.Text.Encoding.Default);
					string currentFiness = string.Empty;
					string previousFiness = string.Empty;
					int finessIndex = 0;
					if (reader.HasRows)
					{
						while (reader.Read())
						{
							while ((line = legReader.ReadLine()) != null)
							{
								if (line.Substring(18, 5) == reader[1].ToString() && line.Substring(24, 4) == reader[2].ToString() && line.Substring(29, 4) == reader[3].ToString())
								{
									// The group key here is nofhs (column 1). The number goes up
									// only when it differs from that of the previous matched row.
									currentFiness = reader[1].ToString();
									if (currentFiness != previousFiness)
									{
										// With a base of 120, the first nofhs group gets 121 and
										// the next distinct nofhs gets 122.
										finessIndex++;
										compteur = Quatevia.Pmsi.LamdaHad.Metier.Moteur.CompteurReindexationRapss + finessIndex;
									}
									outputLine = line.Substring(0, 18) + compteur.ToString().PadLeft(5, '0') + line.Substring(23);
									legWriter.WriteLine(outputLine);
									count++;
									previousFiness = reader[1].ToString();
									break;
								}
							}
						}
					}
					return true;
				}
				catch (Exception exception)
				{
					message = "Erreur en cours d'anonymisation :" ;
					message = message + "\r\n" + "Import du fichier LEG";
					message = message + Environment.NewLine + Environment.NewLine + exception.Message;
					MessageBox.Show(message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (legReader != null)
				{
					legReader.Close();
				}
				if (legWriter != null)
				{
					legWriter.Close();
				}
				if (connection != null && connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
			}
		}

		//control pour ANO
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool AnonymizeAnoBefore() // Anonymisation avant ANO modif incohérence
		{
			// Writes the before ANO file in two passes. The first rewrites 'SECVAR' rows with
			// CleAno, as the after pass does, and the second appends lines matched by 'securite'
			// rows with numbers counted up from CompteurReindexationRapss.
			SQLiteConnection connection = null;
			SQLiteCommand command = null;
			SQLiteDataReader reader = null;
			StreamWriter anoWriter = null;
			StreamReader anoReader = null;
			string line = null;
			string outputLine = null;
			int compteur = 0;
			try
			{
				string connectionString;
				string query;
				string message;
				try
				{
					connectionString = "data source=" + Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + ";Version=3;";
					connection = new SQLiteConnection(connectionString);
					connection.Open();
					command = connection.CreateCommand();
					query = "select CleAno,NumAnon from anonymisationPrestations ";
					query = query + "where reference = 'SECVAR' ";
					command.CommandText = query;
					reader = command.ExecuteReader();
					anoReader = new StreamReader(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierAnoArchive, System.Text.Encoding.Default);
					anoWriter = new StreamWriter(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierAnoBefore, false, System.Text.Encoding.Default);
					// The first pass reads the archive ANO file, not the interface file, and
					// writes to the before file.
					while (reader.Read())
					{
						while ((line = anoReader.ReadLine()) != null)
						{
							if (line.Substring(59, 5) == reader[1].ToString())
							{
								outputLine = line.Substring(0, 59) + reader[0].ToString().PadLeft(5, '0') + line.Substring(64);
								anoWriter.WriteLine(outputLine);
								break;
							}
						}
					}
					// Only the input is closed. anoWriter stays open, so the second pass's lines
					// follow the first pass's lines.
					anoReader.Close();
					reader.Close();
					//pour le doublon de cleano
					command.CommandText = "select distinct cleano,numanon from anonymisationprestations where reference = 'securite' order by compteur";
					reader = command.ExecuteReader();
					anoReader = new StreamReader(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierAnoArchive, System.Text.Encoding.Default);
					// Unlike the other second passes, the index rises with every match, not per
					// group. With a base of 120 the matches get 00121, 00122 and so on.
					int index = 1;
					while (reader.Read())
					{
						while ((line = anoReader.ReadLine()) != null)
						{
							if (line.Substring(59, 5) == reader[1].ToString())
							{
								// The number is computed from the shared counter set by
								// AnonymizeRapssSta in the after pass.
								compteur = Quatevia.Pmsi.LamdaHad.Metier.Moteur.CompteurReindexationRapss + index;
								outputLine = line.Substring(0, 59) + compteur.ToString().PadLeft(5, '0') + line.Substring(64);
								anoWriter.WriteLine(outputLine);
								index++;
								break;
							}
						}
					}
					return true;
				}
				catch (Exception exception)
				{
					message = "Erreur en cours d'anonymisation :" ;
					message = message + "\r\n" + "Import du fichier ANO";
					message = message + Environment.NewLine + Environment.NewLine + exception.Message;
					MessageBox.Show(message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (anoReader != null)
				{
					anoReader.Close();
				}
				if (anoWriter != null)
				{
					anoWriter.Close();
				}
				if (connection != null && connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
			}
		}

		/// <summary>
		/// Copies the archived EHPA file to the before path when it exists. As with the after copy,
		/// an existing target makes File.Copy throw, and the step returns false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool CopyEhpaBefore() // Anonymisation EHPA Before
		{
			string message;
			try
			{
				if (File.Exists(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierEhpaArchive))
				{
					File.Copy(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierEhpaArchive, Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierEhpaBefore);  //s'il existe on le copie pour anonymisation avt
				}
				return true;
			}
			catch (Exception exception)
			{
				message = "EXCEPTION IMPREVUE : anonymisation du fichier EHPA avt impossible" ;
				message = message + Environment.NewLine + Environment.NewLine + exception.Message;
				MessageBox.Show(message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool AnonymizeMedBefore() //Anonymisation fichier établissement MED modif incohérence
		{
			// Writes the before MED file from the sorted archive in two passes. The first writes
			// mapped lines with their fictitious number, except for the excluded establishments.
			// The second appends every mapped line numbered from CompteurReindexationRapss plus
			// the establishment's position in anonymisationfiness.
			SQLiteConnection connection = null;
			SQLiteCommand command = null;
			SQLiteDataReader reader = null;
			StreamWriter medWriter = null;
			StreamReader medReader = null;
			string line = null;
			Hashtable finessMap = new Hashtable();
			Hashtable anonymisationFiness = new Hashtable();
			string outputLine = null;
			try
			{
				string connectionString;
				string message;
				try
				{
					// No archive MED file means there is nothing to write, and the step succeeds.
					if (!File.Exists(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierMedArchive))
					{
						return true;
					}
					connectionString = "data source=" + Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + ";Version=3;";
					connection = new SQLiteConnection(connectionString);
					connection.Open();
					// Anonymisation des numFiness
					command = connection.CreateCommand();
					command.CommandText = "select nofinoriginal, nofinfictif from anonymisationfiness";
					reader = command.ExecuteReader();
					while (reader.Read())
					{
						finessMap.Add(reader[0].ToString(), reader[1].ToString());
					}
					reader.Close();
					// Collects the originals that are absent from rapss.nolisterss and whose
					// nofiness is not the listed literal. These are skipped in the first pass.
					command.CommandText = "select nofinoriginal, nofinfictif from anonymisationfiness where nofinoriginal not in (select nolisterss from rapss) and (nofiness <> '991519754')";
					reader = command.ExecuteReader();
					while (reader.Read())
					{
						anonymisationFiness.Add(reader[0].ToString(), reader[1].ToString());
					}
					reader.Close();
					// Sorts the archive file in place before both passes read it.
					if (!PrepareFile(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierMedArchive))
					{
						return false;
					}
					medWriter = new StreamWriter(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierMedBefore, false, System.Text.Encoding.Default);
					medReader = new StreamReader(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierMedArchive, System.Text.Encoding.Default);
					string currentFiness = string.Empty;
					// Lines whose key is not in finessMap are skipped silently here, whereas
					// AnonymizeMed throws for them.
					while ((line = medReader.ReadLine()) != null)
					{
						currentFiness = line.Substring(17, 5);
						if (finessMap.Contains(currentFiness))
						{
							if (!anonymisationFiness.Contains(currentFiness))
							{
								outputLine = line.Substring(0, 17) + finessMap[currentFiness].ToString().PadLeft(5, '0') + line.Substring(22);
								medWriter.WriteLine(outputLine);
							}
						}
					}
					medReader.Close();
					// Anonymisation des numEtablissement
					command.CommandText = "select nofinoriginal, nofinfictif from anonymisationfiness";
					// The first reader was closed before the file pass, so this command can run
					// again on the same connection.
					reader = command.ExecuteReader();
					finessMap.Clear();
					int finessIndex = 0;
					while (reader.Read())
					{
						finessIndex++;
						// Each original now maps to its 1-based position in the query result. For
						// example, originals listed X then Y give X=1 and Y=2.
						finessMap.Add(reader[0].ToString(), finessIndex.ToString());
					}
					medReader = new StreamReader(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierMedArchive, System.Text.Encoding.Default);
					int compteur = 0;
					string previousFiness = string.Empty;
					// With an empty map, nothing is appended and the finally block closes the
					// before file with only the first pass's lines.
					if (finessMap.Count == 0)
					{
						return true;
					}
					while ((line = medReader.ReadLine()) != null)
					{
						currentFiness = line.Substring(17, 5);
						if (finessMap.Contains(currentFiness))
						{
							if (currentFiness != previousFiness)
							{
								// With a base of 120, every line for the second listed original
								// gets 00122.
								compteur = Quatevia.Pmsi.LamdaHad.Metier.Moteur.CompteurReindexationRapss + (Convert.ToInt32(finessMap[currentFiness]));
							}
							outputLine = line.Substring(0, 17) + compteur.ToString().PadLeft(5, '0') + line.Substring(22);
							medWriter.WriteLine(outputLine);
						
						}
					}
					return true;
				}
				catch (Exception exception)
				{
					message = "Erreur en cours d'anonymisation : FICHIER MED antérieur\r\nCSV  Exception : ";
					message = message + "\r\n" + "Import du fichier MED";
					message = message + Environment.NewLine + Environment.NewLine + exception.Message;
					MessageBox.Show(message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (medWriter != null)
				{
					medWriter.Close();
				}
				if (medReader != null)
				{
					medReader.Close();
				}
				if (connection != null && connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool WriteRapssIndexBefore() //Création du fichier RAPSS index avt (anonymisé)
		{
			// Writes the before RAPSS index: a header, then every rapss row in compteur order with
			// 'B' separators, then every row again in annee order, with the first field replaced
			// by a number counted up from CompteurReindexationRapss.
			SQLiteConnection connection = null;
			SQLiteCommand command = null;
			SQLiteDataReader reader = null;
			StreamWriter writer = null;
			string outputLine = null;
			int compteur = 0;
			try
			{
				string connectionString = "data source=" + Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + ";Version=3;";
				connection = new SQLiteConnection(connectionString);
				connection.Open();
				command = connection.CreateCommand();
				command.CommandText = "select finessgeo,nofiness,nolisterss,norum,moi,annee from rapss  ";
				command.CommandText += "order by compteur  ";
				reader = command.ExecuteReader();
				writer = new StreamWriter(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierRapssIndexBefore, false, System.Text.Encoding.Default);
				// Same header layout as the after index: F runs of widths 10, 20, 10, 2, 3 and 6.
				writer.WriteLine("FFFFFFFFFF" + "FFFFFFFFFFFFFFFFFFFF" + "FFFFFFFFFF" + "FF" + "FFF" + "FFFFFF");
				while (reader.Read())
				{
					outputLine = reader[0].ToString().PadLeft(10, '0');
					outputLine +=  "B" ;
					outputLine = outputLine + reader[1].ToString().PadLeft(20, '0');
					outputLine +=  "B" ;
					outputLine = outputLine + reader[2].ToString().PadLeft(10, '0');
					outputLine +=  "B" ;
					outputLine = outputLine + reader[3].ToString().PadLeft(2, '0');
					outputLine +=  "B" ;
					outputLine = outputLine + reader[4].ToString().PadLeft(3, '0');
					outputLine +=  "B" ;
					outputLine = outputLine + reader[5].ToString();
					writer.WriteLine(outputLine);
				}
				reader.Close();
				// Only the first 4 chars of annee set the order. Rows within the same value keep
				// no guaranteed order, and that order decides how the nofiness groups below are
				// split.
				command.CommandText = "select finessgeo,nofiness,nolisterss,norum,moi,annee from rapss";
				command.CommandText += " order by substr(annee,1,4) ";
				reader = command.ExecuteReader();
				string readerNofiness = string.Empty;
				string previousNofiness = string.Empty;
				int finessIndex = 0;
				while (reader.Read())
				{
					readerNofiness = reader[1].ToString();
					// The index goes up each time nofiness differs from the previous row. Rows A,
					// A, B give a base plus 1, plus 1 and plus 2, padded to 10 digits.
					if (readerNofiness != previousNofiness)
					{
						finessIndex++;
						compteur = Quatevia.Pmsi.LamdaHad.Metier.Moteur.CompteurReindexationRapss + finessIndex;
					}
					outputLine = compteur.ToString().PadLeft(10, '0');
					outputLine +=  "B" ;
					outputLine = outputLine + reader[1].ToString().PadLeft(20, '0');
					outputLine +=  "B" ;
					outputLine = outputLine + reader[2].ToString().PadLeft(10, '0');
					outputLine +=  "B" ;
					outputLine = outputLine + reader[3].ToString().PadLeft(2, '0');
					outputLine +=  "B" ;
					outputLine = outputLine + reader[4].ToString().PadLeft(3, '0');
					outputLine +=  "B" ;
					outputLine = outputLine + reader[5].ToString();
					writer.WriteLine(outputLine);
					previousNofiness = readerNofiness;
				}
				return true;
			}
			catch (Exception exception)
			{
				outputLine = "Création du fichier RAPSS index après impossible !!" ;
				outputLine = outputLine + Environment.NewLine + Environment.NewLine + exception.Message;
				MessageBox.Show(outputLine, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (writer != null)
				{
					writer.Close();
				}
				if (connection != null && connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
			}
		}
		#endregion

		#region Méthodes transverses

		/// <summary>
		/// Replaces the file at filePath with the sorted copy that SortMedFile leaves at
		/// MedTriéSvg.txt in the workspace, then deletes that copy. There is no catch here, so IO
		/// exceptions reach the caller's handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool PrepareFile(string filePath) // Déplacement de fichiers avant anonymisation
		{
			// A false result from the sort leaves the original file untouched.
			if (!FileExport.ExportValidator.SortMedFile(filePath))
			{
				return false;
			}
			// This path must already hold the sorted output. If it is missing, File.Copy throws
			// after the original file has been deleted.
			string savedPath = Quatevia.Pmsi.LamdaHad.Metier.PathRegistry.WorkspaceFolder + "MedTriéSvg.txt";
			File.Delete(filePath);
			File.Copy(savedPath, filePath);
			File.Delete(savedPath);
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool WriteLamdaCorrespondences() // Anonymisation des correspondances lamda modif
		{
			// Exports corresptableunique rows to the Lamda update file and to a log file, one line
			// each per row, in cle order.
			SQLiteConnection connection = null;
			SQLiteCommand command = null;
			SQLiteDataReader reader = null;
			StreamWriter lamdaWriter = null;
			StreamWriter logWriter = null;
			string outputLine = null;
			try
			{
				string connectionString;
				string query;
				connectionString = "data source=" + Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + ";Version=3;";
				connection = new SQLiteConnection(connectionString);
				connection.Open();
				command = connection.CreateCommand();
				query = "select cast(cle as text),correspfictive,nofhsfictif,nolistfictif,nolucfictif,annee,nofs from corresptableunique ";
				// Limiting cle to 1 through 99999 keeps it at 5 digits or fewer, so PadLeft(5)
				// gives exactly 5 chars. Only rows whose canonoriginal is longer than 5 chars are
				// kept.
				query = query + "where (cle >= 1 and cle <= 99999) ";
				query = query + "and length(canonoriginal) > 5 ";
				query = query + "order by cle ";
				command.CommandText = query;
				reader = command.ExecuteReader();
				lamdaWriter = new StreamWriter(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierLamdaModif, false, System.Text.Encoding.Default);
				logWriter = new StreamWriter(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierLamdaModifLog, false, System.Text.Encoding.Default);
				while (reader.Read())
				{
					// The line format is ChaineNoFiness_cle_nolist-noluc-annee-nofs. For example,
					// cle 42, nolistfictif 7 and nolucfictif 3 give
					// ChaineNoFiness_00042_0007-0003- followed by annee, a dash and nofs.
					outputLine = Quatevia.Pmsi.LamdaHad.Metier.Moteur.ChaineNoFiness + "_" + reader[0].ToString().PadLeft(5, '0') + "_";
					outputLine = outputLine + reader[3].ToString().PadLeft(4, '0') + "-";
					outputLine = outputLine + reader[4].ToString().PadLeft(4, '0') + "-";
					outputLine = outputLine + reader[5].ToString() + "-";
					outputLine = outputLine + reader[6].ToString();
					lamdaWriter.WriteLine(outputLine);
					// The log line has cle padded to 10, then correspfictive and the other
					// fictitious fields separated by 'S'. nofhsfictif and nolistfictif are written
					// side by side with no separator between them.
					outputLine = reader[0].ToString().PadLeft(10, '0') + "S";
					outputLine = outputLine + reader[1].ToString() + "S";
					outputLine = outputLine + reader[2].ToString();
					outputLine = outputLine + reader[3].ToString() + "S";
					outputLine = outputLine + reader[4].ToString() + "S";
					outputLine = outputLine + reader[5].ToString() + "S";
					outputLine = outputLine + reader[6].ToString();
					logWriter.WriteLine(outputLine);
				}
				return true;
			}
			catch (Exception exception)
			{
				outputLine = "Création Lamda_Mise à Jour.txt impossible !!" ;
				outputLine = outputLine + Environment.NewLine + Environment.NewLine + exception.Message;
				MessageBox.Show(outputLine, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				if (lamdaWriter != null)
				{
					lamdaWriter.Close();
				}
				if (logWriter != null)
				{
					logWriter.Close();
				}
				if (connection != null && connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
			}
		}
		#endregion
	}
}
