/*
 * Builds the SQLite indexes that the comparison work between archive and interface tables relies
 * on, with each public static method covering one group of tables. Every method follows the same
 * path: it opens its own unpooled connection to the file named by paramSQLite.baseSQLite, runs a
 * fixed series of DROP INDEX IF EXISTS and CREATE INDEX IF NOT EXISTS statements through one
 * command object, then disposes the command and closes the connection in a finally block. The
 * methods share no state apart from that path, so they can be called in any order, but the tables
 * they index must already exist. Any failure is shown to the user in a message box and turned into
 * a false return instead of an exception.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Security.Cryptography;


namespace Quatevia.Pmsi.LamdaHad.Donnees
{
    /// <summary>
    /// Has no fields. Every method reads paramSQLite.baseSQLite at call time, and that field is
    /// first computed before RepTravail is set, so RecalculeCheminBase must run after RepTravail is
    /// assigned for the indexes to land in the working database.
    /// </summary>
    public class Indexation
    {

        // ------------------- création d'index de la table TraArchive ------------------------------
        /// <summary>
        /// Création d'index sur la table TraArchive
        /// </summary>
        /// <returns>
        /// Algo de la méthode :
        /// création de l'index idxTraAnoArchive1
        ///                idxTraAnoArchive2
        ///                idxTraAnoArchive3
        /// </returns>
        public static bool CreationIndexTraRapssArchiveComp()
        {
            // Declared outside the try blocks so the finally block can release whichever of the
            // two objects was actually created, even when opening the connection throws.
            SQLiteConnection cnn = null;
            SQLiteCommand cmd = null;
            // The outer try exists only for its finally. The inner catch turns any failure into
            // false, and the finally then runs after both the success return and the failure
            // return.
            try
            {
                try
                {
                    // The connection string is rebuilt here rather than taken from
                    // paramSQLite.connectionSQLite. With pooling=false, each call opens a fresh
                    // handle on the file and closing it releases that handle.
                    var connectionString = "Data Source=" + paramSQLite.baseSQLite + @";Version=3;pooling=false;datetimeformat=CurrentCulture";
                    // No transaction is opened, so each ExecuteNonQuery below commits on its own,
                    // and a failure midway leaves the earlier statements applied.
                    cnn = new SQLiteConnection(connectionString); cnn.Open();
                    cmd = cnn.CreateCommand();


                    // The first index is dropped and recreated on every call, so its definition is
                    // always the one written below. The other two are left as they are if an index
                    // of that name already exists.
                    cmd.CommandText = @" DROP INDEX if exists idxTraAnoArchive1";
                    cmd.ExecuteNonQuery();

                    // Column order matters: with NumSej leading, this index also serves lookups on
                    // NumSej alone, but not lookups on NumSejTra alone.
                    cmd.CommandText =
                        @"create index if not exists idxTraAnoArchive1
                    on TraArchiveComp (NumSej, NumSejTra) ;  ";
                    cmd.ExecuteNonQuery();

                    // RapssArchive and HospPmsi are indexed on NumSej only. Because of IF NOT
                    // EXISTS, repeated calls leave these two untouched.
                    cmd.CommandText =
                        @"CREATE INDEX IF NOT EXISTS idxTraAnoArchive2
                    ON RapssArchive (NumSej); ";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText =
                        @"create index if not exists idxTraAnoArchive3
                    on HospPmsi (NumSej) ;  ";
                    cmd.ExecuteNonQuery();


                    // Returning inside the try still runs the finally first, so the command is
                    // disposed and the connection closed before the caller sees true.
                    return true;

                }
                catch (Exception e)
                {
                    // The caller only receives false, so this message box is the only place the
                    // cause is shown. The exception text is appended after a blank line.
                    string msg = "Erreur à la création d'index SQLite sur la table TraArchive";
                    msg = msg + Environment.NewLine + Environment.NewLine;
                    msg += e.Message;
                    MessageBox.Show(msg, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            finally
            {
                // Close is skipped when Open failed, because the state is then not Open.
                if (cmd != null) cmd.Dispose();
                if (cnn != null && cnn.State == ConnectionState.Open) cnn.Close();
            }
        }

        // ------------------- création d'index de la table TraInterface ------------------------------
        /// <summary>
        /// Création d'index sur la table TraInterface
        /// </summary>
        /// <returns>
        /// Algo de la méthode :
        /// création de l'index idxTraRapssAnoInterface1
        ///                idxTraRapssAnoInterface2
        ///                idxTraRapssAnoInterface3
        /// </returns>
        public static bool CreationIndexTraRapssInterfaceComp()
        {
            SQLiteConnection cnn = null;
            SQLiteCommand cmd = null;
            try
            {
                try
                {
                    var connectionString = "Data Source=" + paramSQLite.baseSQLite + @";Version=3;pooling=false;datetimeformat=CurrentCulture";
                    cnn = new SQLiteConnection(connectionString); cnn.Open();
                    cmd = cnn.CreateCommand();



                    // Same layout as the archive method, applied to TraInterfaceComp,
                    // RapssInterface and HospPmsiInterface. Only idxTraRapssAnoInterface1 is
                    // rebuilt on each call.
                    cmd.CommandText =
                      @"DROP INDEX if exists idxTraRapssAnoInterface1; ";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText =
                        @"create index if not exists idxTraRapssAnoInterface1
                    on TraInterfaceComp (NumSej, NumSejTra) ;  ";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText =
                      @"CREATE INDEX IF NOT EXISTS idxTraRapssAnoInterface2
                    ON RapssInterface (NumSej); ";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText =
                        @"create index if not exists idxTraRapssAnoInterface3
                    on HospPmsiInterface (NumSej) ;  ";
                    cmd.ExecuteNonQuery();


                    return true;

                }
                catch (Exception e)
                {
                    string msg = "Erreur à la création d'index SQLite sur la table TraInterface";
                    msg = msg + Environment.NewLine + Environment.NewLine;
                    msg += e.Message;
                    MessageBox.Show(msg, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                // Unlike the archive variant, Close is called without checking the connection
                // state, so it also runs when Open failed.
                if (cnn != null) cnn.Close();
            }
        }

        // ------------------- création d'index de la table NoRpssNoLigneComparaison ------------------------------
        /// <summary>
        /// Création d'index sur la table NoRpssNoLigneComparaison
        /// </summary>
        /// <returns>
        /// Algo de la méthode :
        /// création de l'index idxNoRpssNoLigneCompAnoJointRss
        ///                     idxNoRpssNoLigneCompAnoDpoi
        ///                     idxNoRpssNoLigneCompAnoJointLigne
        /// </returns>
        public static bool CreationIndexComparaisonRsa()
        {
            SQLiteConnection cnn = null;
            SQLiteCommand cmd = null;
            try
            {
                try
                {
                    var connectionString = "Data Source=" + paramSQLite.baseSQLite + @";Version=3;pooling=false;datetimeformat=CurrentCulture";
                    cnn = new SQLiteConnection(connectionString); cnn.Open();
                    cmd = cnn.CreateCommand();



                    // Removes idxNoRpssNoLigneCompAnoAnoRss if it is present. Neither index
                    // created below has that name, so both are created only when missing and are
                    // otherwise left unchanged.
                    cmd.CommandText =
                      @"DROP INDEX if exists idxNoRpssNoLigneCompAnoAnoRss; ";
                    cmd.ExecuteNonQuery();

                    // With noRpss leading, this index also serves queries that filter on noRpss
                    // alone or on noRpss together with NumSeqHosp.
                    cmd.CommandText =
                           @" CREATE INDEX IF NOT EXISTS idxNoRpssNoLigneCompAnoJointRss
                             ON NoRpssNoLigneComparaison (
                             noRpss ASC     ,
                             NumSeqHosp ASC ,
                             NoSeqAno ASC                                                    
                            ); ";
                    cmd.ExecuteNonQuery();

                    // noDpoi gets its own single-column index because it is not a leading column
                    // of the composite index, which therefore could not be used to search on it.
                    cmd.CommandText =
                      @"CREATE INDEX IF NOT EXISTS idxNoRpssNoLigneCompAnoDpoi
                        ON NoRpssNoLigneComparaison (
                        noDpoi ASC
                     ) ;  ";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText =
                        @"CREATE INDEX IF NOT EXISTS idxNoRpssNoLigneCompAnoJointLigne
                        ON NoRpssNoLigneComparaison (
                         noRpss ASC , 
                         NumSeqHosp ASC , 
                         NoSeqAno ASC          
                        ); ";
                    cmd.ExecuteNonQuery();


                }
                catch (Exception e)
                {
                    string msg = "Erreur à la création d'index SQLite sur la table NoRpssNoLigne";
                    msg = msg + Environment.NewLine + Environment.NewLine;
                    msg += e.Message;
                    MessageBox.Show(msg, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (cnn != null) cnn.Close();
            }
            // Success is returned only after the finally block has run. A failure has already
            // returned false from the catch.
            return true;

        }

        // ------------------- création d'index de la table HospPmsi ------------------------------
        /// <summary>
        /// Création d'index sur la table HospPmsi
        /// </summary>
        /// <returns>
        /// Algo de la méthode :
        /// création de l'index idxHospPmsiComparaison1
        ///                     idxHospPmsiComparaison2
        /// </returns>
        public static bool CreationIndexComparaisonAnoHosp()
        {
            SQLiteConnection cnn = null;
            SQLiteCommand cmd = null;
            try
            {
                try
                {
                    var connectionString = "Data Source=" + paramSQLite.baseSQLite + @";Version=3;pooling=false;datetimeformat=CurrentCulture";
                    cnn = new SQLiteConnection(connectionString); cnn.Open();
                    cmd = cnn.CreateCommand();

                    // lhosp is indexed on its own, so lookups on lhosp do not depend on the
                    // composite index below.
                    cmd.CommandText =
                   @" CREATE INDEX IF NOT EXISTS idxHospPmsiComparaison1 
                            on HospPmsi(
                                lhosp                               
                            ); ";
                    cmd.ExecuteNonQuery();

                    // noRpss and NumSeqHosp also lead the indexes on NoRpssNoLigneComparaison, so
                    // both tables have an index starting with these two columns.
                    cmd.CommandText =
                      @" CREATE INDEX IF NOT EXISTS idxHospPmsiComparaison2
                            on HospPmsi(
                                noRpss
                                ,NumSeqHosp
                            ); ";
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    string msg = "Erreur à la création d'index SQLite sur la table HospPmsi";
                    msg = msg + Environment.NewLine + Environment.NewLine;
                    msg += e.Message;
                    MessageBox.Show(msg, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (cnn != null) cnn.Close();
            }
            return true;
        }


        // ------------------- création d'index de la table AnoModifies ------------------------------
        /// <summary>
        /// Création d'index sur la table AnoModifies
        /// </summary>
        /// <returns>
        /// Algo de la méthode :
        /// création de l'index idxAnoModifiesComparaison1
        ///                     idxAnoModifiesComparaison2
        /// </returns>
        public static bool CreationIndexComparaisonAno()
        {
            SQLiteConnection cnn = null;
            SQLiteCommand cmd = null;
            try
            {
                try
                {
                    var connectionString = "Data Source=" + paramSQLite.baseSQLite + @";Version=3;pooling=false;datetimeformat=CurrentCulture";
                    cnn = new SQLiteConnection(connectionString); cnn.Open();
                    cmd = cnn.CreateCommand();

                    // AnoModifies gets a single-column index on NumSej here.
                    // CreationIndexAnoModifies adds a three-column index on the same table that
                    // also starts with NumSej.
                    cmd.CommandText =
                   @" CREATE INDEX IF NOT EXISTS idxAnoModifiesComparaison1
                            on AnoModifies(NumSej); ";
                    cmd.ExecuteNonQuery();

                    // HashArchive comes first in this index, so a lookup on HashInterface alone
                    // cannot use it.
                    cmd.CommandText =
                   @" CREATE INDEX IF NOT EXISTS idxAnoModifiesComparaison2
                            on AnoModifies(HashArchive, HashInterface); ";
                    cmd.ExecuteNonQuery();

                }
                catch (Exception e)
                {
                    string msg = "Erreur à la création d'index SQLite sur la table AnoModifies";
                    msg = msg + Environment.NewLine + Environment.NewLine;
                    msg += e.Message;
                    MessageBox.Show(msg, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (cnn != null) cnn.Close();
            }
            return true;
        }

        // ------------------- création d'index de la table AnoArchive ------------------------------
        /// <summary>
        /// Création d'index sur la table AnoArchive
        /// </summary>
        /// <returns>
        /// Algo de la méthode :
        /// création de l'index idxAnoArchiveAnoRss1
        ///                     idxAnoArchiveAnoRss2
        ///                     idxAnoArchiveAnoRss3
        /// </returns>
        public static bool CreationIndexReqAnoArchive()
        {
            SQLiteConnection cnn = null;
            SQLiteCommand cmd = null;
            try
            {
                try
                {
                    var connectionString = "Data Source=" + paramSQLite.baseSQLite + @";Version=3;pooling=false;datetimeformat=CurrentCulture";
                    cnn = new SQLiteConnection(connectionString); cnn.Open();
                    cmd = cnn.CreateCommand();


                    // As in the other methods, only the first index is dropped and rebuilt. A
                    // changed column list for the second or third index would not take effect on
                    // an existing database without a similar DROP.
                    cmd.CommandText = @" DROP INDEX if exists idxAnoArchiveAnoRss1";
                    cmd.ExecuteNonQuery();

                    // Eight-column key. SQLite can use it for equality on any leading run of
                    // columns, for example noRpss plus NumSeqHosp, but not for SequenceRpssHosp
                    // without noRpss.
                    cmd.CommandText =
                        @"create index if not exists idxAnoArchiveAnoRss1
                    on AnoArchive
                    (   noRpss
                      , NumSeqHosp
                      , SequenceRpssHosp
                      , ContPartiel
                      , NoSeqRum
                      , NoSeqAno
                      , NoIndexFichierActe
                      , NoSeqActe
                       ); ";
                    cmd.ExecuteNonQuery();

                    // Eleven-column key led by NoIns. Since no DROP precedes it, IF NOT EXISTS
                    // keeps any existing index of this name whatever its columns.
                    cmd.CommandText =
                        @"CREATE INDEX IF NOT EXISTS idxAnoArchiveAnoRss2
                    ON AnoArchive ( NoIns
                        , CodeMedicalActe
                        , TopActeClassant
                        , TopCataBio
                        , CCAM
                        , code
                        , NoIns2
                        , CodeMedicalActe2
                        , TopActeClassant2
                        , TopCataBio2
                        , CCAM2
                        ); ";
                    cmd.ExecuteNonQuery();

                    // The key is noRss then numInter. The interface-side method indexes
                    // noRssJointure in that position instead.
                    cmd.CommandText =
                        @"create index if not exists idxAnoArchiveAnoRss3
                    on AnoArchive
                    (
                      noRss
                     ,numInter
                ) ;  ";
                    cmd.ExecuteNonQuery();

                    return true;

                }
                catch (Exception e)
                {
                    string msg = "Erreur à la création d'index SQLite sur la table AnoArchive";
                    msg = msg + Environment.NewLine + Environment.NewLine;
                    msg += e.Message;
                    MessageBox.Show(msg, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (cnn != null) cnn.Close();
            }
        }


        // ------------------- création d'index de la table AnoInterface ------------------------------
        /// <summary>
        /// Création d'index sur la table AnoInterface
        /// </summary>
        /// <returns>
        /// Algo de la méthode :
        /// création de l'index idxAnoInterfaceAnoRss1
        ///                     idxAnoInterfaceAnoRss2
        ///                     idxAnoInterfaceAnoRss3
        /// </returns>
        public static bool CreationIndexReqAnoInterface()
        {
            SQLiteConnection cnn = null;
            SQLiteCommand cmd = null;
            try
            {
                try
                {
                    var connectionString = "Data Source=" + paramSQLite.baseSQLite + @";Version=3;pooling=false;datetimeformat=CurrentCulture";
                    cnn = new SQLiteConnection(connectionString); cnn.Open();
                    cmd = cnn.CreateCommand();


                    // Mirrors CreationIndexReqAnoArchive column for column on AnoInterface, except
                    // for the first column of the third index.
                    cmd.CommandText = @" DROP INDEX if exists idxAnoInterfaceAnoRss1";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText =
                        @"create index if not exists idxAnoInterfaceAnoRss1
                    on AnoInterface
                    (   noRpss
                      , NumSeqHosp
                      , SequenceRpssHosp
                      , ContPartiel
                      , NoSeqRum
                      , NoSeqAno
                      , NoIndexFichierActe
                      , NoSeqActe
                       ); ";
                    cmd.ExecuteNonQuery();

                    cmd.CommandText =
                        @"CREATE INDEX IF NOT EXISTS idxAnoInterfaceAnoRss2
                    ON AnoInterface ( NoIns
                        , CodeMedicalActe
                        , TopActeClassant
                        , TopCataBio
                        , CCAM
                        , code
                        , NoIns2
                        , CodeMedicalActe2
                        , TopActeClassant2
                        , TopCataBio2
                        , CCAM2
                        ); ";
                    cmd.ExecuteNonQuery();

                    // The first column is noRssJointure here, where the archive side uses noRss,
                    // so the two third indexes are not interchangeable.
                    cmd.CommandText =
                        @"create index if not exists idxAnoInterfaceAnoRss3
                    on AnoInterface
                    (
                      noRssJointure
                     ,numInter
                ) ;  ";
                    cmd.ExecuteNonQuery();

                    // Returned from inside the try. The finally still disposes the command and
                    // closes the connection before the caller gets true.
                    return true;

                }
                catch (Exception e)
                {
                    string msg = "Erreur à la création d'index SQLite sur la table AnoInterface";
                    msg = msg + Environment.NewLine + Environment.NewLine;
                    msg += e.Message;
                    MessageBox.Show(msg, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (cnn != null) cnn.Close();
            }
        }

        // ------------------- création d'index de la table AnoModifies ------------------------------
        /// <summary>
        /// Création d'index sur la table AnoModifies
        /// </summary>
        /// <returns>
        /// Algo de la méthode :
        /// création de l'index idxAnoModifiesAnoRss1
        /// </returns>
        public static bool CreationIndexAnoModifies()
        {
            SQLiteConnection cnn = null;
            SQLiteCommand cmd = null;
            try
            {
                try
                {
                    var connectionString = "Data Source=" + paramSQLite.baseSQLite + @";Version=3;pooling=false;datetimeformat=CurrentCulture";
                    cnn = new SQLiteConnection(connectionString); cnn.Open();
                    cmd = cnn.CreateCommand();


                    //- Création de l'index idxAnoModifiesAnoRss1
                    cmd.CommandText = @" CREATE INDEX IF NOT EXISTS idxAnoModifiesAnoRss1
                        ON AnoModifies (NumSej, HashArchive, HashInterface); ";
                    // No DROP precedes this statement. On this table the index coexists with
                    // idxAnoModifiesComparaison1 and idxAnoModifiesComparaison2, which
                    // CreationIndexComparaisonAno creates.
                    cmd.ExecuteNonQuery();

                    return true;

                }
                catch (Exception e)
                {
                    string msg = "Erreur à la création d'index SQLite sur la table AnoModifies";
                    msg = msg + Environment.NewLine + Environment.NewLine;
                    msg += e.Message;
                    MessageBox.Show(msg, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                // The state check means Close runs only on a connection that actually opened.
                if (cnn != null && cnn.State == ConnectionState.Open) cnn.Close();
            }
        }


        // ------------------- création d'index des tables HospPmsi ------------------------------
        /// <summary>
        /// Création d'index sur la table HospPmsi de l'archive
        /// </summary>
        public static bool CreationIndexHospPmsiArchive()
        {
            // Passes the constant "HospPmsi", which produces the index idxHospPmsi1 on
            // HospPmsi(NumSej, HashNumSej).
            return CreationIndexHospPmsi(paramSQLite.Tables.HospPmsi);
        }

        /// <summary>
        /// Création d'index sur la table HospPmsiInterface de la mise à jour
        /// </summary>
        public static bool CreationIndexHospPmsiInterface()
        {
            // Passes the constant "HospPmsiInterface", which produces idxHospPmsiInterface1 on
            // that table.
            return CreationIndexHospPmsi(paramSQLite.Tables.HospPmsiInterface);
        }

        /// <summary>
        /// Shared by both public HospPmsi wrappers, so the archive table and the interface table
        /// receive indexes with the same columns.
        /// </summary>
        private static bool CreationIndexHospPmsi(string nomTable)
        {
            SQLiteConnection cnn = null;
            SQLiteCommand cmd = null;
            try
            {
                try
                {
                    var connectionString = "Data Source=" + paramSQLite.baseSQLite + @";Version=3;pooling=false;datetimeformat=CurrentCulture";
                    cnn = new SQLiteConnection(connectionString); cnn.Open();
                    cmd = cnn.CreateCommand();

                    // The index name is built from the table name: "HospPmsi" gives idxHospPmsi1.
                    // nomTable goes into the SQL text unquoted, so it has to be a plain
                    // identifier, such as the paramSQLite.Tables constants that both callers pass.
                    cmd.CommandText = " CREATE INDEX IF NOT EXISTS idx" + nomTable + "1 on " + nomTable + "(NumSej, HashNumSej); ";
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    // The message names the table that was passed in, so the two callers produce
                    // distinguishable errors.
                    string msg = "Erreur à la création d'index SQLite sur la table " + nomTable;
                    msg = msg + Environment.NewLine + Environment.NewLine;
                    msg += e.Message;
                    MessageBox.Show(msg, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (cnn != null) cnn.Close();
            }
            // Reached only when the statement succeeded. The catch has already returned false on
            // any failure, and the finally has run by this point.
            return true;
        }
    }
}
