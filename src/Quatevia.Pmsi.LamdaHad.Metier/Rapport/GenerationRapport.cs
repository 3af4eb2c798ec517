/*
 * Builds a set of text reports from a SQLite database, then a summary report. One entry point runs
 * a fixed chain of steps. Each step opens its own connection to the database file named by
 * Donnees.paramSQLite.baseSQLite and runs queries taken from the string table. A step either
 * stores a count in the shared static Accumulator or writes one line per row to a report file
 * whose path Rapports holds. The summary step runs last and only reads Accumulator counts and file
 * names, so the steps before it must have filled them; any failing step shows its own warning and
 * returns false, which stops the chain.
 */
using Quatevia.Pmsi.LamdaHad.Donnees;
using Accumulation;
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using StringTable = StringLookup.StringTable;

namespace Quatevia.Pmsi.LamdaHad.Metier.Rapport
{
    /// <summary>
    /// Holds only static methods; the values passed between them live in Accumulator, Rapports and
    /// Moteur, not in this class.
    /// </summary>
    public class GenerationRapport
    {
        /// <summary>
        /// Returns true only if every step succeeds. On the first false it returns at once, so
        /// later reports, including the summary, are not written for that run. The failing step has
        /// already shown its own message, so nothing more is reported here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static bool GenererRapportFinal()
        {
            if (!Rapports.InitialiserRapports()) return false;
            if (!GenererRpssNouveaux()) return false;
            // GenererRpssAnnuleRemplace, GenererRpssModifies and GenererAnoModifies only read
            // their Accumulator counts: NbRpssModifies for the first two and NbAnoModifies for the
            // third. No method here sets those counts, so they must hold their values before this
            // chain starts.
            if (!GenererRpssAnnuleRemplace()) return false;
            if (!GenererRpssModifies()) return false;
            if (!GenererRpssSupprimes()) return false;
            if (!GenererAnoModifies()) return false;
            // These two steps fill totals in Accumulator and write no report file of their own.
            if (!CountNbRpssArchive()) return false;
            if (!CountNbRpssInterface()) return false;
  

            // When this flag is false, the three Med steps are skipped, and so are the Accumulator
            // Med counts they set; EcrireRapportFinal does not print those counts.
            if (Moteur.BooleenTableMedComparaisonExiste)
            {
                if (!GenererMedNouveaux()) return false;
                if (!GenererMedModifies()) return false;
                if (!GenererMedSupprimes()) return false;              
            }
            // Runs last, after every count it prints has been set.
            if (!EcrireRapportFinal()) return false;

            return true;
        }
        /// <summary>
        /// Counts rows with one query and stores the count in Accumulator.NbRpssNouveaux. Only when
        /// the count is above zero does it run a second query and write the rows to
        /// Rapports.FicRapportRpssNouveaux. A count of zero still returns true; no file is opened
        /// then, so any file already at that path is left as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static bool GenererRpssNouveaux()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand s = null;
            SQLiteDataReader dr = null;
            StreamWriter oLog = null;

