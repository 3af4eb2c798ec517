using System.Windows.Forms;
using System.Xml.Serialization;

namespace DatabaseSetup
{
    internal class DatabaseInitializer
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SetUpDatabase()
        {
            if ( Quatevia.Pmsi.LamdaHad.Donnees.GestionBase.GenererTableArchiveNumSejTraComp() == false ) { return false; }
            if ( Quatevia.Pmsi.LamdaHad.Donnees.GestionBase.GenererTableInterfaceNumSejTraComp()== false) { return false; }

            if (CreateArchiveSchema() == false) { return false; }
            if (SyncSejourCounter() == false) { return false; }

            if (CreateInterfaceSchema() == false) { return false; }

            if (CreateHospitalSchema() == false) { return false; }
            if (Quatevia.Pmsi.LamdaHad.Donnees.Indexation.CreationIndexComparaisonAno() == false) { return false; }
            if (SyncModifiedCounter() == false) { return false; }
            return true;
        }

        #region Methodes

        #region Methode CreateArchiveSchema

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CreateArchiveSchema()
        {
            System.Data.SQLite.SQLiteConnection myconn = null;
            System.Data.SQLite.SQLiteCommand myCommand = null;
            try
            {
                string
                    cheminFichierSqliteOrigine = StringLookup.StringTable.ETISmH2hG(18840) +
                    Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + StringLookup.StringTable.ETISmH2hG(18868),
                    requeteSq;

                myconn = new System.Data.SQLite.SQLiteConnection(cheminFichierSqliteOrigine);

                myconn.Open();

                myCommand = myconn.CreateCommand();
                {
                    requeteSq = StringLookup.StringTable.ETISmH2hG(18942);
                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();


                    requeteSq = StringLookup.StringTable.ETISmH2hG(19168);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(19302);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(19598);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(19726);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(19850);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(19982);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(20130);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(20218);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(20302);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();



                }
                return true;

            }
            catch (System.Exception exc)
            {
                string
                    msg = string.Format(StringLookup.StringTable.ETISmH2hG(20394), System.Environment.NewLine, exc.Message);

                //Affichage du message d'erreur indiquant que la méthode se passe mal
                System.Windows.Forms.MessageBox.Show(msg, StringLookup.StringTable.ETISmH2hG(20598),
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

        #region Methode SyncSejourCounter
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SyncSejourCounter()
        {

            System.Data.SQLite.SQLiteConnection myconn = null;
            System.Data.SQLite.SQLiteCommand myCommand = null;
            System.Data.SQLite.SQLiteDataReader myReader = null;
            System.Data.SQLite.SQLiteDataReader myReader2 = null;
            try
            {
                string
                    cheminFichierSqliteOrigine = StringLookup.StringTable.ETISmH2hG(20678) +
                    Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + StringLookup.StringTable.ETISmH2hG(20706),

                    requeteSq;

                myconn = new System.Data.SQLite.SQLiteConnection(cheminFichierSqliteOrigine);
                myconn.Open();

                myCommand = myconn.CreateCommand();
                {

                    requeteSq = StringLookup.StringTable.ETISmH2hG(20780);
                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();


                    requeteSq = StringLookup.StringTable.ETISmH2hG(21004);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(21138);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(21434);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(21538);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(21674);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(21806);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(21954);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();


                    myCommand.CommandText = StringLookup.StringTable.ETISmH2hG(22118);
                    myReader = myCommand.ExecuteReader();

                    if (myReader.Read())
                    {
                        Accumulation.Accumulator.Bonus = System.Convert.ToInt32(myReader[0]);
                    }
                    else
                    {
                        Accumulation.Accumulator.Bonus = 0;
                    }

                    myReader.Close();


                    requeteSq = StringLookup.StringTable.ETISmH2hG(22188);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();

                    requeteSq = StringLookup.StringTable.ETISmH2hG(22416);
                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(22550);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();

                }
                return true;

            }
            catch (System.Exception exc)
            {
                string
                    msg = StringLookup.StringTable.ETISmH2hG(22784);
                msg = msg + System.Environment.NewLine + System.Environment.NewLine;
                msg += exc.Message;

                //Affichage du message d'erreur indiquant que la méthode se passe mal
                System.Windows.Forms.MessageBox.Show(msg, StringLookup.StringTable.ETISmH2hG(22966),
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {

                if (myReader != null)
                { 
                    myReader.Close();
                }
                if (myReader2 != null)
                { 
                    myReader2.Close();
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
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CreateInterfaceSchema()
        {
            System.Data.SQLite.SQLiteConnection myconn = null;
            System.Data.SQLite.SQLiteCommand myCommand = null;
            try
            {
                string
                    cheminFichierSqliteOrigine = StringLookup.StringTable.ETISmH2hG(23048) +
                    Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + StringLookup.StringTable.ETISmH2hG(23076),
                    requeteSq;


                myconn = new System.Data.SQLite.SQLiteConnection(cheminFichierSqliteOrigine);
                myconn.Open();

                myCommand = myconn.CreateCommand();
                {
                    requeteSq = StringLookup.StringTable.ETISmH2hG(23150);
                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();


                    requeteSq = StringLookup.StringTable.ETISmH2hG(23378);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(23514);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(23794);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(23922);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(24046);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(24178);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(24326);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(24418);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(24506);




                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
            catch (System.Exception exc)
            {
                string
                    msg = string.Format(StringLookup.StringTable.ETISmH2hG(24602), System.Environment.NewLine, exc.Message);

                //Affichage du message d'erreur indiquant que la méthode se passe mal
                System.Windows.Forms.MessageBox.Show(msg, StringLookup.StringTable.ETISmH2hG(24808),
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

        #region Methode CreateHospitalSchema
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CreateHospitalSchema()
        {
            System.Data.SQLite.SQLiteConnection myconn = null;
            System.Data.SQLite.SQLiteCommand myCommand = null;
            try
            {
                string
                    cheminFichierSqliteOrigine = StringLookup.StringTable.ETISmH2hG(24890) +
                    Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + StringLookup.StringTable.ETISmH2hG(24918),
                    requeteSq;


                myconn = new System.Data.SQLite.SQLiteConnection(cheminFichierSqliteOrigine);

                myconn.Open();

                myCommand = myconn.CreateCommand();
                {
                    requeteSq = StringLookup.StringTable.ETISmH2hG(24992);
                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();



                    requeteSq = StringLookup.StringTable.ETISmH2hG(25138);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(25218);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(25308);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(25414);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(25530);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();


                    requeteSq = StringLookup.StringTable.ETISmH2hG(25672);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(25752);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(25842);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(25958);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(26074);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();


                    if (Quatevia.Pmsi.LamdaHad.Donnees.Indexation.CreationIndexHospPmsiArchive() == false) { return false; }

                    requeteSq = StringLookup.StringTable.ETISmH2hG(26160);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(26212);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(26282);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(26384);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(26446);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(26558);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();

                    requeteSq = StringLookup.StringTable.ETISmH2hG(26646);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(26712);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(26802);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(26852);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
            catch (System.Exception exc)
            {
                string
                    msg = string.Format(StringLookup.StringTable.ETISmH2hG(26980), System.Environment.NewLine, exc.Message);

                //Affichage du message d'erreur indiquant que la méthode se passe mal
                System.Windows.Forms.MessageBox.Show(msg, StringLookup.StringTable.ETISmH2hG(27138),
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
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool SyncModifiedCounter()
        {
            System.Data.SQLite.SQLiteConnection myconn = null;
            System.Data.SQLite.SQLiteCommand myCommand = null;
            System.Data.SQLite.SQLiteDataReader myReader = null;
            try
            {
                if (Quatevia.Pmsi.LamdaHad.Donnees.Indexation.CreationIndexHospPmsiInterface() == false) { return false; }
                if (Quatevia.Pmsi.LamdaHad.Donnees.Indexation.CreationIndexAnoModifies() == false) { return false; }

                string
                    cheminFichierSqliteOrigine = StringLookup.StringTable.ETISmH2hG(27216) +
                    Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + StringLookup.StringTable.ETISmH2hG(27244),

                    requeteSq;

                myconn = new System.Data.SQLite.SQLiteConnection(cheminFichierSqliteOrigine);

                myconn.Open();

                myCommand = myconn.CreateCommand();
                {
                    requeteSq = StringLookup.StringTable.ETISmH2hG(27318);
                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();



                    requeteSq = StringLookup.StringTable.ETISmH2hG(27550);

                    myCommand.CommandText = requeteSq;
                    myReader = myCommand.ExecuteReader();

                    if (myReader.Read())
                    {
                        Accumulation.Accumulator.Adjustment = System.Convert.ToInt32(myReader[0]);
                    }
                    else
                    {
                        Accumulation.Accumulator.Adjustment = 0;
                    }

                    myReader.Close();


                    requeteSq = StringLookup.StringTable.ETISmH2hG(27618);
                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(27672);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();


                    requeteSq = StringLookup.StringTable.ETISmH2hG(27772);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(27910);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(28092);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(28154);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();


                    requeteSq = StringLookup.StringTable.ETISmH2hG(28246);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(28378);

                    requeteSq = requeteSq + StringLookup.StringTable.ETISmH2hG(28600);

                    myCommand.CommandText = requeteSq;
                    myCommand.ExecuteNonQuery();
                }
                return true;
            }

            catch (System.Exception exc)
            {
                string
                    msg = StringLookup.StringTable.ETISmH2hG(28644);

                msg = msg + StringLookup.StringTable.ETISmH2hG(28848);
                msg = msg + System.Environment.NewLine + System.Environment.NewLine + exc.Message;


                //Affichage du message d'erreur indiquant que la méthode se passe mal
                System.Windows.Forms.MessageBox.Show(msg, StringLookup.StringTable.ETISmH2hG(28906),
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
