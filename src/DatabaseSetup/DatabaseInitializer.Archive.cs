/*
 * Prepares the SQLite database through an ordered chain of steps, where each step returns false to
 * stop the chain. Each step in this file opens its own connection from a connection string built
 * around paramSQLite.baseSQLite, runs SQL text taken from StringLookup.StringTable, and closes the
 * connection in its finally block. Two steps also read a single count into static fields on
 * Accumulation.Accumulator between statements, so that shared state is set as a side effect of
 * setup. An exception inside any step is shown in a warning message box and turned into a false
 * result, so callers see only success or failure.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DatabaseSetup
{
    internal partial class DatabaseInitializer
    {
        /// <summary>
        /// Runs the eight setup calls strictly in the order written and returns false at the first
        /// one that fails, skipping every later call. Nothing here undoes calls that already
        /// succeeded, so a failed run can leave earlier tables or indexes in place. Returns true
        /// only when all eight succeed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SetUpDatabase()
        {
            // These two GestionBase calls run before any schema step in this file, and this method
            // adds no message of its own when they return false.
            if ( Quatevia.Pmsi.LamdaHad.Donnees.GestionBase.GenererTableArchiveNumSejTraComp() == false ) { return false; }
            if ( Quatevia.Pmsi.LamdaHad.Donnees.GestionBase.GenererTableInterfaceNumSejTraComp()== false) { return false; }

            if (CreateArchiveSchema() == false) { return false; }
            // Runs right after the archive schema step and before the interface and hospital
            // schema steps, and sets Accumulator.NbRpssModifies as it goes.
            if (SyncSejourCounter() == false) { return false; }

            if (CreateInterfaceSchema() == false) { return false; }

            if (CreateHospitalSchema() == false) { return false; }
            if (Quatevia.Pmsi.LamdaHad.Donnees.Indexation.CreationIndexComparaisonAno() == false) { return false; }
            // Runs last in the chain and sets Accumulator.NbAnoModifies, so that value is only
            // assigned when every earlier step succeeded.
            if (SyncModifiedCounter() == false) { return false; }
            return true;
        }

        #region Methodes

        #region Methode CreateArchiveSchema

        /// <summary>
        /// Runs one standalone statement and then one statement joined from nine string table
        /// entries, both on the same connection and command. Returns true once both execute, or
        /// false after showing a message box when anything throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CreateArchiveSchema()
        {
            System.Data.SQLite.SQLiteConnection myconn = null;
            System.Data.SQLite.SQLiteCommand myCommand = null;
            try
            {
                // The connection string is a fixed prefix entry, the value of
                // paramSQLite.baseSQLite and a fixed suffix entry. Every method in this file
                // rebuilds the same shape, each with its own pair of entries.
                string
                    chaineConnexion = StringLookup.StringTable.GetString(18840) +
                    Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + StringLookup.StringTable.GetString(18868),
                    requeteSq;

                myconn = new System.Data.SQLite.SQLiteConnection(chaineConnexion);

                // If Open throws, control goes to the catch, and finally then skips Close because
                // the state never became Open.
                myconn.Open();

                // The same command is reused for every statement below, and only its CommandText
                // changes between executions.
                myCommand = myconn.CreateCommand();
                {
                    requeteSq = StringLookup.StringTable.GetString(18942);
                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();


                    // The pieces are joined by plain concatenation with no separator, so each
                    // entry must carry its own spacing and punctuation for the joined text to
                    // parse as one SQL command.
                    requeteSq = StringLookup.StringTable.GetString(19168);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(19302);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(19598);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(19726);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(19850);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(19982);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(20130);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(20218);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(20302);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();



                }
                // Returning from inside try still runs the finally block, so the command is
                // disposed and the connection closed on success as well.
                return true;

            }
            catch (System.Exception exc)
            {
                // Format argument 0 is a newline and argument 1 is the exception text, so the
                // format entry decides where each of them appears.
                string
                    msg = string.Format(StringLookup.StringTable.GetString(20394), System.Environment.NewLine, exc.Message);

                //Affichage du message d'erreur indiquant que la méthode se passe mal
                System.Windows.Forms.MessageBox.Show(msg, StringLookup.StringTable.GetString(20598),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                // MessageBox.Show is modal, so this return happens only after the user dismisses
                // the box.
                return false;
            }
            finally
            {
                if (myCommand != null)
                { 
                    myCommand.Dispose();
                }

                // The connection is closed, not disposed, and only when it reached the Open state.
                if (myconn != null && myconn.State == System.Data.ConnectionState.Open)
                {
                    myconn.Close();
                }
            }

        }
        #endregion

        #region Methode SyncSejourCounter
        /// <summary>
        /// Runs a standalone statement, then a statement joined from seven entries, then reads a
        /// count into Accumulator.NbRpssModifies, then runs two more statements. The count is read
        /// after the joined statement has executed, so it reflects the database at that point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SyncSejourCounter()
        {

            System.Data.SQLite.SQLiteConnection myconn = null;
            System.Data.SQLite.SQLiteCommand myCommand = null;
            System.Data.SQLite.SQLiteDataReader myReader = null;
            try
            {
                string
                    chaineConnexion = StringLookup.StringTable.GetString(20678) +
                    Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + StringLookup.StringTable.GetString(20706),

                    requeteSq;

                myconn = new System.Data.SQLite.SQLiteConnection(chaineConnexion);
                myconn.Open();

                myCommand = myconn.CreateCommand();
                {

                    requeteSq = StringLookup.StringTable.GetString(20780);
                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();


                    requeteSq = StringLookup.StringTable.GetString(21004);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(21138);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(21434);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(21538);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(21674);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(21806);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(21954);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();


                    myCommand.CommandText = StringLookup.StringTable.GetString(22118);
                    // Only the first column of the first row is used, and any further rows or
                    // columns are ignored.
                    myReader = myCommand.ExecuteReader();

                    if (myReader.Read())
                    {
                        // Convert.ToInt32 accepts the provider's numeric types, so an Int64 value
                        // of 5 gives 5. A NULL arrives as DBNull, and a value above Int32.MaxValue
                        // overflows; either one throws, which leads to the catch and a false
                        // result with the counter left unassigned by this call.
                        Accumulation.Accumulator.NbRpssModifies = System.Convert.ToInt32(myReader[0]);
                    }
                    else
                    {
                        // An empty result sets the counter to 0 rather than keeping whatever value
                        // it held before.
                        Accumulation.Accumulator.NbRpssModifies = 0;
                    }

                    // The reader is closed before the command gets new text and is executed again.
                    // The finally block also closes it when the try ends.
                    myReader.Close();


                    // These last two executions run after the counter is set, so their effects are
                    // not counted in NbRpssModifies.
                    requeteSq = StringLookup.StringTable.GetString(22188);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();

                    requeteSq = StringLookup.StringTable.GetString(22416);
                    requeteSq = requeteSq + StringLookup.StringTable.GetString(22550);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();

                }
                return true;

            }
            catch (System.Exception exc)
            {
                // The message is the entry text, a blank line and then the exception text, built
                // by concatenation instead of a format string.
                string
                    msg = StringLookup.StringTable.GetString(22784);
                msg = msg + System.Environment.NewLine + System.Environment.NewLine;
                msg += exc.Message;

                //Affichage du message d'erreur indiquant que la méthode se passe mal
                System.Windows.Forms.MessageBox.Show(msg, StringLookup.StringTable.GetString(22966),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {

                // Cleanup runs in reverse order of creation: reader first, then command, then
                // connection.
                if (myReader != null)
                { 
                    myReader.Close();
                }
                if (myCommand != null)
                {
                    myCommand.Dispose();
                }

                if (myconn != null && myconn.State == System.Data.ConnectionState.Open)
                {
                    myconn.Close();
                }
            }
        }
        #endregion

        #region Methode CreateInterfaceSchema
        /// <summary>
        /// Same shape as CreateArchiveSchema with its own entries: one standalone statement, then
        /// one statement joined from nine entries, with the same error message, return values and
        /// cleanup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CreateInterfaceSchema()
        {
            System.Data.SQLite.SQLiteConnection myconn = null;
            System.Data.SQLite.SQLiteCommand myCommand = null;
            try
            {
                string
                    chaineConnexion = StringLookup.StringTable.GetString(23048) +
                    Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + StringLookup.StringTable.GetString(23076),
                    requeteSq;


                myconn = new System.Data.SQLite.SQLiteConnection(chaineConnexion);
                myconn.Open();

                myCommand = myconn.CreateCommand();
                {
                    requeteSq = StringLookup.StringTable.GetString(23150);
                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();


                    // As in the other methods, the nine entries are concatenated with no
                    // separator, so the joined text is valid only if the entries supply their own
                    // spacing.
                    requeteSq = StringLookup.StringTable.GetString(23378);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(23514);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(23794);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(23922);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(24046);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(24178);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(24326);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(24418);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(24506);




                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
            catch (System.Exception exc)
            {
                string
                    msg = string.Format(StringLookup.StringTable.GetString(24602), System.Environment.NewLine, exc.Message);

                //Affichage du message d'erreur indiquant que la méthode se passe mal
                System.Windows.Forms.MessageBox.Show(msg, StringLookup.StringTable.GetString(24808),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (myCommand != null)
                {
                    myCommand.Dispose();
                }

                // Closed only when Open succeeded, and never disposed here.
                if (myconn != null && myconn.State == System.Data.ConnectionState.Open)
                {
                    myconn.Close();
                }
            }

        }
        #endregion

        #region Methode CreateHospitalSchema
        /// <summary>
        /// Runs a standalone statement, then two statements each joined from five entries, then
        /// Indexation.CreationIndexHospPmsiArchive, then statements joined from six and four
        /// entries. The index call comes after the first three statements and before the last two.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CreateHospitalSchema()
        {
            System.Data.SQLite.SQLiteConnection myconn = null;
            System.Data.SQLite.SQLiteCommand myCommand = null;
            try
            {
                string
                    chaineConnexion = StringLookup.StringTable.GetString(24890) +
                    Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + StringLookup.StringTable.GetString(24918),
                    requeteSq;


                myconn = new System.Data.SQLite.SQLiteConnection(chaineConnexion);

                myconn.Open();

                myCommand = myconn.CreateCommand();
                {
                    requeteSq = StringLookup.StringTable.GetString(24992);
                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();



                    requeteSq = StringLookup.StringTable.GetString(25138);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(25218);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(25308);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(25414);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(25530);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();


                    requeteSq = StringLookup.StringTable.GetString(25672);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(25752);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(25842);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(25958);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(26074);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();


                    // The index helper is called while this method's connection is still open. If
                    // it returns false, this method returns false with no message box of its own,
                    // and finally still disposes the command and closes the connection, leaving
                    // the first three statements applied.
                    if (Quatevia.Pmsi.LamdaHad.Donnees.Indexation.CreationIndexHospPmsiArchive() == false) { return false; }

                    requeteSq = StringLookup.StringTable.GetString(26160);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(26212);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(26282);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(26384);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(26446);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(26558);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();

                    requeteSq = StringLookup.StringTable.GetString(26646);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(26712);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(26802);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(26852);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();
                }

                // Reached only when all five statements and the index call succeed.
                return true;
            }
            catch (System.Exception exc)
            {
                // Argument 0 is a newline and argument 1 the exception text, as in the other
                // schema methods.
                string
                    msg = string.Format(StringLookup.StringTable.GetString(26980), System.Environment.NewLine, exc.Message);

                //Affichage du message d'erreur indiquant que la méthode se passe mal
                System.Windows.Forms.MessageBox.Show(msg, StringLookup.StringTable.GetString(27138),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (myCommand != null)
                {
                    myCommand.Dispose();
                }

                if (myconn != null && myconn.State == System.Data.ConnectionState.Open)
                {
                    myconn.Close();
                }
            }

        }
        #endregion

        #region Methode SyncModifiedCounter
        /// <summary>
        /// Calls two Indexation helpers before opening any connection. It then runs a standalone
        /// statement, reads a count into Accumulator.NbAnoModifies, and runs three statements
        /// joined from two, four and three entries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SyncModifiedCounter()
        {
            System.Data.SQLite.SQLiteConnection myconn = null;
            System.Data.SQLite.SQLiteCommand myCommand = null;
            System.Data.SQLite.SQLiteDataReader myReader = null;
            try
            {
                // A false result here returns before the connection, command or reader exist, so
                // finally finds all three null and does nothing, and no message box is shown by
                // this method.
                if (Quatevia.Pmsi.LamdaHad.Donnees.Indexation.CreationIndexHospPmsiInterface() == false) { return false; }
                if (Quatevia.Pmsi.LamdaHad.Donnees.Indexation.CreationIndexAnoModifies() == false) { return false; }

                string
                    chaineConnexion = StringLookup.StringTable.GetString(27216) +
                    Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + StringLookup.StringTable.GetString(27244),

                    requeteSq;

                myconn = new System.Data.SQLite.SQLiteConnection(chaineConnexion);

                myconn.Open();

                myCommand = myconn.CreateCommand();
                {
                    requeteSq = StringLookup.StringTable.GetString(27318);
                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();



                    requeteSq = StringLookup.StringTable.GetString(27550);

                    myCommand.CommandText = requeteSq;
                    // As in SyncSejourCounter, only the first column of the first row is read.
                    myReader = myCommand.ExecuteReader();

                    if (myReader.Read())
                    {
                        // The same conversion rules apply: a value of 12 sets NbAnoModifies to 12,
                        // while a NULL or a value outside the Int32 range throws and ends in the
                        // catch.
                        Accumulation.Accumulator.NbAnoModifies = System.Convert.ToInt32(myReader[0]);
                    }
                    else
                    {
                        // An empty result sets the counter to 0 instead of keeping an earlier
                        // value.
                        Accumulation.Accumulator.NbAnoModifies = 0;
                    }

                    // The reader is closed before the command is reused for the three remaining
                    // executions, which run after the count is taken.
                    myReader.Close();


                    requeteSq = StringLookup.StringTable.GetString(27618);
                    requeteSq = requeteSq + StringLookup.StringTable.GetString(27672);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();


                    requeteSq = StringLookup.StringTable.GetString(27772);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(27910);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(28092);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(28154);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();


                    requeteSq = StringLookup.StringTable.GetString(28246);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(28378);

                    requeteSq = requeteSq + StringLookup.StringTable.GetString(28600);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();
                }
                return true;
            }

            catch (System.Exception exc)
            {
                string
                    msg = StringLookup.StringTable.GetString(28644);

                // This message joins two entries before the blank line and the exception text,
                // unlike the single entry used in SyncSejourCounter.
                msg = msg + StringLookup.StringTable.GetString(28848);
                msg = msg + System.Environment.NewLine + System.Environment.NewLine + exc.Message;


                //Affichage du message d'erreur indiquant que la méthode se passe mal
                System.Windows.Forms.MessageBox.Show(msg, StringLookup.StringTable.GetString(28906),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {

                if (myReader != null)
                { 
                    myReader.Close();
                }

                if (myCommand != null)
                {
                    myCommand.Dispose();
                }
                // As elsewhere, the connection is closed only when it is Open, so a failure in
                // Open or in the index calls skips this step.
                if (myconn != null && myconn.State == System.Data.ConnectionState.Open)
                {
                    myconn.Close();
                }
            }
        }
        #endregion

        #endregion
    }
}