            try
            {

                // The connection string is the database path placed between two fixed parts; each
                // method builds and opens its own connection instead of sharing one.
                string chaineConnexion = StringTable.GetString(60816) + Donnees.paramSQLite.baseSQLite + StringTable.GetString(60844);
                connexion = new SQLiteConnection(chaineConnexion);
                connexion.Open();

                s = connexion.CreateCommand();
                s.CommandText = StringTable.GetString(60918);
                dr = s.ExecuteReader();

                // Only the first column of the first row is used. With no row the count is 0. A
                // DBNull value, or one outside the Int32 range, makes Convert.ToInt32 throw, which
                // ends in the catch block with a false result.
                if (dr.Read())
                    Accumulator.NbRpssNouveaux = Convert.ToInt32(dr[0]);
                else
                    Accumulator.NbRpssNouveaux = 0;

                // The reader must be closed before the same command runs the second query on this
                // connection.
                dr.Close();

                if (Accumulator.NbRpssNouveaux > 0)
                {
                    s.CommandText = StringTable.GetString(60988);
                    // The second query's text is two string table entries joined together.
                    s.CommandText += StringTable.GetString(61096);

                    dr = s.ExecuteReader();
                    // Passing false overwrites the file instead of appending. The text is written
                    // in Encoding.Default, which depends on the runtime and the system settings.
                    oLog = new StreamWriter(Rapports.FicRapportRpssNouveaux, false, Encoding.Default);
                    // A header line comes first, so the file holds one line more than the number
                    // of rows read.
                    oLog.WriteLine(StringTable.GetString(61242));

                    while (dr.Read())
                    {
                        // Each row gives one line: columns 0, 1 and 2 joined by two separators
                        // from the string table. For a row (A, B, C) the line is A, separator, B,
                        // separator, C. A DBNull column prints as an empty string.
                        oLog.WriteLine(dr[0].ToString() + StringTable.GetString(61302) + dr[1].ToString() + StringTable.GetString(61308) + dr[2].ToString());
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The message is two string table texts, a blank line, then the exception text. It
                // is shown as a warning with an OK button before false is returned, so the caller
                // only has to stop.
                string message = StringTable.GetString(61314);
                message += StringTable.GetString(61462);
                message += Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(message, StringTable.GetString(61520), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {

                // Cleanup runs on success and on failure. The reader is closed before the
                // connection it reads from, and closing the writer flushes its buffered lines to
                // the file. Each object is checked for null because the exception may come before
                // it was created.
                if (dr != null)
                    dr.Close();

                if (oLog != null)
                    oLog.Close();

                if (connexion != null)
                    connexion.Close();
            }



        }
        /// <summary>
        /// Writes a report only when Accumulator.NbRpssModifies is above zero, and sets no count
        /// itself. It builds the report path here, from PathRegistry.Log plus a fixed file name,
        /// and stores it in Rapports.FicRapportRpssAnnuleRemplace before writing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static bool GenererRpssAnnuleRemplace()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand s = null;
            SQLiteDataReader dr = null;
            StreamWriter oLog = null;

            try
            {

                string chaineConnexion = StringTable.GetString(61624) + Donnees.paramSQLite.baseSQLite + StringTable.GetString(61652);
                connexion = new SQLiteConnection(chaineConnexion);
                connexion.Open();


                s = connexion.CreateCommand();

                if (Accumulator.NbRpssModifies > 0)
                {
                    s.CommandText = StringTable.GetString(61726);
                    s.CommandText += StringTable.GetString(61836);

                    dr = s.ExecuteReader();

                    // The path is assigned only on this branch. When the count is zero,
                    // Rapports.FicRapportRpssAnnuleRemplace keeps whatever value it had before.
                    Rapports.FicRapportRpssAnnuleRemplace = PathRegistry.Log + StringTable.GetString(61982);
                    oLog = new StreamWriter(Rapports.FicRapportRpssAnnuleRemplace, false, Encoding.Default);
                    oLog.WriteLine(StringTable.GetString(62052));

                    while (dr.Read())
                    {
                        oLog.WriteLine(dr[0].ToString() + StringTable.GetString(62112) + dr[1].ToString() + StringTable.GetString(62118) + dr[2].ToString());
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = StringTable.GetString(62124);
                message += StringTable.GetString(62292);
                message += Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(message, StringTable.GetString(62350), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {

                if (dr != null)
                    dr.Close();

                if (oLog != null)
                    oLog.Close();

                if (connexion != null)
                    connexion.Close();
            }

        }
        /// <summary>
        /// Uses its own queries and is gated on Accumulator.NbRpssModifies. It builds the path from
        /// PathRegistry.Log and stores it in Rapports.FicRapportRpssModifies, then overwrites that
        /// file with a header and one three-column line per row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static bool GenererRpssModifies()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand s = null;
            SQLiteDataReader dr = null;
            StreamWriter oLog = null;

            try
            {
                string chaineConnexion = StringTable.GetString(62476) + Donnees.paramSQLite.baseSQLite + StringTable.GetString(62504);
                connexion = new SQLiteConnection(chaineConnexion);
                connexion.Open();
                s = connexion.CreateCommand();
                if (Accumulator.NbRpssModifies > 0)
                {
                    s.CommandText = StringTable.GetString(62578);
                    s.CommandText += StringTable.GetString(62688);

                    dr = s.ExecuteReader();

                    Rapports.FicRapportRpssModifies = PathRegistry.Log + StringTable.GetString(62834);
                    oLog = new StreamWriter(Rapports.FicRapportRpssModifies, false, Encoding.Default);
                    oLog.WriteLine(StringTable.GetString(62892));

                    while (dr.Read())
                    {
                        oLog.WriteLine(dr[0].ToString() + StringTable.GetString(62952) + dr[1].ToString() + StringTable.GetString(62958) + dr[2].ToString());
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                string message = StringTable.GetString(62964);
                message += StringTable.GetString(63112);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, StringTable.GetString(63170), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {

                if (dr != null)
                    dr.Close();

                if (oLog != null)
                    oLog.Close();

                if (connexion != null)
                    connexion.Close();
            }

        }
        /// <summary>
        /// Counts rows into Accumulator.NbRpssSupprimes. When the count is above zero, it writes
        /// the rows of a second query to Rapports.FicRapportRpssSupprimes; that path is not
        /// assigned here, so it must already be set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static bool GenererRpssSupprimes()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand s = null;
            SQLiteDataReader dr = null;
            StreamWriter oLog = null;

            try
            {

                string chaineConnexion = StringTable.GetString(63276) + Donnees.paramSQLite.baseSQLite + StringTable.GetString(63304);
                connexion = new SQLiteConnection(chaineConnexion);
                connexion.Open();


                s = connexion.CreateCommand();
                s.CommandText = StringTable.GetString(63378);
                dr = s.ExecuteReader();

                // EcrireRapportFinal prints the count stored here. With no row the count becomes 0
                // and no report file is written.
                if (dr.Read())
                    Accumulator.NbRpssSupprimes = Convert.ToInt32(dr[0]);
                else
                    Accumulator.NbRpssSupprimes = 0;

                dr.Close();


                if (Accumulator.NbRpssSupprimes > 0)
                {
                    s.CommandText = StringTable.GetString(63450);
                    s.CommandText += StringTable.GetString(63560);

                    dr = s.ExecuteReader();
                    oLog = new StreamWriter(Rapports.FicRapportRpssSupprimes, false, Encoding.Default);
                    oLog.WriteLine(StringTable.GetString(63706));

                    while (dr.Read())
                    {
                        oLog.WriteLine(dr[0].ToString() + StringTable.GetString(63766) + dr[1].ToString() + StringTable.GetString(63772) + dr[2].ToString());
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                string message = StringTable.GetString(63778);
                message += StringTable.GetString(63928);
                message += Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(message, StringTable.GetString(63986), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {

                if (dr != null)
                    dr.Close();

                if (oLog != null)
                    oLog.Close();

                if (connexion != null)
                    connexion.Close();
            }
        }
        /// <summary>
        /// Writes a one-column report to Rapports.FicRapportAnoModifies when
        /// Accumulator.NbAnoModifies is above zero. It sets no count, and its single query comes
        /// from one string table entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static bool GenererAnoModifies()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand s = null;
            SQLiteDataReader dr = null;
            StreamWriter oLog = null;

            try
            {

                string chaineConnexion = StringTable.GetString(64092) + Donnees.paramSQLite.baseSQLite + StringTable.GetString(64120);
                connexion = new SQLiteConnection(chaineConnexion);
                connexion.Open();


                s = connexion.CreateCommand();

                if (Accumulator.NbAnoModifies > 0)
                {
                    s.CommandText = StringTable.GetString(64194);

                    dr = s.ExecuteReader();
                    oLog = new StreamWriter(Rapports.FicRapportAnoModifies, false, Encoding.Default);
                    oLog.WriteLine(StringTable.GetString(64288));

                    while (dr.Read())
                    {
                        // Only the first column is written; any further columns the query returns
                        // are ignored.
                        oLog.WriteLine(dr[0].ToString());
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                string message = StringTable.GetString(64314);
                message += StringTable.GetString(64460);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, StringTable.GetString(64518), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {

                if (dr != null)
                    dr.Close();

                if (oLog != null)
                    oLog.Close();

                if (connexion != null)
                    connexion.Close();
            }

        }
        /// <summary>
        /// Reached only when Moteur.BooleenTableMedComparaisonExiste is true. Counts rows into
        /// Accumulator.NbMedNouveaux, then writes a header and one three-column line per row of the
        /// second query to Rapports.FicRapportMedNouveaux.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static bool GenererMedNouveaux()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand s = null;
            SQLiteDataReader dr = null;
            StreamWriter oLog = null;

            try
            {

                string chaineConnexion = StringTable.GetString(64622) + Donnees.paramSQLite.baseSQLite + StringTable.GetString(64650);
                connexion = new SQLiteConnection(chaineConnexion);
                connexion.Open();


                s = connexion.CreateCommand();
                s.CommandText = StringTable.GetString(64724);

                dr = s.ExecuteReader();

                if (dr.Read())
                    Accumulator.NbMedNouveaux = Convert.ToInt32(dr[0]);
                else
                    Accumulator.NbMedNouveaux = 0;

                dr.Close();

                // A count of 0, including when the count query returns no row, skips the report
                // file entirely.
                if (Accumulator.NbMedNouveaux > 0)
                {
                    s.CommandText = StringTable.GetString(64792);

                    dr = s.ExecuteReader();

                    oLog = new StreamWriter(Rapports.FicRapportMedNouveaux, false, Encoding.Default);
                    oLog.WriteLine(StringTable.GetString(65040));

                    while (dr.Read())
                    {
                        oLog.WriteLine(dr[0].ToString() + StringTable.GetString(65100) + dr[1].ToString() + StringTable.GetString(65106) + dr[2].ToString());
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                string message = StringTable.GetString(65112);
                message += StringTable.GetString(65274);
                message += Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(message, StringTable.GetString(65332), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {

                if (dr != null)
                    dr.Close();

                if (oLog != null)
                    oLog.Close();

                if (connexion != null)
                    connexion.Close();
            }
        }
        /// <summary>
        /// Follows the same two-query pattern for Accumulator.NbMedModifies and
        /// Rapports.FicRapportMedModifies, and is also reached only when the Med flag is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static bool GenererMedModifies()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand s = null;
            SQLiteDataReader dr = null;
            StreamWriter oLog = null;

            try
            {

                string chaineConnexion = StringTable.GetString(65450) + Donnees.paramSQLite.baseSQLite + StringTable.GetString(65478);
                connexion = new SQLiteConnection(chaineConnexion);
                connexion.Open();


                s = connexion.CreateCommand();
                s.CommandText = StringTable.GetString(65552);

                dr = s.ExecuteReader();

                if (dr.Read())
                    Accumulator.NbMedModifies = Convert.ToInt32(dr[0]);
                else
                    Accumulator.NbMedModifies = 0;

                dr.Close();

                if (Accumulator.NbMedModifies > 0)
                {

                    s.CommandText = StringTable.GetString(65620);

                    dr = s.ExecuteReader();

                    oLog = new StreamWriter(Rapports.FicRapportMedModifies, false, Encoding.Default);
                    oLog.WriteLine(StringTable.GetString(65868));

                    while (dr.Read())
                    {
                        oLog.WriteLine(dr[0].ToString() + StringTable.GetString(65928) + dr[1].ToString() + StringTable.GetString(65934) + dr[2].ToString());
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                string message = StringTable.GetString(65940);
                message += StringTable.GetString(66102);
                message += Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(message, StringTable.GetString(66160), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {

                if (dr != null)
                    dr.Close();

                if (oLog != null)
                    oLog.Close();

                if (connexion != null)
                    connexion.Close();
            }
        }
        /// <summary>
        /// Follows the same two-query pattern for Accumulator.NbMedSupprimes and
        /// Rapports.FicRapportMedSupprimes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static bool GenererMedSupprimes()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand s = null;
            SQLiteDataReader dr = null;
            StreamWriter oLog = null;

            try
            {
                string chaineConnexion = StringTable.GetString(66278) + Donnees.paramSQLite.baseSQLite + StringTable.GetString(66306);
                connexion = new SQLiteConnection(chaineConnexion);
                connexion.Open();


                s = connexion.CreateCommand();
                s.CommandText = StringTable.GetString(66380);

                dr = s.ExecuteReader();

                if (dr.Read())
                    Accumulator.NbMedSupprimes = Convert.ToInt32(dr[0]);
                else
                    Accumulator.NbMedSupprimes = 0;

                dr.Close();

                if (Accumulator.NbMedSupprimes > 0)
                {
                    s.CommandText = StringTable.GetString(66450);

                    dr = s.ExecuteReader();

                    oLog = new StreamWriter(Rapports.FicRapportMedSupprimes, false, Encoding.Default);
                    oLog.WriteLine(StringTable.GetString(66700));

                    while (dr.Read())
                    {
                        oLog.WriteLine(dr[0].ToString() + StringTable.GetString(66760) + dr[1].ToString() + StringTable.GetString(66766) + dr[2].ToString());
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                string message = StringTable.GetString(66772);
                message += StringTable.GetString(66936);
                message += Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(message, StringTable.GetString(66994), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {

                if (dr != null)
                    dr.Close();

                if (oLog != null)
                    oLog.Close();

                if (connexion != null)
                    connexion.Close();
            }
        }
        /// <summary>
        /// Stores one scalar result in Accumulator.NbRpssArchive as a double; EcrireRapportFinal
        /// prints it as the first total. No reader or file is used, so only the connection needs
        /// closing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static bool CountNbRpssArchive()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand s;

            try
            {

                string chaineConnexion = StringTable.GetString(67114) + Donnees.paramSQLite.baseSQLite + StringTable.GetString(67142);
                connexion = new SQLiteConnection(chaineConnexion);
                connexion.Open();

                s = connexion.CreateCommand();
                s.CommandText = StringTable.GetString(67216);

                // Resetting first means that if the query throws, the count is 0 rather than a
                // value left from an earlier run.
                Accumulator.NbRpssArchive = 0;
                Accumulator.NbRpssArchive = Convert.ToDouble(s.ExecuteScalar());
                return true;
            }
            catch (Exception ex)
            {
                string message = StringTable.GetString(67282);
                message += StringTable.GetString(67402);
                message += Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(message, StringTable.GetString(67460), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {

                if (connexion != null)
                    connexion.Close();
            }
        }
        /// <summary>
        /// Runs the same kind of scalar count as CountNbRpssArchive and stores it in
        /// Accumulator.NbRpssInterface; EcrireRapportFinal does not print this value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static bool CountNbRpssInterface()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand s;

            try
            {

                string chaineConnexion = StringTable.GetString(67584) + Donnees.paramSQLite.baseSQLite + StringTable.GetString(67612);
                connexion = new SQLiteConnection(chaineConnexion);
                connexion.Open();

                s = connexion.CreateCommand();
                s.CommandText = StringTable.GetString(67686);

                Accumulator.NbRpssInterface = 0;
                Accumulator.NbRpssInterface = Convert.ToDouble(s.ExecuteScalar());


                return true;
            }
            catch (Exception ex)
            {
                string message = StringTable.GetString(67756);
                message += StringTable.GetString(67880);
                message += Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(message, StringTable.GetString(67938), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {

                if (connexion != null)
                    connexion.Close();
            }
        }
        /// <summary>
        /// Writes the summary to Rapports.FicRapportFinal in this order: a title, a block of RPSS
        /// totals, a block with the anomaly total, two fixed text lines, then two search file
        /// names. It only reads values, so it must run after the counting steps.
        /// Accumulator.NbLignesRapssReindexees is printed here but set by none of these methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]

        public static bool EcrireRapportFinal()
        {
            StreamWriter oLog = null;

            try
            {
                // Because append is false, the summary is rewritten from scratch on every run.
                oLog = new StreamWriter(Rapports.FicRapportFinal, false, Encoding.Default);
                oLog.WriteLine("");
                oLog.WriteLine(StringTable.GetString(68072));
                oLog.WriteLine("");
                oLog.WriteLine("");

                oLog.WriteLine(StringTable.GetString(68188));
                oLog.WriteLine("");
                // Each total is a string table label followed by the value's default ToString.
                // NbRpssArchive is a double, so a count of 1500 prints as 1500 with no decimal
                // part.
                oLog.WriteLine(StringTable.GetString(68256) + Accumulator.NbRpssArchive);
                oLog.WriteLine(StringTable.GetString(68320) + Accumulator.NbRpssNouveaux);
                oLog.WriteLine(StringTable.GetString(68376) + Accumulator.NbLignesRapssReindexees);
                oLog.WriteLine(StringTable.GetString(68452) + Accumulator.NbRpssModifies);
                oLog.WriteLine(StringTable.GetString(68522) + Accumulator.NbRpssSupprimes);
                oLog.WriteLine("");
                oLog.WriteLine(StringTable.GetString(68580));
                oLog.WriteLine("");
                oLog.WriteLine(StringTable.GetString(68650) + Accumulator.NbAnoModifies);
                oLog.WriteLine("");
                oLog.WriteLine("");
                oLog.WriteLine(StringTable.GetString(68714));
                oLog.WriteLine(StringTable.GetString(68888));

                oLog.WriteLine("");
                oLog.WriteLine("");
                oLog.WriteLine(StringTable.GetString(68934));
                oLog.WriteLine("");

                // Both names share the prefix from Moteur.ChaineNomFichierSauvegardeRecherche and
                // differ only by a string table suffix. They are written as text; no file is
                // opened or checked here.
                string sFichierRecherche1 = Moteur.ChaineNomFichierSauvegardeRecherche + StringTable.GetString(69012);
                string sFichierRecherche2 = Moteur.ChaineNomFichierSauvegardeRecherche + StringTable.GetString(69028);

                oLog.WriteLine(sFichierRecherche1);
                oLog.WriteLine(sFichierRecherche2);                                        

                return true;
            }
            catch (Exception ex)
            {
                string message = StringTable.GetString(69046);
                // Here the blank line follows the second text rather than preceding the exception
                // text, which gives the same layout as in the other methods.
                message += StringTable.GetString(69182) + Environment.NewLine + Environment.NewLine;
                message += ex.Message;

                MessageBox.Show(message, StringTable.GetString(69240), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {

                // Closing the writer flushes the summary. If creating the writer failed, oLog is
                // still null and nothing is closed.
                if (oLog != null)
                    oLog.Close();
            }
        }
    }
}
