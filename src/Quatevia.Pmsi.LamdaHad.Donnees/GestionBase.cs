/*
 * Loads text files into tables of a SQLite database and then builds further tables from them with
 * CREATE TABLE ... AS SELECT and INSERT ... SELECT statements. Every method is static and opens
 * its own connection from paramSQLite.StringConnexion plus a database name, then closes it in a
 * finally block, so no connection or transaction is shared between calls. The import methods
 * bulk-insert inside one transaction with a single reused parameterized command and rethrow any
 * failure to the caller. The derivation methods show a warning box and return false instead. Those
 * derivation methods read tables named in paramAImporter and call index steps in Indexation, so
 * their source tables must already exist, which makes the order of calls matter.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;

using System.IO;
using System.Data.SQLite;



namespace Quatevia.Pmsi.LamdaHad.Donnees
{
    /// <summary>
    /// Holds only static methods and a constant, so nothing carries over from one call to the next
    /// except what earlier calls wrote into the database file.
    /// </summary>
    public class GestionBase
    {
        const string SEPARATEUR_POINTVIRGULE = ";";
        /// <summary>
        /// Création de la base SQLite
        /// </summary>
        /// <returns></returns>
        public static bool CreationBase()
        {

            // Creates HadNumSejTra, seeds it with one row and indexes it, in the database named by
            // connectionSQLiteNew rather than the connectionSQLite used by every other method
            // here; returns true on success, or false after a warning box on any exception.
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;

            try
            {

                string nomConnection;
                // The connection string is the shared prefix followed by the database part; every
                // method in the class builds it the same way and opens a fresh connection.
                nomConnection = paramSQLite.StringConnexion + paramSQLite.connectionSQLiteNew;
                conn = new SQLiteConnection(nomConnection);


                
                string nomTable = "HadNumSejTra";

                conn.Open();
                cmd = conn.CreateCommand();
                // No DROP comes before this, so calling it when HadNumSejTra already exists
                // throws; the catch then shows the warning and the method returns false.
                cmd.CommandText = "CREATE TABLE " + nomTable + " (NumSejTra varchar(20), TAG integer)";
                cmd.ExecuteNonQuery();



                // Only TAG is listed in the INSERT, so the single seed row holds TAG 0 and a null
                // NumSejTra.
                using (SQLiteTransaction tr = conn.BeginTransaction())
                {
                    using (SQLiteCommand insert_com = conn.CreateCommand())
                    {
                        SQLiteParameter param1 = new SQLiteParameter();
                        // The table name is concatenated because SQL identifiers can't be bound as
                        // parameters; the value goes through the positional '?' bound to param1.
                        insert_com.CommandText = "INSERT INTO " + nomTable + " (TAG) VALUES (?)";
                        insert_com.Parameters.Add(param1);


                        param1.Value = 0;
                        insert_com.ExecuteNonQuery();

                    }

                    tr.Commit();
                }

                // The index name is "INDEX" followed by the table name, here INDEXHadNumSejTra,
                // and it must not already exist in the database or the statement throws.
                cmd.CommandText = "CREATE INDEX INDEX" + nomTable + " ON " + nomTable + " (NumSejTra);";
                cmd.ExecuteNonQuery();


                return true;
            }
            catch (Exception ex)
            {


                // {0} is the newline inserted twice, which leaves a blank line between the heading
                // text and the exception message in the box.
                string message = string.Format("Une erreur inattendue est survenue :{0}{0}{1}.", Environment.NewLine, ex.Message);

                MessageBox.Show(message, "Erreur inattendue", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            finally
            {
                // This block runs on every path, including after the return in try or in catch;
                // the connection is closed only if it reached the Open state.
                if (cmd != null) cmd.Dispose();
                if (conn != null)
                    if (conn.State == ConnectionState.Open) conn.Close();



            }
        }



        public static void ImporterFichierNoRpssNoLigne(string cheminFichierAImporter)
        {


            // Loads a two-field semicolon file into the table named by
            // paramAImporter.NOM_TABLE_TRA, with field 1 as NumSejTra and field 0 as the integer
            // RssNo; any failure propagates to the caller.
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;
            StreamReader fichierLecteurtxt = null;
          


            // Unlike the other importers, the target table comes from a fixed setting, not from a
            // parameter.
            string nomTable = paramAImporter.NOM_TABLE_TRA;

            try
            {

                #region creation base

                string nomConnection;

                nomConnection = paramSQLite.StringConnexion + paramSQLite.connectionSQLite;

                conn = new SQLiteConnection(nomConnection);


                conn.Open();
                cmd = conn.CreateCommand();
                // There is no DROP before this CREATE, so a second import into the same database
                // throws here before any line is read.
                cmd.CommandText = "CREATE TABLE " + nomTable + " (NumSejTra varchar(20), RssNo integer)";
                cmd.ExecuteNonQuery();



                #endregion



                #region alimentation base

                // One transaction wraps all inserts so SQLite commits once instead of once per
                // row. If a line fails, the transaction is disposed without Commit and its rows
                // are rolled back, but the table created above stays, because it was created
                // outside the transaction.
                using (SQLiteTransaction tr = conn.BeginTransaction())
                {
                    using (SQLiteCommand insert_com = conn.CreateCommand())
                    {

                        // Encoding.Default reads the file in the system default code page. The
                        // reader is opened inside the transaction but closed in finally, not by a
                        // using block.
                        fichierLecteurtxt = new StreamReader(cheminFichierAImporter, Encoding.Default);
                        string ligne = string.Empty;
                        string delimiteur = ";";
                        char[] delimiteur2 = delimiteur.ToCharArray();



                        // Both parameters are created once and added to the command; each loop
                        // pass only overwrites their Value and executes the same statement again.
                        SQLiteParameter param1 = new SQLiteParameter();
                        SQLiteParameter param2 = new SQLiteParameter();

                        insert_com.CommandText = "INSERT INTO " + nomTable + " (NumSejTra, RssNo) VALUES (?,?)";
                        insert_com.Parameters.Add(param1);
                        insert_com.Parameters.Add(param2);

                        while ((ligne = fichierLecteurtxt.ReadLine()) != null)
                        {

                            // Splitting "12;S0001" gives {"12", "S0001"}, which inserts RssNo 12
                            // and NumSejTra "S0001". A line with no ';', including an empty line,
                            // has no index 1 and throws IndexOutOfRangeException; fields after the
                            // second are ignored.
                            string[] tableCaracteres = ligne.Split(delimiteur2);




                            param1.Value = tableCaracteres[1].ToString(); //parametre 1 = NumSejTra
                            // Convert.ToInt32 throws FormatException when field 0 is not a whole
                            // number, for example a header line; that exception leaves the loop
                            // uncommitted and propagates.
                            param2.Value = Convert.ToInt32(tableCaracteres[0]);// parametre 2 = RssNo
                            insert_com.ExecuteNonQuery();




                        }
                    }

                    tr.Commit();
                }
                #endregion





            }
            catch
            {
                // A bare throw rethrows the same exception with its original stack trace, after
                // which finally still closes the reader, the command and the connection.
                throw;
            }
            finally
            {
                // The reader is closed first because it may still be open if a line failed in
                // mid-loop.
                if (fichierLecteurtxt != null) fichierLecteurtxt.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null)
                    if (conn.State == ConnectionState.Open) conn.Close();



            }
        }




        /// <summary>
        /// Importe le fichier T_xxXXXtraXXXXXXXXXXXXXXXX.txt dans la base 
        /// </summary>
        /// <returns></returns>
        public static void ImporterFichierTra(string cheminFichierAImporter, string nomTable)
        {


            // Replaces the table nomTable with the contents of a four-field semicolon file
            // (NumSej, NumSejTra, ASIp1, NoDuree) and then indexes it on NumSejTra and ASIp1; any
            // failure propagates.
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;
            StreamReader fichierLecteurtxt = null;
           


            try
            {

                #region Suppression de la table si elle existe déjà

                string nomConnection;

                nomConnection = paramSQLite.StringConnexion + paramSQLite.connectionSQLite;

                conn = new SQLiteConnection(nomConnection);

                conn.Open();
                cmd = conn.CreateCommand();

                // Dropping first makes the import repeatable: the CREATE TABLE below would
                // otherwise throw on a second run against the same database.
                cmd.CommandText = "DROP TABLE IF EXISTS " + nomTable + ";";


                cmd.ExecuteNonQuery();


                #endregion





                #region alimentation base

                // SQLite does not enforce declared varchar lengths, so values longer than 20
                // characters are stored whole.
                cmd.CommandText = "CREATE TABLE " + nomTable + " (NumSej varchar(20), NumSejTra varchar(20), ASIp1 varchar(20), NoDuree varchar(20))";
                cmd.ExecuteNonQuery();

                // All rows go in under one transaction and one Commit; a failure on any line rolls
                // back every row of this import, leaving the new table empty.
                using (SQLiteTransaction tr = conn.BeginTransaction())
                {
                    using (SQLiteCommand insert_com = conn.CreateCommand())
                    {

                        // The file is opened only after the table has been dropped and recreated,
                        // so a missing file throws FileNotFoundException and leaves an empty table
                        // behind.
                        fichierLecteurtxt = new StreamReader(cheminFichierAImporter, Encoding.Default);
                        string ligne = string.Empty;
                        string delimiteur = ";";
                        char[] delimiteur2 = delimiteur.ToCharArray();



                        SQLiteParameter param1 = new SQLiteParameter();
                        SQLiteParameter param2 = new SQLiteParameter();
                        SQLiteParameter param3 = new SQLiteParameter();
                        SQLiteParameter param4 = new SQLiteParameter();






                        insert_com.CommandText = "INSERT INTO " + nomTable + " (NumSej, NumSejTra, ASIp1,NoDuree) VALUES (?,?,?,?)";
                        insert_com.Parameters.Add(param1);
                        insert_com.Parameters.Add(param2);
                        insert_com.Parameters.Add(param3);
                        insert_com.Parameters.Add(param4);

                        while ((ligne = fichierLecteurtxt.ReadLine()) != null)
                        {

                            // A line "S1;T1;A1;D1" gives four fields that go to NumSej, NumSejTra,
                            // ASIp1 and NoDuree in that order. A line with fewer than four fields
                            // throws IndexOutOfRangeException; extra fields are ignored.
                            string[] tableCaracteres = ligne.Split(delimiteur2);




                            // All four values are kept as text, with no trimming or conversion, so
                            // spaces around the separators are stored as they are.
                            param1.Value = tableCaracteres[0].ToString(); //parametre 1 = NumSej
                            param2.Value = tableCaracteres[1].ToString(); // parametre 2 = NumSejTra
                            param3.Value = tableCaracteres[2].ToString();// parametre 3 = ASIp1
                            param4.Value = tableCaracteres[3].ToString(); // parametre 4 = NoDuree






                            insert_com.ExecuteNonQuery();




                        }
                    }

                    tr.Commit();
                }
                #endregion





                #region indexation base

                // Indexes are created after the bulk load, so the inserts don't have to maintain
                // them row by row; the name INDEX plus the table name must be free in the
                // database.
                cmd.CommandText = "CREATE INDEX INDEX" + nomTable + " ON " + nomTable + " (NumSejTra) ;";
                cmd.ExecuteNonQuery();




                // A second index on ASIp1 uses a different prefix, so its name does not clash with
                // the NumSejTra index of the same table.
                cmd.CommandText = "CREATE INDEX INDEXASIp1" + nomTable + " ON " + nomTable + " (ASIp1) ;";
                cmd.ExecuteNonQuery();



                #endregion





            }
            catch
            {
                throw;
            }
            finally
            {
                // Cleanup mirrors the other importers: the reader, the command and, if open, the
                // connection.
                if (fichierLecteurtxt != null) fichierLecteurtxt.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null)
                    if (conn.State == ConnectionState.Open) conn.Close();



            }
        }


        public static void ImporterFichierSta(string cheminFichierAImporter, string nomTable)
        {


            // Replaces nomTable with a seven-field semicolon file holding stay number, stay TRA
            // number, ETABp1, MedpmsiSej, DDSej, DFSej and ASIp1, then indexes it on NumSej; any
            // failure propagates.
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;
            StreamReader fichierLecteurtxt = null;
          



            try
            {
                #region Suppression de la table si elle existe déjà

                string nomConnection;

                nomConnection = paramSQLite.StringConnexion + paramSQLite.connectionSQLite;

                conn = new SQLiteConnection(nomConnection);

                conn.Open();
                cmd = conn.CreateCommand();

                // Dropping before creating lets the import run again on the same database without
                // the CREATE failing.
                cmd.CommandText = "DROP TABLE IF EXISTS " + nomTable + ";";

                cmd.ExecuteNonQuery();


                #endregion



                #region alimentation base

                // The same seven-column layout is used by ImporterFichierRapssComp, which copies
                // four of these columns from this table into its own.
                cmd.CommandText = "CREATE TABLE " + nomTable + " (NumSej varchar(20), NumSejTra varchar(20), ETABp1 varchar(20), MedpmsiSej varchar(20), DDSej varchar(20), DFSej varchar(20), ASIp1 varchar(20))";
                cmd.ExecuteNonQuery();

                using (SQLiteTransaction tr = conn.BeginTransaction())
                {
                    using (SQLiteCommand insert_com = conn.CreateCommand())
                    {

                        fichierLecteurtxt = new StreamReader(cheminFichierAImporter, Encoding.Default);
                        string ligne = string.Empty;
                        string delimiteur = ";";
                        char[] delimiteur2 = delimiteur.ToCharArray();



                        SQLiteParameter param1 = new SQLiteParameter();
                        SQLiteParameter param2 = new SQLiteParameter();
                        SQLiteParameter param3 = new SQLiteParameter();
                        SQLiteParameter param4 = new SQLiteParameter();
                        SQLiteParameter param5 = new SQLiteParameter();
                        SQLiteParameter param6 = new SQLiteParameter();
                        SQLiteParameter param7 = new SQLiteParameter();






                        insert_com.CommandText = "INSERT INTO " + nomTable + " (NumSej, NumSejTra, ETABp1,MedpmsiSej,DDSej,DFSej,ASIp1) VALUES (?,?,?,?,?,?,?)";
                        insert_com.Parameters.Add(param1);
                        insert_com.Parameters.Add(param2);
                        insert_com.Parameters.Add(param3);
                        insert_com.Parameters.Add(param4);
                        insert_com.Parameters.Add(param5);
                        insert_com.Parameters.Add(param6);
                        insert_com.Parameters.Add(param7);

                        while ((ligne = fichierLecteurtxt.ReadLine()) != null)
                        {

                            // "S1;T1;E1;M1;D1;F1;A1" maps field 0 to NumSej through field 6 to
                            // ASIp1 in column order; fewer than seven fields throws
                            // IndexOutOfRangeException and rolls back the whole load.
                            string[] tableCaracteres = ligne.Split(delimiteur2);




                            param1.Value = tableCaracteres[0].ToString(); //parametre 1 = NumSej
                            param2.Value = tableCaracteres[1].ToString(); // parametre 2 = NumSejTra
                            param3.Value = tableCaracteres[2].ToString();// parametre 3 = ETABp1
                            param4.Value = tableCaracteres[3].ToString();// parametre 4 = MedpmsiSej
                            param5.Value = tableCaracteres[4].ToString();// parametre 5 = DDSej
                            param6.Value = tableCaracteres[5].ToString();// parametre 6 = DFSej
                            param7.Value = tableCaracteres[6].ToString(); // parametre 7 = ASIp1








                            insert_com.ExecuteNonQuery();




                        }
                    }

                    tr.Commit();
                }
                #endregion





                #region indexation base

                // Only NumSej is indexed here, so lookups on NumSejTra, ETABp1 or MedpmsiSej, as
                // done in ImporterFichierRapssComp, scan the table.
                cmd.CommandText = "CREATE INDEX INDEX" + nomTable + " ON " + nomTable + " (NumSej) ;";

                cmd.ExecuteNonQuery();



                #endregion




            }
            catch
            {
                throw;
            }
            finally
            {
                if (fichierLecteurtxt != null) fichierLecteurtxt.Close();
                if (cmd != null) cmd.Dispose();
                // Here the connection is closed without first checking its state; calling Close on
                // a DbConnection that is not open does nothing.
                if (conn != null) conn.Close();



            }
        }



        public static void ImporterFichierRapssComp(string cheminFichierAImporter, string nomTable, string nomTableSta)
        {


            // Builds nomTable by reading a three-field semicolon file and, for each line, copying
            // matching rows of nomTableSta with some columns replaced by the line's own values;
            // any failure propagates.
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;
            StreamReader fichierLecteurtxt = null;
          



            try
            {

                #region Suppression de la table si elle existe déjà

                string nomConnection;

                nomConnection = paramSQLite.StringConnexion + paramSQLite.connectionSQLite;

                conn = new SQLiteConnection(nomConnection);

                conn.Open();
                cmd = conn.CreateCommand();

                // Only the target is dropped; nomTableSta must already exist, or the first insert
                // throws.
                cmd.CommandText = "DROP TABLE IF EXISTS " + nomTable + ";";
                cmd.ExecuteNonQuery();


                #endregion



                #region alimentation base

                // The target gets the same seven columns as the table written by
                // ImporterFichierSta, so nomTableSta and this table share one layout.
                cmd.CommandText = "CREATE TABLE " + nomTable + " (NumSej varchar(20), NumSejTra varchar(20), ETABp1 varchar(20), MedpmsiSej varchar(20), DDSej varchar(20), DFSej varchar(20), ASIp1 varchar(20))";
                cmd.ExecuteNonQuery();

                using (SQLiteTransaction tr = conn.BeginTransaction())
                {
                    using (SQLiteCommand insert_com = conn.CreateCommand())
                    {

                        fichierLecteurtxt = new StreamReader(cheminFichierAImporter, Encoding.Default);
                        string ligne = string.Empty;
                        string delimiteur = ";";
                        char[] delimiteur2 = delimiteur.ToCharArray();



                        SQLiteParameter paramNumSej = new SQLiteParameter();
                        SQLiteParameter param2 = new SQLiteParameter();
                        SQLiteParameter param3 = new SQLiteParameter();
                        SQLiteParameter param4 = new SQLiteParameter();
                        SQLiteParameter param5 = new SQLiteParameter();
                        SQLiteParameter param6 = new SQLiteParameter();





                        // This is an INSERT ... SELECT, not INSERT ... VALUES: each execution
                        // inserts one row for every row of nomTableSta that passes the WHERE
                        // clause, which may be none or several.
                        insert_com.CommandText = "INSERT INTO " + nomTable + " ( NumSej, NumSejTra, ETABp1,MedpmsiSej,DDSej,DFSej,ASIp1) ";


                        // The first two placeholders supply NumSej and NumSejTra of the inserted
                        // rows; ETABp1, MedpmsiSej, DDSej and DFSej are copied from nomTableSta,
                        // and the third placeholder supplies ASIp1.
                        insert_com.CommandText += "SELECT ?, ?, ";

                        insert_com.CommandText += "ETABp1, MedpmsiSej, DDSej, DFSej, ? FROM " + nomTableSta;

                        // The last three placeholders filter nomTableSta on NumSejTra, ETABp1 and
                        // MedpmsiSej, so a row is copied only when all three are equal.
                        insert_com.CommandText += " WHERE " + nomTableSta + ".NumSejTra = ?";

                        insert_com.CommandText += " AND " + nomTableSta + ".ETABp1 = ?";

                        insert_com.CommandText += " AND " + nomTableSta + ".MedpmsiSej = ?";

                        // SQLite binds unnamed '?' placeholders by position, so the order of these
                        // Add calls must follow the order of the placeholders in the text above.
                        insert_com.Parameters.Add(paramNumSej);
                        insert_com.Parameters.Add(param2);
                        insert_com.Parameters.Add(param3);
                        insert_com.Parameters.Add(param4);
                        insert_com.Parameters.Add(param5);
                        insert_com.Parameters.Add(param6);



                        while ((ligne = fichierLecteurtxt.ReadLine()) != null)
                        {

                            string[] tableCaracteres = ligne.Split(delimiteur2);



                            // Fields 0, 1 and 2 each fill two placeholders. For "N1;T1;A1",
                            // inserted rows get NumSej N1, NumSejTra T1 and ASIp1 A1, taken from
                            // nomTableSta rows whose NumSejTra is N1, ETABp1 is T1 and MedpmsiSej
                            // is A1.
                            paramNumSej.Value = tableCaracteres[0].ToString(); //parametre 1 = NumSejRPSS
                            param2.Value = tableCaracteres[1].ToString(); //parametre 2 = NumSejTra
                            param3.Value = tableCaracteres[2].ToString(); // parametre 3 = ASI1


                            param4.Value = tableCaracteres[0].ToString(); //parametre 4 = NumSej
                            param5.Value = tableCaracteres[1].ToString(); //parametre 5 = NumSejTra
                            param6.Value = tableCaracteres[2].ToString(); // parametre 6 = ASI1





                            // A line matching no row of nomTableSta adds nothing and raises no
                            // error, so lines can be lost silently.
                            insert_com.ExecuteNonQuery();




                        }
                    }

                    tr.Commit();
                }
                #endregion





            }
            catch
            {
                throw;
            }
            finally
            {
                if (fichierLecteurtxt != null) fichierLecteurtxt.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null)
                    if (conn.State == ConnectionState.Open) conn.Close();



            }
        }





        public static void ImporterFichierLegComp(string cheminFichierAImporter, string nomTable)
        {


            // Replaces nomTable with a three-field semicolon file (NumLeg, NumSej, DDsej); when
            // the file is absent, the table is only dropped.
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;
            StreamReader fichierLecteurtxt = null;
           


            try
            {
                #region Suppression de la table si elle existe déjà

                string nomConnection;

                nomConnection = paramSQLite.StringConnexion + paramSQLite.connectionSQLite;

                conn = new SQLiteConnection(nomConnection);

                conn.Open();
                cmd = conn.CreateCommand();

                // The drop happens before the existence check, so after a run without the file, no
                // table of this name remains.
                cmd.CommandText = "DROP TABLE IF EXISTS " + nomTable + ";";

                cmd.ExecuteNonQuery();


                #endregion





                // A missing file is treated as an allowed, partial import rather than an error.
                if (!File.Exists(cheminFichierAImporter))
                {

                    // Returning from inside try still runs finally, which disposes the command and
                    // closes the connection.
                    return;
                }




                #region alimentation base

                // Declared column DDsej differs only in letter case from DDSej elsewhere; SQLite
                // column names are case-insensitive, so both spellings refer to the same column in
                // queries.
                cmd.CommandText = "CREATE TABLE " + nomTable + " (NumLeg varchar(20), NumSej varchar(20), DDsej varchar(20))";
                cmd.ExecuteNonQuery();

                using (SQLiteTransaction tr = conn.BeginTransaction())
                {
                    using (SQLiteCommand insert_com = conn.CreateCommand())
                    {

                        fichierLecteurtxt = new StreamReader(cheminFichierAImporter, Encoding.Default);
                        string ligne = string.Empty;
                        string delimiteur = ";";
                        char[] delimiteur2 = delimiteur.ToCharArray();



                        SQLiteParameter param1 = new SQLiteParameter();
                        SQLiteParameter param2 = new SQLiteParameter();
                        SQLiteParameter param3 = new SQLiteParameter();






                        insert_com.CommandText = "INSERT INTO " + nomTable + " (NumLeg, NumSej,DDsej) VALUES (?,?,?)";
                        insert_com.Parameters.Add(param1);
                        insert_com.Parameters.Add(param2);
                        insert_com.Parameters.Add(param3);

                        while ((ligne = fichierLecteurtxt.ReadLine()) != null)
                        {

                            // "L1;S1;D1" stores NumLeg L1, NumSej S1 and DDsej D1; fewer than
                            // three fields throws and rolls back every row of the file.
                            string[] tableCaracteres = ligne.Split(delimiteur2);




                            param1.Value = tableCaracteres[0].ToString(); //parametre 1 = NumLeg
                            param2.Value = tableCaracteres[1].ToString(); //parametre 2 = NumSej
                            param3.Value = tableCaracteres[2].ToString();// parametre 3 = DDSej







                            insert_com.ExecuteNonQuery();




                        }
                    }

                    tr.Commit();
                }
                #endregion





            }
            catch
            {
                throw;
            }
            finally
            {
                if (fichierLecteurtxt != null) fichierLecteurtxt.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null)
                    if (conn.State == ConnectionState.Open) conn.Close();



            }
        }




        /// <summary>
        /// Importe le fichier T_xxXXXanoXXXXXXXXXXXXXXXX.txt dans la base 
        /// </summary>
        /// <returns></returns>
        public static void ImporterFichierAnoComp(string cheminFichierAImporter, string nomTable, string nomTableComp)
        {


            // Drops both nomTable and nomTableComp, then loads a two-field semicolon file (NumLeg,
            // DIR) into nomTable; any failure propagates.
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;
            StreamReader fichierLecteurtxt = null;
           

            try
            {
                #region Suppression de la table si elle existe déjà

                string nomConnection;

                nomConnection = paramSQLite.StringConnexion + paramSQLite.connectionSQLite;

                conn = new SQLiteConnection(nomConnection);

                conn.Open();
                cmd = conn.CreateCommand();

                cmd.CommandText = "DROP TABLE IF EXISTS " + nomTable + ";";

                cmd.ExecuteNonQuery();




                #endregion

                #region Suppression de la table compl si elle existe déjà


                // nomTableComp is only dropped here and nothing in this method creates it again,
                // so after the call it no longer exists.
                cmd.CommandText = "DROP TABLE IF EXISTS " + nomTableComp + ";";

                cmd.ExecuteNonQuery();


                #endregion




                #region alimentation base

                // DIR is declared varchar(32), but like every varchar here its length is not
                // enforced by SQLite.
                cmd.CommandText = "CREATE TABLE " + nomTable + " (NumLeg varchar(20), DIR varchar(32))";
                cmd.ExecuteNonQuery();

                using (SQLiteTransaction tr = conn.BeginTransaction())
                {
                    using (SQLiteCommand insert_com = conn.CreateCommand())
                    {

                        // There is no existence check before opening, so a missing file throws
                        // FileNotFoundException after the table has been recreated empty.
                        fichierLecteurtxt = new StreamReader(cheminFichierAImporter, Encoding.Default);
                        string ligne = string.Empty;
                        string delimiteur = ";";
                        char[] delimiteur2 = delimiteur.ToCharArray();



                        SQLiteParameter param1 = new SQLiteParameter();
                        SQLiteParameter param2 = new SQLiteParameter();








                        insert_com.CommandText = "INSERT INTO " + nomTable + " (NumLeg, DIR) VALUES (?,?)";
                        insert_com.Parameters.Add(param1);
                        insert_com.Parameters.Add(param2);


                        while ((ligne = fichierLecteurtxt.ReadLine()) != null)
                        {

                            // "L1;2A" stores NumLeg L1 and DIR "2A". RenseignerTablesAnoComp later
                            // routes rows by the first character of DIR, so leading spaces in that
                            // field change where a row goes.
                            string[] tableCaracteres = ligne.Split(delimiteur2);




                            param1.Value = tableCaracteres[0].ToString(); //parametre 1 = NumLeg
                            param2.Value = tableCaracteres[1].ToString();// parametre 2 = DIR







                            insert_com.ExecuteNonQuery();




                        }
                    }

                    tr.Commit();
                }
                #endregion



            }
            catch
            {
                throw;
            }
            finally
            {
                if (fichierLecteurtxt != null) fichierLecteurtxt.Close();
                // The connection is closed without checking its state; the reader is closed first
                // if it was opened.
                if (conn != null) conn.Close();



            }
        }





        /// <summary>
        /// Importe le fichier T_xxXXXHospPmsiXXXXXXXXXXXXXXXX.txt dans la base 
        /// </summary>
        /// <returns></returns>
        public static void ImporterFichierHospPmsi(string cheminFichierAImporter,string nomTable, string tableImport)
        {


            // Replaces nomTable with a fixed-width file, reading the first 20 characters as NumSej
            // and the next 20 as HashNumSej; when the file is absent, it copies those two columns
            // from tableImport instead.
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;
            StreamReader fichierLecteurtxt = null;
           

            // Declared outside try and kept per line; it only serves the padding check below.
            int longueurLigne = 0;
            try
            {

                #region Suppression de la table si elle existe déjà

                string nomConnection;

                nomConnection = paramSQLite.StringConnexion + paramSQLite.connectionSQLite;

                conn = new SQLiteConnection(nomConnection);

                conn.Open();
                cmd = conn.CreateCommand();

                // The drop runs before the file check, so both branches below start from an absent
                // table.
                cmd.CommandText = "DROP TABLE IF EXISTS " + nomTable + ";";

                cmd.ExecuteNonQuery();


                #endregion

                //import fracmentaire 
                if (!File.Exists(cheminFichierAImporter))
                {

                    //creation de la table manquante à partir de la table d'import

                    cmd.CommandText = "CREATE TABLE IF NOT EXISTS " + nomTable + " AS ";

                    // CREATE TABLE ... AS SELECT builds the table and its rows in one statement;
                    // tableImport must exist and have NumSej and HashNumSej columns, or this
                    // throws.
                    cmd.CommandText = cmd.CommandText + "SELECT NumSej, HashNumSej FROM " + tableImport + ";";


                    // The copied table takes its column types from the SELECT, not the varchar(20)
                    // declarations used in the file branch.
                    cmd.ExecuteNonQuery();


                    // The fallback ends the method here; finally still runs and releases the
                    // command and connection.
                    return;

                }





                #region alimentation base

                // This CREATE is reached only when the file exists, and it needs no IF NOT EXISTS
                // because the table was dropped above.
                cmd.CommandText = "CREATE TABLE " + nomTable + " (NumSej varchar(20), HashNumSej varchar(20))";
                cmd.ExecuteNonQuery();

                using (SQLiteTransaction tr = conn.BeginTransaction())
                {
                    using (SQLiteCommand insert_com = conn.CreateCommand())
                    {

                        fichierLecteurtxt = new StreamReader(cheminFichierAImporter, Encoding.Default);
                        string ligne = string.Empty;
                        string numSej = null;
                        string hashNumSej = null;



                        SQLiteParameter param1 = new SQLiteParameter();
                        SQLiteParameter param2 = new SQLiteParameter();






                        insert_com.CommandText = "INSERT INTO " + nomTable + " (NumSej,  HashNumSej) VALUES (?,?)";
                        insert_com.Parameters.Add(param1);
                        insert_com.Parameters.Add(param2);


                        // Fields are cut by position, not split on a separator, so any ';' in the
                        // line is kept as data.
                        while ((ligne = fichierLecteurtxt.ReadLine()) != null)
                        {

                            // Length is measured before padding; lines at or over longueurHospPmsi
                            // are kept unchanged.
                            longueurLigne = ligne.Length;

                            // Padding with spaces up to longueurHospPmsi keeps the Substring calls
                            // in range for short lines. This holds only when longueurHospPmsi is
                            // at least 40, since Substring(20, 20) needs 40 characters.
                            if (longueurLigne < paramSQLite.Champs.longueurHospPmsi){
                               ligne = ligne.PadRight(paramSQLite.Champs.longueurHospPmsi);
                            }


                            // With longueurHospPmsi 40, a 25-character line is padded to 40, so
                            // NumSej is characters 0-19 and HashNumSej is characters 20-24
                            // followed by 15 spaces.
                            numSej = ligne.Substring(0, 20);
                            // Trailing spaces, including padding, are stored as they are, so joins
                            // on HashNumSej must compare the padded form.
                            hashNumSej = ligne.Substring(20, 20);





                            // Both values are passed as 20-character strings, and the inserted
                            // rows keep that exact width.
                            param1.Value = numSej; //parametre 1 = NumSej
                            param2.Value = hashNumSej; // parametre 2 = HashNumSej



                            insert_com.ExecuteNonQuery();




                        }
                    }

                    // The whole file is committed at once; any failing line rolls back all rows
                    // and leaves an empty table.
                    tr.Commit();
                }
                #endregion





            }
            catch
            {
                throw;
            }
            finally
            {
                if (fichierLecteurtxt != null) fichierLecteurtxt.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null)
                    if (conn.State == ConnectionState.Open) conn.Close();



            }
        }




        public static void ImporterFichierFichComp(string cheminFichierAImporter, string nomTable)
        {

            // Replaces nomTable with a four-field semicolon file (NumSej, ETABp1, MedpmsiSej,
            // DDSej); when the file is absent, the table is only dropped.
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;
            StreamReader fichierLecteurtxt = null;
          


            try
            {

                #region Suppression de la table si elle existe déjà

                string nomConnection;

                nomConnection = paramSQLite.StringConnexion + paramSQLite.connectionSQLite;

                conn = new SQLiteConnection(nomConnection);

                conn.Open();
                cmd = conn.CreateCommand();

                // Dropping comes first, so even when the import is skipped, any earlier contents
                // of nomTable are gone.
                cmd.CommandText = "DROP TABLE IF EXISTS " + nomTable + ";";

                cmd.ExecuteNonQuery();

                #endregion




                #region import

                //gestion des imports fragmentaires
                if (!File.Exists(cheminFichierAImporter))
                {
                    // Leaves without creating the table, so later queries that read nomTable must
                    // allow for it being absent.
                    return;
                }


                #endregion





                #region alimentation base

                // DDSej is declared wider than the other columns, but SQLite ignores declared
                // lengths, so this changes nothing about what can be stored.
                cmd.CommandText = "CREATE TABLE " + nomTable + " (NumSej varchar(20), ETABp1 varchar(20), MedpmsiSej varchar(20), DDSej varchar(100))";
                cmd.ExecuteNonQuery();

                using (SQLiteTransaction tr = conn.BeginTransaction())
                {
                    using (SQLiteCommand insert_com = conn.CreateCommand())
                    {

                        fichierLecteurtxt = new StreamReader(cheminFichierAImporter, Encoding.Default);
                        string ligne = string.Empty;
                        string delimiteur = ";";
                        char[] delimiteur2 = delimiteur.ToCharArray();



                        SQLiteParameter param1 = new SQLiteParameter();
                        SQLiteParameter param2 = new SQLiteParameter();
                        SQLiteParameter param3 = new SQLiteParameter();
                        SQLiteParameter param4 = new SQLiteParameter();





                        insert_com.CommandText = "INSERT INTO " + nomTable + " ( NumSej,ETABp1,MedpmsiSej,DDSej) VALUES (?,?,?,?) ";


                        insert_com.Parameters.Add(param1);
                        insert_com.Parameters.Add(param2);
                        insert_com.Parameters.Add(param3);
                        insert_com.Parameters.Add(param4);


                        while ((ligne = fichierLecteurtxt.ReadLine()) != null)
                        {

                            // "S1;E1;M1;D1" fills NumSej, ETABp1, MedpmsiSej and DDSej in that
                            // order; fewer than four fields throws IndexOutOfRangeException and
                            // rolls back the load.
                            string[] tableCaracteres = ligne.Split(delimiteur2);



                            param1.Value = tableCaracteres[0].ToString(); //parametre 1 = NumSej
                            param2.Value = tableCaracteres[1].ToString();// parametre 2 = ETABp1
                            param3.Value = tableCaracteres[2].ToString(); // parametre 3 = MedpmsiSej
                            param4.Value = tableCaracteres[3].ToString(); // parametre 4 = DDSej





                            insert_com.ExecuteNonQuery();




                        }
                    }

                    tr.Commit();
                }
                #endregion





            }
            catch
            {
                throw;
            }
            finally
            {
                if (fichierLecteurtxt != null) fichierLecteurtxt.Close();
                // The command is not disposed here; only the reader and, if open, the connection
                // are released.
                if (conn != null)
                    if (conn.State == ConnectionState.Open) conn.Close();



            }
        }



        
        /// <summary>
        /// Rensegne les tables T_xxXXXtraArchiveComp et T_xxXXXtraInterfaceComp 
        /// </summary>
        /// <returns></returns>
        public static bool RenseignerTablesAnoComp()
        {
           
            // Splits the joined ano, leg and tra rows into two new tables according to the first
            // character of DIR; returns false after a warning box on any error.
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;


            try
            {

                string nomConnection;
                nomConnection = paramSQLite.StringConnexion + paramSQLite.connectionSQLite;
                conn = new SQLiteConnection(nomConnection);

                conn.Open();
                cmd = conn.CreateCommand();



                // Each output row holds every ano column plus HashNumSej, NumSejTra, ASIp1 and
                // NoDuree from the tra table named by NOM_TABLE_TRA_NAME.
                string requete = "CREATE TABLE " + paramAImporter.NOM_TABLE_ANO_ARCHIVE_COMP + " AS SELECT "+paramAImporter.NOM_TABLE_ANO_COMP_NAME+".*, "+paramAImporter.NOM_TABLE_TRA_NAME+".HashNumSej,"+
                                                                              paramAImporter.NOM_TABLE_TRA_NAME+".NumSejTra, "+paramAImporter.NOM_TABLE_TRA_NAME+".ASIp1, "+paramAImporter.NOM_TABLE_TRA_NAME+".NoDuree ";

                // Inner joins keep an ano row only when its NumLeg exists in the leg table and
                // that leg row's NumSej exists in the tra table; several matches on either side
                // yield several output rows.
                requete += "FROM "+paramAImporter.NOM_TABLE_TRA_NAME+" INNER JOIN ("+paramAImporter.NOM_TABLE_ANO_COMP_NAME+" INNER JOIN "+paramAImporter.NOM_TABLE_LEG+" ON "+paramAImporter.NOM_TABLE_ANO_COMP_NAME+".NumLeg="+ paramAImporter.NOM_TABLE_LEG+".NumLeg) ON "+paramAImporter.NOM_TABLE_TRA_NAME+".NumSej="+ paramAImporter.NOM_TABLE_LEG+".NumSej ";

                // The archive table takes rows whose DIR starts with '2' or '3', for example "2A"
                // or "31".
                requete += "WHERE "+paramAImporter.NOM_TABLE_ANO_COMP_NAME+".DIR like '2%' OR "+paramAImporter.NOM_TABLE_ANO_COMP_NAME+".DIR like '3%';";

                // The interface table takes the remaining non-empty DIR values, for example "5".
                // An empty DIR lands in neither table, and a null DIR also lands in neither,
                // because LIKE and <> on null give null.
                requete += "CREATE TABLE " + paramAImporter.NOM_TABLE_ANO_INTERFACE_COMP + " AS SELECT " + paramAImporter.NOM_TABLE_ANO_COMP_NAME + ".*, " + paramAImporter.NOM_TABLE_TRA_NAME + ".HashNumSej," +
                                                                              paramAImporter.NOM_TABLE_TRA_NAME + ".NumSejTra, " + paramAImporter.NOM_TABLE_TRA_NAME + ".ASIp1, " + paramAImporter.NOM_TABLE_TRA_NAME + ".NoDuree " +
                                                                            "FROM " + paramAImporter.NOM_TABLE_TRA_NAME + " INNER JOIN (" + paramAImporter.NOM_TABLE_ANO_COMP_NAME + " INNER JOIN " + paramAImporter.NOM_TABLE_LEG + " ON " + paramAImporter.NOM_TABLE_ANO_COMP_NAME + ".NumLeg=" + paramAImporter.NOM_TABLE_LEG + ".NumLeg) ON " + paramAImporter.NOM_TABLE_TRA_NAME + ".NumSej=" + paramAImporter.NOM_TABLE_LEG + ".NumSej " +
                                                                            "WHERE " + paramAImporter.NOM_TABLE_ANO_COMP_NAME + ".DIR not like '2%' and " + paramAImporter.NOM_TABLE_ANO_COMP_NAME + ".DIR not like '3%' AND " + paramAImporter.NOM_TABLE_ANO_COMP_NAME + ".DIR <> '';";

                 
                // Both CREATE statements run from one command text, one after the other. There is
                // no DROP, so existing target tables make it fail, and with no transaction, the
                // first table can remain if the second statement fails.
                cmd.CommandText = requete;
                cmd.ExecuteNonQuery();
              


                // True means both tables were created; the caller learns of failure only through
                // the false result, since the exception is shown and not rethrown.
                return true;
            }
            catch (Exception ex)
            {


                // Same message text as in CreationBase, built by concatenation instead of
                // string.Format.
                string message = "Une erreur inattendue est survenue :" + Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(message, "Erreur inattendue", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null)
                    if (conn.State == ConnectionState.Open) conn.Close();



            }
        }




        /// <summary>
        /// Génère la table T_XXXtraRapssArchiveCompNumSej à partir des tables T_XXXtraArchiveComp et T_XXXxxRapssArchive
        /// </summary>
        /// <returns></returns>
        public static bool GenererTableArchiveNumSejTraComp()
        {

            // Rebuilds NOM_TABLE_TRA_RAPSS_ARCHIVE_COMP from the archive tra rows, filled in with
            // RAPSS archive dates and the hashed stay number from HospPmsi; returns false on
            // error.
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;


            try
            {

                string nomConnection;
                nomConnection = paramSQLite.StringConnexion + paramSQLite.connectionSQLite;
                conn = new SQLiteConnection(nomConnection);

                conn.Open();
                cmd = conn.CreateCommand();


                // The old table is dropped before the index step, so it is already gone even when
                // that step fails and the method returns false.
                cmd.CommandText ="DROP TABLE IF EXISTS "+paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE_COMP+";";
                
                cmd.ExecuteNonQuery();


                // The index step runs before the SELECT; a false result stops here without a
                // message from this method.
                if (!Indexation.CreationIndexTraRapssArchiveComp())
                {

                    return false;
                }


               

                string ligneVB = string.Empty;

                // CREATE TABLE ... AS SELECT creates and fills the table in one statement, with
                // column types taken from the query.
                ligneVB += "CREATE TABLE " + paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE_COMP + " AS SELECT ";


                // HospPmsi is named directly, not through paramAImporter, so that table must exist
                // under exactly this name.
                ligneVB += "HospPmsi.HashNumSej, " + paramAImporter.NOM_TABLE_TRA_ARCHIVE_COMP_NAME + ".NumSejTra, ";


                // The first date column takes RAPSS DDSej when a RAPSS row matched, otherwise the
                // archive row's ASIp1, and is stored under the name in NOM_LIGNE_ASI_P1. For a
                // match with DDSej "D1", the value is D1; with no match, it is ASIp1.
                ligneVB += "IIF (" + paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE + ".DDSej  is not null , " + paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE + ".DDSej, " + paramAImporter.NOM_TABLE_TRA_ARCHIVE_COMP_NAME + ".ASIp1) AS " + paramAImporter.NOM_LIGNE_ASI_P1 + ", ";


                // The second column does the same with DFSej under the name in NOM_LIGNE_DIR;
                // NoDuree comes from the archive row and MedpmsiSej from RAPSS, which is null when
                // no RAPSS row matched.
                ligneVB += "IIF (" + paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE + ".DFSej  is not null , " + paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE + ".DFSej , " + paramAImporter.NOM_TABLE_TRA_ARCHIVE_COMP_NAME + ".ASIp1) AS " + paramAImporter.NOM_LIGNE_DIR + ", " + paramAImporter.NOM_TABLE_TRA_ARCHIVE_COMP_NAME + ".NoDuree, " + paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE + ".MedpmsiSej ";


                // Both LEFT JOINs keep every archive row: archive NumSejTra is matched to RAPSS
                // NumSej, and archive NumSej to HospPmsi NumSej. Duplicate matches in either table
                // multiply the output rows.
                ligneVB += " FROM " + paramAImporter.NOM_TABLE_TRA_ARCHIVE_COMP_NAME + " LEFT JOIN " + paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE + " ON " + paramAImporter.NOM_TABLE_TRA_ARCHIVE_COMP_NAME + ".NumSejTra = " + paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE + ".NumSej LEFT JOIN HospPmsi ON HospPmsi.NumSej = " + paramAImporter.NOM_TABLE_TRA_ARCHIVE_COMP_NAME + ".NumSej;";
                cmd.CommandText = ligneVB;

                cmd.ExecuteNonQuery();

              


                // Reaching here means the index step succeeded and the table was created.
                return true;
            }
            catch (Exception ex)
            {


                string message = "Une erreur inattendue est survenue :" + Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(message, "Erreur inattendue", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null)
                    if (conn.State == ConnectionState.Open) conn.Close();



            }
        }


        /// <summary>
        /// Génère la table T_XXXtraRapssInterfaceCompNumSej à partir des tables T_XXXtraInterfaceComp et T_XXXxxRapssInterface
        /// </summary>
        /// <returns></returns>
        public static bool GenererTableInterfaceNumSejTraComp()
        {

            // Interface counterpart of GenererTableArchiveNumSejTraComp: rebuilds
            // NOM_TABLE_TRA_RAPSS_INTERFACE_COMP from the interface tra rows, RAPSS interface
            // dates and HospPmsiInterface.
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;


            try
            {

                string nomConnection;
                nomConnection = paramSQLite.StringConnexion + paramSQLite.connectionSQLite;
                conn = new SQLiteConnection(nomConnection);

                conn.Open();
                cmd = conn.CreateCommand();


                cmd.CommandText ="DROP TABLE IF EXISTS "+ paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE_COMP+";";

                cmd.ExecuteNonQuery();


                // The drop has already run, so a false result from the index step leaves no table
                // of this name.
                if (!Indexation.CreationIndexTraRapssInterfaceComp())
                {

                    return false;
                }

                string ligneVB = string.Empty;

                ligneVB += "CREATE TABLE " + paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE_COMP + " AS SELECT ";


                // HashNumSej comes from the literally named HospPmsiInterface table and is null
                // for stays with no row there.
                ligneVB += "HospPmsiInterface.HashNumSej, " + paramAImporter.NOM_TABLE_TRA_INTERFACE_COMP_NAME + ".NumSejTra, ";


                // Same rule as the archive version: RAPSS DDSej when present, else ASIp1; with no
                // RAPSS match, both date columns end up equal to ASIp1.
                ligneVB += "IIF (" + paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE + ".DDSej  is not null , " + paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE + ".DDSej, " + paramAImporter.NOM_TABLE_TRA_INTERFACE_COMP_NAME + ".ASIp1) AS " + paramAImporter.NOM_LIGNE_ASI_P1 + ", ";


                ligneVB += "IIF (" + paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE + ".DFSej  is not null , " + paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE + ".DFSej , " + paramAImporter.NOM_TABLE_TRA_INTERFACE_COMP_NAME + ".ASIp1) AS " + paramAImporter.NOM_LIGNE_DIR + ", " + paramAImporter.NOM_TABLE_TRA_INTERFACE_COMP_NAME + ".NoDuree, " + paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE + ".MedpmsiSej ";


                // Every interface row is kept by the LEFT JOINs, and duplicate NumSej values in
                // the RAPSS or HospPmsiInterface table produce repeated rows.
                ligneVB += " FROM " + paramAImporter.NOM_TABLE_TRA_INTERFACE_COMP_NAME + " LEFT JOIN " + paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE + " ON " + paramAImporter.NOM_TABLE_TRA_INTERFACE_COMP_NAME + ".NumSejTra = " + paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE + ".NumSej LEFT JOIN HospPmsiInterface ON HospPmsiInterface.NumSej = " + paramAImporter.NOM_TABLE_TRA_INTERFACE_COMP_NAME + ".NumSej;";
             
                
                
                
                cmd.CommandText = ligneVB;

                cmd.ExecuteNonQuery();

               


                return true;
            }
            catch (Exception ex)
            {


                string message = "Une erreur inattendue est survenue :" + Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(message, "Erreur inattendue", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null)
                    if (conn.State == ConnectionState.Open) conn.Close();



            }
        }


        /// <summary>
        /// Rensegne les tables T_xxXXXanoArchiveCompTemp à partir la table T_xxXXXInterfaceCompTemp
        /// </summary>
        /// <returns></returns>
        public static bool RenseignerTableAnoArchiveComp()
        {
           
            // Rebuilds NOM_TABLE_ANO_ARCHIVE_COMP_TEMP by joining the ano archive table to the
            // table built by GenererTableArchiveNumSejTraComp on the hashed stay number; returns
            // false on error.
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;


            try
            {

                string nomConnection;
                nomConnection = paramSQLite.StringConnexion + paramSQLite.connectionSQLite;
                conn = new SQLiteConnection(nomConnection);

                conn.Open();
                cmd = conn.CreateCommand();

                // Here the index step runs before the drop, unlike the generators above, so a
                // failure leaves any earlier temp table untouched.
                if (!Indexation.CreationIndexReqAnoArchive())
                {

                    return false;
                }


                // DROP and CREATE share one command text and run in order, so the CREATE never
                // meets a leftover table.
                string ligneVB = "DROP TABLE IF EXISTS "+paramAImporter.NOM_TABLE_ANO_ARCHIVE_COMP_TEMP+";";

                ligneVB += "CREATE TABLE " + paramAImporter.NOM_TABLE_ANO_ARCHIVE_COMP_TEMP + " AS SELECT ";


                ligneVB += paramAImporter.NOM_TABLE_TRA_ARCHIVE_COMP_NAME + ".HashNumSej, " + paramAImporter.NOM_TABLE_TRA_ARCHIVE_COMP_NAME + ".NumSejTra, ";
                // The column named by NOM_LIGNE_DIR is left unqualified, so SQLite resolves it
                // among the tables in the query and fails if the name is ambiguous or absent.
                ligneVB += paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE_COMP + ".ASI_p1, " + paramAImporter.NOM_LIGNE_DIR + ", " + paramAImporter.NOM_TABLE_TRA_ARCHIVE_COMP_NAME + ".NoDuree ";



                // The LEFT JOIN keeps every ano row; ASI_p1 is null where no row's NumSej_HashAto
                // equals its HashNumSej.
                ligneVB += " FROM " + paramAImporter.NOM_TABLE_TRA_ANO_ARCHIVE_COMP_NAME + " LEFT JOIN " + paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE_COMP + " ON " + paramAImporter.NOM_TABLE_TRA_ANO_ARCHIVE_COMP_NAME + ".HashNumSej = " + paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE_COMP + ".NumSej_HashAto";


                cmd.CommandText = ligneVB;

                cmd.ExecuteNonQuery();

              


                return true;
            }
            catch (Exception ex)
            {


                string message = "Une erreur inattendue est survenue :" + Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(message, "Erreur inattendue", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null)
                    if (conn.State == ConnectionState.Open) conn.Close();



            }
        }

        /// <summary>
        /// Rensegne les tables T_xxXXXanoInterfaceCompTemp à partir la table T_xxXXXInterfaceCompTemp
        /// </summary>
        /// <returns></returns>
        public static bool RenseignerTableAnoInterfaceComp()
        {
         
            // Interface counterpart of RenseignerTableAnoArchiveComp, writing
            // NOM_TABLE_ANO_INTERFACE_COMP_TEMP from the interface ano table and the interface
            // RAPSS table.
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;


            try
            {

                string nomConnection;
                nomConnection = paramSQLite.StringConnexion + paramSQLite.connectionSQLite;
                conn = new SQLiteConnection(nomConnection);

                conn.Open();
                cmd = conn.CreateCommand();

                // A false result from the index step ends the method before anything is dropped.
                if (!Indexation.CreationIndexReqAnoInterface())
                {

                    return false;
                }


                // Drop and create run together from one command text; with no transaction, a
                // failing CREATE still leaves the old table dropped.
                string ligneVB = "DROP TABLE IF EXISTS "+paramAImporter.NOM_TABLE_ANO_INTERFACE_COMP_TEMP+";";

                ligneVB += "CREATE TABLE " + paramAImporter.NOM_TABLE_ANO_INTERFACE_COMP_TEMP + " AS SELECT ";


                ligneVB += paramAImporter.NOM_TABLE_TRA_INTERFACE_COMP_NAME + ".HashNumSej, " + paramAImporter.NOM_TABLE_TRA_INTERFACE_COMP_NAME + ".NumSejTra, ";
                ligneVB += paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE_COMP + ".ASI_p1, " + paramAImporter.NOM_LIGNE_DIR + ", " + paramAImporter.NOM_TABLE_TRA_INTERFACE_COMP_NAME + ".NoDuree ";

                // Rows are matched on HashNumSej against NumSej_HashAto; unmatched ano rows are
                // kept with nulls in the RAPSS columns.
                ligneVB += " FROM " + paramAImporter.NOM_TABLE_TRA_ANO_INTERFACE_COMP_NAME + " LEFT JOIN " + paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE_COMP + " ON " + paramAImporter.NOM_TABLE_TRA_ANO_INTERFACE_COMP_NAME + ".HashNumSej = " + paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE_COMP + ".NumSej_HashAto";


                cmd.CommandText = ligneVB;

                cmd.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {


                string message = "Une erreur inattendue est survenue :" + Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(message, "Erreur inattendue", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null)
                    if (conn.State == ConnectionState.Open) conn.Close();



            }
        }


        /// <summary>
        /// Génère la table T_XXXmedInterfaceTemp a partir de la table T_XXXtraRapssInterfaceComp
        /// </summary>
        /// <returns></returns>
        public static bool GenererTableMedInterfaceTemp()
        {

            // Rebuilds NOM_TABLE_MED_INTERFACE_TEMP with one row per interface RAPSS row that has
            // a MedpmsiSej value, each tagged with AnoMed 3; returns false on error.
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;


            try
            {

                string nomConnection;
                nomConnection = paramSQLite.StringConnexion + paramSQLite.connectionSQLite;
                conn = new SQLiteConnection(nomConnection);

                conn.Open();
                cmd = conn.CreateCommand();
                
                //on supprime la table
                cmd.CommandText ="DROP TABLE IF EXISTS "+paramAImporter.NOM_TABLE_MED_INTERFACE_TEMP +";";

                // The drop lets the CREATE below run on every call without an IF NOT EXISTS.
                cmd.ExecuteNonQuery();


                //on creée la table avant de l'alimenter
                cmd.CommandText = "CREATE TABLE " + paramAImporter.NOM_TABLE_MED_INTERFACE_TEMP + "("+paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE_COMP_MEDECIN+" varchar(20), "+ paramAImporter.NOM_TABLE_MAP_INTERFACE_COMP_MEDECIN +" varchar(20), "+paramAImporter.NOM_TABLE_MAD_INTERFACE_COMP_MEDECIN+" varchar(20), "+ "AnoMed"+" integer(2), NumSejTra varchar(20), HashNumSej varchar(20), NumSejTri integer(20));";
                // The first three column names come from paramAImporter settings; the table also
                // gets AnoMed, NumSejTra, HashNumSej and NumSejTri, declared integer so that
                // SQLite gives them integer affinity.
                cmd.ExecuteNonQuery();

                //on alimente la table

                string ligneVB = string.Empty;


                // The second and third columns, named by the MAP and MAD settings, are not in the
                // column list, so every inserted row leaves them null.
                ligneVB += "INSERT INTO " + paramAImporter.NOM_TABLE_MED_INTERFACE_TEMP + " ("+ paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE_COMP_MEDECIN + ",AnoMed, NumSejTra, HashNumSej, NumSejTri) ";
                // NumSejTra fills both NumSejTra and NumSejTri. Because of integer affinity,
                // "00123" is stored as text "00123" in NumSejTra but as the number 123 in
                // NumSejTri, while non-numeric text stays text.
                ligneVB += "SELECT "+ paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE_COMP+".MedpmsiSej, 3, "+ paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE_COMP+".NumSejTra, "+ paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE_COMP + ".HashNumSej, "+ paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE_COMP+".NumSejTra ";
                ligneVB += "FROM " + paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE_COMP+" ";
                // Rows with a null MedpmsiSej, such as stays with no RAPSS match in
                // GenererTableInterfaceNumSejTraComp, are left out.
                ligneVB += "where "+ paramAImporter.NOM_TABLE_TRA_RAPSS_INTERFACE_COMP+".MedpmsiSej is not null ;";
              

                // The whole INSERT ... SELECT is one statement, so it adds all qualifying rows or,
                // on failure, none.
                cmd.CommandText = ligneVB;
                cmd.ExecuteNonQuery();


                return true;
            }
            catch (Exception ex)
            {


                string message = "Une erreur inattendue est survenue :" + Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(message, "Erreur inattendue", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                // Close is called without a state check; the command is disposed first.
                if (conn != null) conn.Close();



            }
        }





        /// <summary>
        /// Génère la table T_XXXmedArchiveTemp a partir de la table T_XXXtraRapssArchiveComp
        /// </summary>
        /// <returns></returns>
        public static bool GenererTableMedArchiveTemp()
        {

            // Archive counterpart of GenererTableMedInterfaceTemp: rebuilds
            // NOM_TABLE_MED_ARCHIVE_TEMP from the archive RAPSS table, keeping only rows with a
            // MedpmsiSej value and tagging them AnoMed 3.
            SQLiteConnection conn = null;
            SQLiteCommand cmd = null;


            try
            {

                string nomConnection;
                nomConnection = paramSQLite.StringConnexion + paramSQLite.connectionSQLite;
                conn = new SQLiteConnection(nomConnection);

                conn.Open();
                cmd = conn.CreateCommand();
                
                //on supprime la table
                cmd.CommandText ="DROP TABLE IF EXISTS "+paramAImporter.NOM_TABLE_MED_ARCHIVE_TEMP +";";

                // The drop runs first, so a failing CREATE or INSERT below leaves the table absent
                // or empty rather than stale.
                cmd.ExecuteNonQuery();


                //on creée la table avant de l'alimenter
                cmd.CommandText = "CREATE TABLE " + paramAImporter.NOM_TABLE_MED_ARCHIVE_TEMP + "("+paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE_COMP_MEDECIN+" varchar(20), "+ paramAImporter.NOM_TABLE_MAP_ARCHIVE_COMP_MEDECIN +" varchar(20), "+paramAImporter.NOM_TABLE_MAD_ARCHIVE_COMP_MEDECIN+" varchar(20), "+ "AnoMed"+" integer(2), NumSejTra varchar(20), HashNumSej varchar(20), NumSejTri integer(20));";
                // The layout matches the interface temp table, except that the first three column
                // names come from the archive settings.
                cmd.ExecuteNonQuery();

                //on alimente la table

                string ligneVB = string.Empty;


                // The MAP and MAD columns are left out of the insert list and stay null in every
                // row.
                ligneVB += "INSERT INTO " + paramAImporter.NOM_TABLE_MED_ARCHIVE_TEMP + " (" + paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE_COMP_MEDECIN + ",AnoMed, NumSejTra, HashNumSej, NumSejTri) ";
                // NumSejTra is written twice; the copy in NumSejTri becomes an integer when it
                // looks like one, so "00123" sorts as 123.
                ligneVB += "SELECT " + paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE_COMP + ".MedpmsiSej, 3, " + paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE_COMP + ".NumSejTra, " + paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE_COMP + ".HashNumSej, " + paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE_COMP + ".NumSejTra ";
                ligneVB += "FROM " + paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE_COMP + " ";
                // The not-null filter drops archive stays that had no matching RAPSS row, since
                // their MedpmsiSej came out null.
                ligneVB += "where " + paramAImporter.NOM_TABLE_TRA_RAPSS_ARCHIVE_COMP + ".MedpmsiSej is not null ;";


                cmd.CommandText = ligneVB;
                cmd.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {


                string message = "Une erreur inattendue est survenue :" + Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(message, "Erreur inattendue", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                // Close runs whether or not Open succeeded; the result the caller sees is only the
                // true or false returned above.
                if (conn != null) conn.Close();



            }
        }





    }
}
