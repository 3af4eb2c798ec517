/*
 * Builds SQLite tables, indexes, difference tables and a view for medicament records so that
 * interface rows can be compared with archive rows. EnsureMedicamentTables starts the build only
 * when the engine flag reports a medicament file, and it sets a second engine flag when the build
 * succeeds. CreateTempTables runs the steps in a fixed order. Each step opens its own connection
 * to paramSQLite.baseSQLite, runs its SQL and closes the connection again. A failing step shows a
 * message box and returns false, and the chain stops at that step without undoing the work of
 * earlier steps.
 */
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Windows.Forms;
using Quatevia.Pmsi.LamdaHad.Donnees;

namespace Installer
{
	internal class DatabaseInstaller
	{
		/// <summary>
		/// Returns true when no medicament file is flagged, even though nothing is built in that
		/// case. BooleenTableMedComparaisonExiste is set only after every step of CreateTempTables
		/// has succeeded.
		/// </summary>
		public static bool EnsureMedicamentTables()
		{
			if (Quatevia.Pmsi.LamdaHad.Metier.Moteur.BooleenPresenceFichierMedicament)
			{
				if (!CreateTempTables())
				{
					return false;
				}
				Quatevia.Pmsi.LamdaHad.Metier.Moteur.BooleenTableMedComparaisonExiste = true;
			}
			return true;
		}

		/// <summary>
		/// The order matters. RepAtcFic must exist before the view that selects from it is created,
		/// and the index step needs the RepMed and RepAtc tables created just before it. The
		/// comparison queries in that step also read MedInterfaceComp and MedArchiveComp.
		/// </summary>
		public static bool CreateTempTables()
		{
			if (!GestionBase.GenererTableMedInterfaceTemp())
			{
				return false;
			}
			if (!GestionBase.GenererTableMedArchiveTemp())
			{
				return false;
			}
			if (!CreateMedicamentDatabase())
			{
				return false;
			}
			if (!CreateMedicamentComparisonTable())
			{
				return false;
			}
			if (!CreateMedicamentAtcView())
			{
				return false;
			}
			return true;
		}

