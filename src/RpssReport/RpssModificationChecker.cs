/*
 * Decides whether enough RPSS records changed to set Moteur.BooleenNbRPSSModifSup5Pourcent. After
 * CountNbRpssArchive succeeds, it opens the SQLite base and runs two statements. A scalar query
 * then stores its count in Accumulator.NbRpssModifiesSupprimes, and that count is compared with 5%
 * of Accumulator.NbRpssArchive. Errors are shown in a warning box and give false, and an open
 * connection is closed on every path.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Accumulation;
using StringLookup;

namespace RpssReport
{
    internal class RpssModificationChecker
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool TryUpdateRpssThreshold()
        {
            string query = string.Empty;
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            // The flag is cleared before the early return, so a true left by an earlier run cannot
            // survive a failed count.
            Quatevia.Pmsi.LamdaHad.Metier.Moteur.BooleenNbRPSSModifSup5Pourcent = false;
            if (!Quatevia.Pmsi.LamdaHad.Metier.Rapport.GenerationRapport.CountNbRpssArchive())
            {
                return false;
            }

            // For example, 200 archived records give a threshold of 10. Then 11 changed or removed
            // records exceed it and 10 do not, because the test below is strictly greater than.
            double threshold = Accumulator.NbRpssArchive * 0.05;
            try
            {
                string connectionString, message;
                try
                {
                    connectionString = StringTable.GetString(1396) + Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.baseSQLite + StringTable.GetString(1424);
                    connection = new SQLiteConnection(connectionString);
                    connection.Open();
                    command = connection.CreateCommand();
                    command.CommandText = StringTable.GetString(1498);
                    command.ExecuteNonQuery();
                    query = StringTable.GetString(1596);
                    // The command text is the four table strings joined in this order and sent as
                    // one statement.
                    query = query+ StringTable.GetString(1666) + StringTable.GetString(1782) + StringTable.GetString(1896);
                    command.CommandText = query;
                    command.ExecuteNonQuery();
                    command.CommandText = StringTable.GetString(1944);
                    // Setting zero first means an exception from the scalar query leaves 0 rather
                    // than an earlier run's count. A null result also converts to 0.
                    Accumulator.NbRpssModifiesSupprimes = 0d;
                    Accumulator.NbRpssModifiesSupprimes = Convert.ToDouble(command.ExecuteScalar());
                    if (Accumulator.NbRpssModifiesSupprimes > threshold)
                    {
                        // A Finness5 list that contains ChaineNoFiness keeps the flag false even
                        // above the threshold, while a null list does not.
                        if (Quatevia.Pmsi.LamdaHad.Metier.Moteur.Finness5 != null && Quatevia.Pmsi.LamdaHad.Metier.Moteur.Finness5.Contains(Quatevia.Pmsi.LamdaHad.Metier.Moteur.ChaineNoFiness))
                        {
                            Quatevia.Pmsi.LamdaHad.Metier.Moteur.BooleenNbRPSSModifSup5Pourcent = false;
                        }
                        else
                        {
                            Quatevia.Pmsi.LamdaHad.Metier.Moteur.BooleenNbRPSSModifSup5Pourcent = true;
                        }
                    }

                    return true;
                }
                catch (Exception errAll)
                {
                    message = StringTable.GetString(2010) + StringTable.GetString(2146);
                    message = message + Environment.NewLine + Environment.NewLine + errAll.Message;
                    System.Windows.Forms.MessageBox.Show(message, StringTable.GetString(2204), 
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return false;
                }

            }
            finally
            {
                // This runs after both returns, including the one in the inner catch.
                if ((connection != null) && (connection.State == ConnectionState.Open))
                {
                    connection.Close();
                }
            }
        }
    }
}
