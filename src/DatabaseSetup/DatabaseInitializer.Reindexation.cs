/*
 * Builds the SQLite database in three stages, each run by its own method on its own connection:
 * CreateMainTables, CreateSupportTables and CreateReferenceTables. InitializeDatabases calls them
 * in that order and stops at the first stage that returns false. Apart from the row inserts for
 * PMSI file lines, the SQL for every statement is fetched from StringLookup.StringTable by number,
 * and long statements are assembled from several fetched pieces before one ExecuteNonQuery. Each
 * connection string is a fetched prefix followed by paramSQLite.connectionSQLite. Each stage
 * reports failure with a warning MessageBox and a false return, and releases its command and
 * connection in a finally block.
 */
using System;
using System.Windows.Forms;
using Quatevia.Pmsi.LamdaHad.Donnees;
using System.Data.SQLite;
using System.Data;

using Quatevia.Pmsi.LamdaHad.Metier;
using System.Runtime.CompilerServices;

namespace DatabaseSetup
{
    internal partial class DatabaseInitializer
    {
        /// <summary>
        /// Runs the three stages in a fixed order. A false result from any stage makes this method
        /// return false at once, so later stages run only after every earlier stage has succeeded.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool InitializeDatabases()
        {
            // Each stage catches its own errors and returns false. This try handles any exception
            // that still escapes one of the three calls.
            try
            {
                // Because of this early return, CreateSupportTables never runs when
                // CreateMainTables fails. In the same way, CreateReferenceTables needs both
                // earlier stages to succeed.
                if (!CreateMainTables())
                    return false;
                if (!CreateSupportTables())
                    return false;
                if (!CreateReferenceTables())
                    return false;
            }
            catch (Exception e)
            {
                // The message is a fetched prefix followed directly by the exception text, with no
                // separator added here.
                MessageBox.Show(StringLookup.StringTable.GetString(74878) + e.Message);
            }
            return true;
        }