		public static bool CreateMedicamentDatabase()
		{
			SQLiteConnection sQLiteConnection = null;
			SQLiteCommand sQLiteCommand = null;
			string requete = string.Empty;
			try
			{
				string chaineConnexionSQLite = "Data Source = " + paramSQLite.baseSQLite + "; Version = 3;";
				sQLiteConnection = new SQLiteConnection(chaineConnexionSQLite);
				sQLiteConnection.Open();
				sQLiteCommand = sQLiteConnection.CreateCommand();
				// The string.Format inserts 10 into each {0}, giving "CHAR (10)" for both columns.
				// Only RepMedFic gets an egaActeSum column; RepMedRum and RepMedAutreFichier have
				// just the key and egaActeOrigine.
				sQLiteCommand.CommandText = "CREATE TABLE RepMedFic(IdeEnrgMed INTEGER " + string.Format(" PRIMARY KEY, egaActeOrigine CHAR ({0}), egaActeSum CHAR ({0})", 10) + ")";
				sQLiteCommand.ExecuteNonQuery();
				sQLiteCommand.CommandText = "CREATE TABLE RepMedRum(IdeEnrgMed INTEGER" + string.Format(" PRIMARY KEY, egaActeOrigine  CHAR ({0})", 10) + ")";
				sQLiteCommand.ExecuteNonQuery();
				sQLiteCommand.CommandText = "CREATE TABLE RepMedAutreFichier(IdeEnrgMed INTEGER" + string.Format(" PRIMARY KEY, egaActeOrigine CHAR ({0})", 10) + ")";
				sQLiteCommand.ExecuteNonQuery();
				// The three RepAtc tables go into one CommandText separated by semicolons, and
				// System.Data.SQLite runs them one after another. None of them uses IF NOT EXISTS,
				// so running this again on a file that already holds them throws, which leads to
				// the message box and false.
				requete = "CREATE TABLE RepAtcFic(IdeEnrgMed INTEGER, egaActeOrigine CHAR (10), egaActeSum CHAR (10), TYPEEnrgMed VARCHAR (5), " + "egaCodeAtc VARCHAR (7), egaLibelleAtc VARCHAR (133),egaMedNomCom VARCHAR (30), egaSuspectIatrogenie CHAR (1), egaVigilanceCipMed INTEGER, egaRegleExclusion CHAR (1));";
				requete += "CREATE TABLE RepAtcAutreFichier(IdeEnrgMed INTEGER, egaActeOrigine CHAR (10), egaActeSum CHAR (10), TYPEEnrgMed VARCHAR (5), " + "egaCodeAtc VARCHAR (7), egaLibelleAtc VARCHAR (133),egaMedNomCom VARCHAR (30), egaSuspectIatrogenie CHAR (1), egaVigilanceCipMed INTEGER, egaRegleExclusion CHAR (1) );";
				requete += "CREATE TABLE RepAtcRum(IdeEnrgMed INTEGER,egaActeOrigine CHAR (10) ,TYPEEnrgMed VARCHAR (5) ,egaCodeAtc VARCHAR (7), " + "egaLibelleAtc VARCHAR (133), egaMedNomCom VARCHAR (30), egaSuspectIatrogenie CHAR (1), egaVigilanceCipMed INTEGER, egaRegleExclusion CHAR (1));";
				sQLiteCommand.CommandText = requete;
				sQLiteCommand.ExecuteNonQuery();
				return true;
			}
			catch (Exception ex)
			{
				string message = string.Format("Echec à la création de la table(s) de la base de données.{0}{1}.{0}Lancement du traitement en cours. ", Environment.NewLine, ex.Message);
				MessageBox.Show(message, "Validation de la base de données", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			finally
			{
				// Runs on both success and failure: it disposes the command and closes the
				// connection only if it actually opened, so an Open failure leaves nothing to
				// clean up.
				sQLiteCommand?.Dispose();
				if (sQLiteConnection != null && sQLiteConnection.State == System.Data.ConnectionState.Open)
				{
					sQLiteConnection.Close();
				}
			}
		}

		/// <summary>
		/// Despite the index-related message in the catch, this step also rebuilds the three
		/// difference tables. Any failure in either part ends up in the same catch block.
		/// </summary>
		public static bool CreateMedicamentComparisonTable()
		{
			SQLiteConnection sQLiteConnection = null;
			SQLiteCommand sQLiteCommand = null;
			try
			{
				string chaineConnexionSQLite = "Data Source = " + paramSQLite.baseSQLite + "; Version = 3;";
				sQLiteConnection = new SQLiteConnection(chaineConnexionSQLite);
				sQLiteConnection.Open();
				sQLiteCommand = sQLiteConnection.CreateCommand();
				// Creating these indexes has the same rule as the tables: without IF NOT EXISTS, a
				// second run against the same file fails at the first index that already exists.
				sQLiteCommand.CommandText = "CREATE INDEX IND_FICMED_NUM_ACT_ORI ON RepMedFic (egaActeOrigine);";
				sQLiteCommand.ExecuteNonQuery();
				string requete = "CREATE INDEX IND_FICMED_NUM_ACT_UNI ON RepMedFic (egaActeSum);";
				requete += "CREATE INDEX IND_RUM_NUM_ACT_ORI ON RepMedRum (egaActeOrigine);";
				requete += "CREATE INDEX IND_OthFICMED_NUM_ACT_ORI ON RepMedAutreFichier (egaActeOrigine);";
				requete += "CREATE INDEX IND_FICATC_NUM_ACT_ORI ON RepAtcFic (egaActeOrigine);";
				requete += "CREATE INDEX IND_FICATC_NUM_ACT_UNI ON RepAtcFic (egaActeSum);";
				sQLiteCommand.CommandText = requete;
				sQLiteCommand.ExecuteNonQuery();
				// Médicaments nouveaux, modifiés et supprimés : même séjour, même sous-séquence, même année et même code (début de DDSej)
				string cle = " a.NumSej = i.NumSej AND a.ETABp1 = i.ETABp1 AND a.MedpmsiSej = i.MedpmsiSej AND substr(a.DDSej, 1, 14) = substr(i.DDSej, 1, 14)";
				// The difference tables are dropped first, so each run replaces them with a fresh
				// snapshot instead of adding to older rows.
				requete = "DROP TABLE IF EXISTS MedNouveaux; DROP TABLE IF EXISTS MedModifies; DROP TABLE IF EXISTS MedSupprimes;";
				// An interface row is new when no archive row shares the key. The key is NumSej,
				// ETABp1, MedpmsiSej and the first 14 characters of DDSej.
				requete += "CREATE TABLE MedNouveaux AS SELECT i.* FROM MedInterfaceComp i WHERE NOT EXISTS (SELECT 1 FROM MedArchiveComp a WHERE" + cle + ");";
				// A row counts as modified when the keys match but the full DDSej values differ,
				// that is, only after character 14. Identical DDSej values land in none of the
				// three tables. An interface row that matches two archive rows on the key appears
				// once for each match that differs.
				requete += "CREATE TABLE MedModifies AS SELECT i.* FROM MedInterfaceComp i JOIN MedArchiveComp a ON" + cle + " WHERE a.DDSej <> i.DDSej;";
				// The mirror of the first query: archive rows with no matching interface key are
				// copied as deleted.
				requete += "CREATE TABLE MedSupprimes AS SELECT a.* FROM MedArchiveComp a WHERE NOT EXISTS (SELECT 1 FROM MedInterfaceComp i WHERE" + cle + ");";
				sQLiteCommand.CommandText = requete;
				sQLiteCommand.ExecuteNonQuery();
				return true;
			}
			catch (Exception ex)
			{
				string message = string.Format("Echec de la création des INDEX de la base de données.{0}{1}.{0}Lancement du traitement en cours. ", Environment.NewLine, ex.Message);
				MessageBox.Show(message, "Validation de la base de données", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			finally
			{
				sQLiteCommand?.Dispose();
				if (sQLiteConnection != null && sQLiteConnection.State == System.Data.ConnectionState.Open)
				{
					sQLiteConnection.Close();
				}
			}
		}

		public static bool CreateMedicamentAtcView()
		{
			SQLiteConnection sQLiteConnection = null;
			SQLiteCommand sQLiteCommand = null;
			try
			{
				string chaineConnexionSQLite = "Data Source = " + paramSQLite.baseSQLite + "; Version = 3;";
				sQLiteConnection = new SQLiteConnection(chaineConnexionSQLite);
				sQLiteConnection.Open();
				sQLiteCommand = sQLiteConnection.CreateCommand();
				// The view is dropped and recreated so that a rerun does not fail on an existing
				// view. It only lists RepAtcFic rows, with the nine columns named explicitly.
				sQLiteCommand.CommandText = "DROP VIEW IF EXISTS CompMedATC;";
				sQLiteCommand.ExecuteNonQuery();
				string requete = "CREATE VIEW CompMedATC";
				requete += "(";
				requete += "egaActeOrigine, egaActeSum, TYPEEnrgMed, egaCodeAtc, egaLibelleAtc, egaMedNomCom, egaSuspectIatrogenie, egaVigilanceCipMed, egaRegleExclusion ";
				requete += ")";
				requete += "AS ";
				requete += "SELECT egaActeOrigine, egaActeSum, TYPEEnrgMed, egaCodeAtc, egaLibelleAtc, egaMedNomCom, egaSuspectIatrogenie, egaVigilanceCipMed, egaRegleExclusion FROM RepAtcFic ";
				sQLiteCommand.CommandText = requete;
				sQLiteCommand.ExecuteNonQuery();
				return true;
			}
			catch (Exception ex)
			{
				string message = string.Format("Echec à la création de la vue de la base de données.{0}{1}.{0}Lancement du traitement en cours. ", Environment.NewLine, ex.Message);
				MessageBox.Show(message, "Validation de la base de données", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			finally
			{
				sQLiteCommand?.Dispose();
				if (sQLiteConnection != null && sQLiteConnection.State == System.Data.ConnectionState.Open)
				{
					sQLiteConnection.Close();
				}
			}
		}
	}
}
