using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Windows.Forms;
using Quatevia.Pmsi.LamdaHad.Donnees;

namespace Installer
{
	internal class DatabaseInstaller
	{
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
			if (!CreateMedicamentHistoryTable())
			{
				return false;
			}
			return true;
		}

		public static bool CreateMedicamentDatabase()
		{
			SQLiteConnection sQLiteConnection = null;
			SQLiteCommand sQLiteCommand = null;
			string text = string.Empty;
			try
			{
				string chaineConnexionSQLite = "Data Source = " + paramSQLite.baseSQLite + "; Version = 3;";
				sQLiteConnection = new SQLiteConnection(chaineConnexionSQLite);
				sQLiteConnection.Open();
				sQLiteCommand = sQLiteConnection.CreateCommand();
				sQLiteCommand.CommandText = "CREATE TABLE RepMedFic(IdeEnrgMed INTEGER " + string.Format(" PRIMARY KEY, egaActeOrigine CHAR ({0}), egaActeSum CHAR ({0})", 10) + ")";
				sQLiteCommand.ExecuteNonQuery();
				sQLiteCommand.CommandText = "CREATE TABLE RepMedRum(IdeEnrgMed INTEGER" + string.Format(" PRIMARY KEY, egaActeOrigine  CHAR ({0})", 10) + ")";
				sQLiteCommand.ExecuteNonQuery();
				sQLiteCommand.CommandText = "CREATE TABLE RepMedAutreFichier(IdeEnrgMed INTEGER" + string.Format(" PRIMARY KEY, egaActeOrigine CHAR ({0})", 10) + ")";
				sQLiteCommand.ExecuteNonQuery();
				text = "CREATE TABLE RepAtcFic(IdeEnrgMed INTEGER, egaActeOrigine CHAR (10), egaActeSum CHAR (10), TYPEEnrgMed VARCHAR (5), " + "egaCodeAtc VARCHAR (7), egaLibelleAtc VARCHAR (133),egaMedNomCom VARCHAR (30), egaSuspectIatrogenie CHAR (1), egaVigilanceCipMed INTEGER, egaRegleExclusion CHAR (1));";
				text += "CREATE TABLE RepAtcAutreFichier(IdeEnrgMed INTEGER, egaActeOrigine CHAR (10), egaActeSum CHAR (10), TYPEEnrgMed VARCHAR (5), " + "egaCodeAtc VARCHAR (7), egaLibelleAtc VARCHAR (133),egaMedNomCom VARCHAR (30), egaSuspectIatrogenie CHAR (1), egaVigilanceCipMed INTEGER, egaRegleExclusion CHAR (1) );";
				text += "CREATE TABLE RepAtcRum(IdeEnrgMed INTEGER,egaActeOrigine CHAR (10) ,TYPEEnrgMed VARCHAR (5) ,egaCodeAtc VARCHAR (7), " + "egaLibelleAtc VARCHAR (133), egaMedNomCom VARCHAR (30), egaSuspectIatrogenie CHAR (1), egaVigilanceCipMed INTEGER, egaRegleExclusion CHAR (1));";
				sQLiteCommand.CommandText = text;
				sQLiteCommand.ExecuteNonQuery();
				return true;
			}
			catch (Exception ex)
			{
				string text2 = string.Format("Echec à la création de la table(s) de la base de données.{0}{1}.{0}Lancement du traitement en cours. ", Environment.NewLine, ex.Message);
				MessageBox.Show(text2, "Validation de la base de données", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
				sQLiteCommand.CommandText = "CREATE INDEX IND_FICMED_NUM_ACT_ORI ON RepMedFic (egaActeOrigine);";
				sQLiteCommand.ExecuteNonQuery();
				string text = "CREATE INDEX IND_FICMED_NUM_ACT_UNI ON RepMedFic (egaActeSum);";
				text += "CREATE INDEX IND_RUM_NUM_ACT_ORI ON RepMedRum (egaActeOrigine);";
				text += "CREATE INDEX IND_OthFICMED_NUM_ACT_ORI ON RepMedAutreFichier (egaActeOrigine);";
				text += "CREATE INDEX IND_FICATC_NUM_ACT_ORI ON RepAtcFic (egaActeOrigine);";
				text += "CREATE INDEX IND_FICATC_NUM_ACT_UNI ON RepAtcFic (egaActeSum);";
				sQLiteCommand.CommandText = text;
				sQLiteCommand.ExecuteNonQuery();
				// Médicaments nouveaux, modifiés et supprimés : même séjour, même sous-séquence, même année et même code (début de DDSej)
				string cle = " a.NumSej = i.NumSej AND a.ETABp1 = i.ETABp1 AND a.MedpmsiSej = i.MedpmsiSej AND substr(a.DDSej, 1, 14) = substr(i.DDSej, 1, 14)";
				text = "DROP TABLE IF EXISTS MedNouveaux; DROP TABLE IF EXISTS MedModifies; DROP TABLE IF EXISTS MedSupprimes;";
				text += "CREATE TABLE MedNouveaux AS SELECT i.* FROM MedInterfaceComp i WHERE NOT EXISTS (SELECT 1 FROM MedArchiveComp a WHERE" + cle + ");";
				text += "CREATE TABLE MedModifies AS SELECT i.* FROM MedInterfaceComp i JOIN MedArchiveComp a ON" + cle + " WHERE a.DDSej <> i.DDSej;";
				text += "CREATE TABLE MedSupprimes AS SELECT a.* FROM MedArchiveComp a WHERE NOT EXISTS (SELECT 1 FROM MedInterfaceComp i WHERE" + cle + ");";
				sQLiteCommand.CommandText = text;
				sQLiteCommand.ExecuteNonQuery();
				return true;
			}
			catch (Exception ex)
			{
				string text2 = string.Format("Echec de la création des INDEX de la base de données.{0}{1}.{0}Lancement du traitement en cours. ", Environment.NewLine, ex.Message);
				MessageBox.Show(text2, "Validation de la base de données", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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

		public static bool CreateMedicamentHistoryTable()
		{
			SQLiteConnection sQLiteConnection = null;
			SQLiteCommand sQLiteCommand = null;
			try
			{
				string chaineConnexionSQLite = "Data Source = " + paramSQLite.baseSQLite + "; Version = 3;";
				sQLiteConnection = new SQLiteConnection(chaineConnexionSQLite);
				sQLiteConnection.Open();
				sQLiteCommand = sQLiteConnection.CreateCommand();
				sQLiteCommand.CommandText = "DROP VIEW IF EXISTS CompMedATC;";
				sQLiteCommand.ExecuteNonQuery();
				string text = "CREATE VIEW CompMedATC";
				text += "(";
				text += "egaActeOrigine, egaActeSum, TYPEEnrgMed, egaCodeAtc, egaLibelleAtc, egaMedNomCom, egaSuspectIatrogenie, egaVigilanceCipMed, egaRegleExclusion ";
				text += ")";
				text += "AS ";
				text += "SELECT egaActeOrigine, egaActeSum, TYPEEnrgMed, egaCodeAtc, egaLibelleAtc, egaMedNomCom, egaSuspectIatrogenie, egaVigilanceCipMed, egaRegleExclusion FROM RepAtcFic ";
				sQLiteCommand.CommandText = text;
				sQLiteCommand.ExecuteNonQuery();
				return true;
			}
			catch (Exception ex)
			{
				string text2 = string.Format("Echec à la création de la vue de la base de données.{0}{1}.{0}Lancement du traitement en cours. ", Environment.NewLine, ex.Message);
				MessageBox.Show(text2, "Validation de la base de données", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