        /// <summary>
        /// Opens a connection and runs two fetched statements. It then loads the lines of eight
        /// PMSI files into LignesFichiers and runs further fetched statements, three of them only
        /// when Moteur.BooleenPresenceFichierMedicament is true. Only the file-line inserts share
        /// an explicit transaction. The other statements run in SQLite's autocommit mode, so any
        /// that finished before a failure stay applied.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool CreateMainTables()
        {
            // Both start as null so the finally block can tell how far setup got before an
            // exception.
            SQLiteConnection conn = null;
            SQLiteCommand command = null;
            try
            {
                string sConn;
                string sRequete;

                // The connection target comes from paramSQLite.connectionSQLite. The fetched
                // string only supplies the text placed before it.
                sConn = StringLookup.StringTable.GetString(74912) + paramSQLite.connectionSQLite;

                conn = new SQLiteConnection(sConn);
                conn.Open();

                // One command object is reused for every statement in this method. Its CommandText
                // is replaced each time, and its parameters are cleared around the insert loop.
                command = conn.CreateCommand();

                command.CommandText = StringLookup.StringTable.GetString(74942);
                command.ExecuteNonQuery();

                // The pieces are joined with no separator, so any spacing between them must
                // already be in the fetched text.
                sRequete = StringLookup.StringTable.GetString(75082);
                sRequete += StringLookup.StringTable.GetString(75172);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                // Lignes des fichiers PMSI de la mise à jour et de l'archive
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    // Each pair holds the name stored in the Fichier column and the file path read
                    // from Moteur. There are eight pairs: an interface file and an archive file
                    // for each of four kinds. The Med interface entry reads the anonymised file.
                    foreach (string[] fichier in new[] { new[] { "RapssInterface", Moteur.FichierRapssInterface }, new[] { "RapssArchive", Moteur.FichierRapssArchive },
                        new[] { "LegInterface", Moteur.FichierLegInterface }, new[] { "LegArchive", Moteur.FichierLegArchive }, new[] { "AnoInterface", Moteur.FichierAnoInterface },
                        new[] { "AnoArchive", Moteur.FichierAnoArchive }, new[] { "MedInterface", Moteur.FichierMedInterfaceAnonymise }, new[] { "MedArchive", Moteur.FichierMedArchive } })
                    {
                        // A missing file becomes an empty array, so it adds no rows and raises no
                        // error. Existing files are read whole, in the platform's default
                        // encoding, one array entry per line.
                        string[] lignes = System.IO.File.Exists(fichier[1]) ? System.IO.File.ReadAllLines(fichier[1], System.Text.Encoding.Default) : new string[0];
                        for (int i = 0; i < lignes.Length; i++)
                        {
                            // The file name is a literal from the list above, and the line number
                            // counts from 1. The line text is bound as @ligne, so quotes inside a
                            // line cannot break the SQL. For example, the third line of the
                            // LegArchive file gives Fichier 'LegArchive', NoLigne 3.
                            command.CommandText = "INSERT INTO LignesFichiers (Fichier, NoLigne, Ligne) VALUES ('" + fichier[0] + "', " + (i + 1) + ", @ligne)";
                            // AddWithValue adds a new parameter on every call, so clearing first
                            // keeps exactly one @ligne on the command.
                            command.Parameters.Clear();
                            command.Parameters.AddWithValue("@ligne", lignes[i]);
                            // One insert per line. All of them belong to the transaction opened
                            // above and are committed together below.
                            command.ExecuteNonQuery();
                        }
                    }
                    // Clearing here leaves no @ligne binding on the command when it is reused for
                    // the fetched statements that follow.
                    command.Parameters.Clear();
                    // If an exception escapes before this point, disposing the uncommitted
                    // transaction at the end of the using block rolls back every line inserted so
                    // far.
                    transaction.Commit();
                }

                // From here on each statement runs outside the transaction and is committed as
                // soon as it executes.
                sRequete = StringLookup.StringTable.GetString(75232);
                sRequete += StringLookup.StringTable.GetString(75322);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.GetString(75374);
                sRequete += StringLookup.StringTable.GetString(75464);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                command.CommandText = StringLookup.StringTable.GetString(75522);
                command.ExecuteNonQuery();

                // This statement is assembled from seven fetched pieces and sent as one command.
                sRequete = StringLookup.StringTable.GetString(75806);
                sRequete += StringLookup.StringTable.GetString(75978);
                sRequete += StringLookup.StringTable.GetString(76186);
                sRequete += StringLookup.StringTable.GetString(76254);
                sRequete += StringLookup.StringTable.GetString(76354);
                sRequete += StringLookup.StringTable.GetString(76450);
                sRequete += StringLookup.StringTable.GetString(76562);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.GetString(76716);
                sRequete += StringLookup.StringTable.GetString(76884);
                sRequete += StringLookup.StringTable.GetString(77092);
                sRequete += StringLookup.StringTable.GetString(77160);
                sRequete += StringLookup.StringTable.GetString(77260);
                sRequete += StringLookup.StringTable.GetString(77356);
                sRequete += StringLookup.StringTable.GetString(77468);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                // When the flag is false, these three statements are skipped and the method
                // continues with the statements after the block.
                if (Moteur.BooleenPresenceFichierMedicament)
                {
                    sRequete = StringLookup.StringTable.GetString(77622);
                    sRequete += StringLookup.StringTable.GetString(77790);
                    sRequete += StringLookup.StringTable.GetString(77998);
                    sRequete += StringLookup.StringTable.GetString(78064);
                    sRequete += StringLookup.StringTable.GetString(78162);
                    sRequete += StringLookup.StringTable.GetString(78256);
                    command.CommandText = sRequete;
                    command.ExecuteNonQuery();

                    sRequete = StringLookup.StringTable.GetString(78410);
                    sRequete += StringLookup.StringTable.GetString(78578);
                    sRequete += StringLookup.StringTable.GetString(78786);
                    sRequete += StringLookup.StringTable.GetString(78852);
                    sRequete += StringLookup.StringTable.GetString(78950);
                    sRequete += StringLookup.StringTable.GetString(79044);
                    command.CommandText = sRequete;
                    command.ExecuteNonQuery();

                    sRequete = StringLookup.StringTable.GetString(79198);
                    sRequete += StringLookup.StringTable.GetString(79366);
                    sRequete += StringLookup.StringTable.GetString(79558);
                    sRequete += StringLookup.StringTable.GetString(79622);
                    sRequete += StringLookup.StringTable.GetString(79718);
                    sRequete += StringLookup.StringTable.GetString(79810);
                    command.CommandText = sRequete;
                    command.ExecuteNonQuery();
                }

                // Runs whether or not the conditional block above executed.
                command.CommandText = StringLookup.StringTable.GetString(79952);
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.GetString(80238);
                sRequete += StringLookup.StringTable.GetString(80412);
                sRequete += StringLookup.StringTable.GetString(80672);
                sRequete += StringLookup.StringTable.GetString(80754);
                sRequete += StringLookup.StringTable.GetString(80868);
                sRequete += StringLookup.StringTable.GetString(81022);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                command.CommandText = StringLookup.StringTable.GetString(81176);
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.GetString(81410);
                sRequete += StringLookup.StringTable.GetString(81524);
                sRequete += StringLookup.StringTable.GetString(81630);
                sRequete += StringLookup.StringTable.GetString(81688);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                command.CommandText = StringLookup.StringTable.GetString(81754);
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.GetString(82078);
                sRequete += StringLookup.StringTable.GetString(82272);
                sRequete += StringLookup.StringTable.GetString(82676);
                sRequete += StringLookup.StringTable.GetString(82780);
                sRequete += StringLookup.StringTable.GetString(82916);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                // Reached only after every statement above, including the conditional ones when
                // the flag was set, has executed without throwing.
                return true;
            }
            catch (Exception e)
            {
                // The message is two fetched pieces, a blank line, then the exception message. The
                // window title is fetched separately.
                string s;
                s = StringLookup.StringTable.GetString(83182);
                s += StringLookup.StringTable.GetString(83406);
                s += System.Environment.NewLine;
                s += System.Environment.NewLine;
                s += e.Message;
                MessageBox.Show(s,
                                StringLookup.StringTable.GetString(83464),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                // A false result makes InitializeDatabases stop before CreateSupportTables and
                // CreateReferenceTables.
                return false;
            }
            finally
            {
                // Runs on both the success and the failure path. The command is disposed first,
                // then the connection is closed.
                if (command != null) command.Dispose();
                if (conn != null)
                {
                    // The state check covers a failure inside conn.Open, where conn is already
                    // assigned but not open.
                    if (conn.State == System.Data.ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as CreateMainTables. It opens its own connection and runs six
        /// fetched statements in order, with no parameters, no explicit transaction and no
        /// conditional step. Statements that ran before a failure stay applied, because each one
        /// commits on its own.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool CreateSupportTables()
        {
            SQLiteConnection conn = null;
            SQLiteCommand command = null;
            // Assigned again before each use, so its starting null value is never executed.
            string sRequete = null;
            string sConn;

            try
            {
                // Built like the first stage's connection string: a fetched prefix followed by
                // paramSQLite.connectionSQLite.
                sConn = StringLookup.StringTable.GetString(83584) + paramSQLite.connectionSQLite;

                conn = new SQLiteConnection(sConn);
                conn.Open();

                command = conn.CreateCommand();

                command.CommandText = StringLookup.StringTable.GetString(83614);
                command.ExecuteNonQuery();

                // This statement is assembled from eight fetched pieces joined with no separator.
                sRequete = StringLookup.StringTable.GetString(83934);
                sRequete += StringLookup.StringTable.GetString(84124);
                sRequete += StringLookup.StringTable.GetString(84424);
                sRequete += StringLookup.StringTable.GetString(84494);
                sRequete += StringLookup.StringTable.GetString(84596);
                sRequete += StringLookup.StringTable.GetString(84694);
                sRequete += StringLookup.StringTable.GetString(84808);
                sRequete += StringLookup.StringTable.GetString(84884);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                // The next two statements are each a single fetched string.
                command.CommandText = StringLookup.StringTable.GetString(85026);
                command.ExecuteNonQuery();

                command.CommandText = StringLookup.StringTable.GetString(85222);
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.GetString(85552);
                sRequete += StringLookup.StringTable.GetString(85650);
                sRequete += StringLookup.StringTable.GetString(85740);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.GetString(85774);
                sRequete += StringLookup.StringTable.GetString(85972);
                sRequete += StringLookup.StringTable.GetString(86272);
                sRequete += StringLookup.StringTable.GetString(86392);
                sRequete += StringLookup.StringTable.GetString(86490);
                sRequete += StringLookup.StringTable.GetString(86584);
                sRequete += StringLookup.StringTable.GetString(86694);
                sRequete += StringLookup.StringTable.GetString(86818);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                // Reached only when all six statements have executed.
                return true;
            }
            catch (Exception e)
            {
                // Same message layout as the first stage's: two fetched pieces, a blank line, then
                // the exception message, under a fetched title.
                string s;
                s = StringLookup.StringTable.GetString(86978);
                s += StringLookup.StringTable.GetString(87198);
                s += System.Environment.NewLine;
                s += System.Environment.NewLine;
                s += e.Message;
                MessageBox.Show(s,
                                StringLookup.StringTable.GetString(87256),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                // A false result makes InitializeDatabases skip CreateReferenceTables.
                return false;
            }
            finally
            {
                // The command is disposed and the connection is closed whether the statements
                // succeeded or not.
                if (command != null) command.Dispose();
                if (conn != null)
                {
                    if (conn.State == System.Data.ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Last stage. It opens its own connection and runs sixteen fetched statements in order,
        /// some single strings and some assembled from up to nine pieces. Its success or failure is
        /// the final result that InitializeDatabases returns.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool CreateReferenceTables()
        {
            SQLiteConnection conn = null;
            SQLiteCommand command = null;
            string sRequete = null;
            string sConn;

            try
            {
                // Uses the same connection-string pattern as the other stages: a fetched prefix
                // followed by paramSQLite.connectionSQLite.
                sConn = StringLookup.StringTable.GetString(87372) + paramSQLite.connectionSQLite;

                conn = new SQLiteConnection(sConn);
                conn.Open();

                command = conn.CreateCommand();

                command.CommandText = StringLookup.StringTable.GetString(87402);
                command.ExecuteNonQuery();

                // The next five statements are each built from two fetched pieces.
                sRequete = StringLookup.StringTable.GetString(87550);
                sRequete += StringLookup.StringTable.GetString(87648);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.GetString(87712);
                sRequete += StringLookup.StringTable.GetString(87810);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.GetString(87890);
                sRequete += StringLookup.StringTable.GetString(87988);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.GetString(88076);
                sRequete += StringLookup.StringTable.GetString(88174);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.GetString(88268);
                sRequete += StringLookup.StringTable.GetString(88366);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                // Four single-string statements run back to back on the reused command.
                command.CommandText = StringLookup.StringTable.GetString(88466);
                command.ExecuteNonQuery();
                command.CommandText = StringLookup.StringTable.GetString(88830);
                command.ExecuteNonQuery();
                command.CommandText = StringLookup.StringTable.GetString(88950);
                command.ExecuteNonQuery();
                command.CommandText = StringLookup.StringTable.GetString(89082);
                command.ExecuteNonQuery();

                // From here on the statements get longer, joining three to nine fetched pieces
                // each.
                sRequete = StringLookup.StringTable.GetString(89268);
                sRequete += StringLookup.StringTable.GetString(89480);
                sRequete += StringLookup.StringTable.GetString(89872);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.GetString(89950);
                sRequete += StringLookup.StringTable.GetString(90162);
                sRequete += StringLookup.StringTable.GetString(90684);
                sRequete += StringLookup.StringTable.GetString(90736);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                // This statement is assembled from nine fetched pieces.
                sRequete = StringLookup.StringTable.GetString(90820);
                sRequete += StringLookup.StringTable.GetString(91032);
                sRequete += StringLookup.StringTable.GetString(91424);
                sRequete += StringLookup.StringTable.GetString(91576);
                sRequete += StringLookup.StringTable.GetString(91692);
                sRequete += StringLookup.StringTable.GetString(91796);
                sRequete += StringLookup.StringTable.GetString(91916);
                sRequete += StringLookup.StringTable.GetString(92086);
                sRequete += StringLookup.StringTable.GetString(92166);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.GetString(92240);
                sRequete += StringLookup.StringTable.GetString(92452);
                sRequete += StringLookup.StringTable.GetString(92844);
                sRequete += StringLookup.StringTable.GetString(93004);
                sRequete += StringLookup.StringTable.GetString(93166);
                sRequete += StringLookup.StringTable.GetString(93246);
                sRequete += StringLookup.StringTable.GetString(93316);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.GetString(93604);
                sRequete += StringLookup.StringTable.GetString(93816);
                sRequete += StringLookup.StringTable.GetString(94208);
                sRequete += StringLookup.StringTable.GetString(94368);
                sRequete += StringLookup.StringTable.GetString(94520);
                sRequete += StringLookup.StringTable.GetString(94600);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.GetString(94888);
                sRequete += StringLookup.StringTable.GetString(95100);
                sRequete += StringLookup.StringTable.GetString(95468);
                sRequete += StringLookup.StringTable.GetString(95638);
                sRequete += StringLookup.StringTable.GetString(95800);
                sRequete += StringLookup.StringTable.GetString(95878);
                sRequete += StringLookup.StringTable.GetString(95948);
                sRequete += StringLookup.StringTable.GetString(96024);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                // Reached only when all sixteen statements have executed.
                return true;
            }
            catch (Exception e)
            {
                // Builds the same warning layout as the other stages, with its own fetched texts
                // and title.
                string s;
                s = StringLookup.StringTable.GetString(96200);
                s += StringLookup.StringTable.GetString(96418);
                s += System.Environment.NewLine;
                s += System.Environment.NewLine;
                s += e.Message;
                MessageBox.Show(s,
                                StringLookup.StringTable.GetString(96476),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                // Returning false here is what makes InitializeDatabases return false after the
                // other stages have succeeded.
                return false;
            }
            finally
            {
                // Runs on both paths, disposing the command before the connection is closed.
                if (command != null) command.Dispose();
                if (conn != null)
                {
                    conn.Close();
                }
            }
        }
    }
}
