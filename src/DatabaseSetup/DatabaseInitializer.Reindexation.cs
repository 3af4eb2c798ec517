using System;
using System.Windows.Forms;
using Quatevia.Pmsi.LamdaHad.Donnees;
using System.Data.SQLite;
using System.Data;

using Quatevia.Pmsi.LamdaHad.Metier;
using System.Runtime.CompilerServices;

namespace DatabaseSetup2
{
    class DatabaseInitializer
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool InitializeDatabases()
        {
            try
            {
                if (!CreateMainTables())
                    return false;
                if (!CreateSupportTables())
                    return false;
                if (!CreateReferenceTables())
                    return false;
            }
            catch (Exception e)
            {
                MessageBox.Show(StringLookup.StringTable.ETISmH2hG(74878) + e.Message);
            }
            return true;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool CreateMainTables()
        {
            SQLiteConnection conn = null;
            SQLiteCommand command = null;
            try
            {
                string sConn;
                string sRequete;

                sConn = StringLookup.StringTable.ETISmH2hG(74912) + paramSQLite.connectionSQLite;

                conn = new SQLiteConnection(sConn);
                conn.Open();

                command = conn.CreateCommand();

                command.CommandText = StringLookup.StringTable.ETISmH2hG(74942);
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(75082);
                sRequete += StringLookup.StringTable.ETISmH2hG(75172);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                // Lignes des fichiers PMSI de la mise à jour et de l'archive
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    foreach (string[] fichier in new[] { new[] { "RapssInterface", Moteur.FichierRapssInterface }, new[] { "RapssArchive", Moteur.FichierRapssArchive },
                        new[] { "LegInterface", Moteur.FichierLegInterface }, new[] { "LegArchive", Moteur.FichierLegArchive }, new[] { "AnoInterface", Moteur.FichierAnoInterface },
                        new[] { "AnoArchive", Moteur.FichierAnoArchive }, new[] { "MedInterface", Moteur.FichierMedInterfaceAnonymise }, new[] { "MedArchive", Moteur.FichierMedArchive } })
                    {
                        string[] lignes = System.IO.File.Exists(fichier[1]) ? System.IO.File.ReadAllLines(fichier[1], System.Text.Encoding.Default) : new string[0];
                        for (int i = 0; i < lignes.Length; i++)
                        {
                            command.CommandText = "INSERT INTO LignesFichiers (Fichier, NoLigne, Ligne) VALUES ('" + fichier[0] + "', " + (i + 1) + ", @ligne)";
                            command.Parameters.Clear();
                            command.Parameters.AddWithValue("@ligne", lignes[i]);
                            command.ExecuteNonQuery();
                        }
                    }
                    command.Parameters.Clear();
                    transaction.Commit();
                }

                sRequete = StringLookup.StringTable.ETISmH2hG(75232);
                sRequete += StringLookup.StringTable.ETISmH2hG(75322);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(75374);
                sRequete += StringLookup.StringTable.ETISmH2hG(75464);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                command.CommandText = StringLookup.StringTable.ETISmH2hG(75522);
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(75806);
                sRequete += StringLookup.StringTable.ETISmH2hG(75978);
                sRequete += StringLookup.StringTable.ETISmH2hG(76186);
                sRequete += StringLookup.StringTable.ETISmH2hG(76254);
                sRequete += StringLookup.StringTable.ETISmH2hG(76354);
                sRequete += StringLookup.StringTable.ETISmH2hG(76450);
                sRequete += StringLookup.StringTable.ETISmH2hG(76562);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(76716);
                sRequete += StringLookup.StringTable.ETISmH2hG(76884);
                sRequete += StringLookup.StringTable.ETISmH2hG(77092);
                sRequete += StringLookup.StringTable.ETISmH2hG(77160);
                sRequete += StringLookup.StringTable.ETISmH2hG(77260);
                sRequete += StringLookup.StringTable.ETISmH2hG(77356);
                sRequete += StringLookup.StringTable.ETISmH2hG(77468);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                if (Moteur.BooleenPresenceFichierMedicament)
                {
                    sRequete = StringLookup.StringTable.ETISmH2hG(77622);
                    sRequete += StringLookup.StringTable.ETISmH2hG(77790);
                    sRequete += StringLookup.StringTable.ETISmH2hG(77998);
                    sRequete += StringLookup.StringTable.ETISmH2hG(78064);
                    sRequete += StringLookup.StringTable.ETISmH2hG(78162);
                    sRequete += StringLookup.StringTable.ETISmH2hG(78256);
                    command.CommandText = sRequete;
                    command.ExecuteNonQuery();

                    sRequete = StringLookup.StringTable.ETISmH2hG(78410);
                    sRequete += StringLookup.StringTable.ETISmH2hG(78578);
                    sRequete += StringLookup.StringTable.ETISmH2hG(78786);
                    sRequete += StringLookup.StringTable.ETISmH2hG(78852);
                    sRequete += StringLookup.StringTable.ETISmH2hG(78950);
                    sRequete += StringLookup.StringTable.ETISmH2hG(79044);
                    command.CommandText = sRequete;
                    command.ExecuteNonQuery();

                    sRequete = StringLookup.StringTable.ETISmH2hG(79198);
                    sRequete += StringLookup.StringTable.ETISmH2hG(79366);
                    sRequete += StringLookup.StringTable.ETISmH2hG(79558);
                    sRequete += StringLookup.StringTable.ETISmH2hG(79622);
                    sRequete += StringLookup.StringTable.ETISmH2hG(79718);
                    sRequete += StringLookup.StringTable.ETISmH2hG(79810);
                    command.CommandText = sRequete;
                    command.ExecuteNonQuery();
                }

                command.CommandText = StringLookup.StringTable.ETISmH2hG(79952);
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(80238);
                sRequete += StringLookup.StringTable.ETISmH2hG(80412);
                sRequete += StringLookup.StringTable.ETISmH2hG(80672);
                sRequete += StringLookup.StringTable.ETISmH2hG(80754);
                sRequete += StringLookup.StringTable.ETISmH2hG(80868);
                sRequete += StringLookup.StringTable.ETISmH2hG(81022);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                command.CommandText = StringLookup.StringTable.ETISmH2hG(81176);
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(81410);
                sRequete += StringLookup.StringTable.ETISmH2hG(81524);
                sRequete += StringLookup.StringTable.ETISmH2hG(81630);
                sRequete += StringLookup.StringTable.ETISmH2hG(81688);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                command.CommandText = StringLookup.StringTable.ETISmH2hG(81754);
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(82078);
                sRequete += StringLookup.StringTable.ETISmH2hG(82272);
                sRequete += StringLookup.StringTable.ETISmH2hG(82676);
                sRequete += StringLookup.StringTable.ETISmH2hG(82780);
                sRequete += StringLookup.StringTable.ETISmH2hG(82916);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                return true;
            }
            catch (Exception e)
            {
                string s;
                s = StringLookup.StringTable.ETISmH2hG(83182);
                s += StringLookup.StringTable.ETISmH2hG(83406);
                s += System.Environment.NewLine;
                s += System.Environment.NewLine;
                s += e.Message;
                MessageBox.Show(s,
                                StringLookup.StringTable.ETISmH2hG(83464),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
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

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool CreateSupportTables()
        {
            SQLiteConnection conn = null;
            SQLiteCommand command = null;
            string sRequete = null;
            string sConn;

            try
            {
                sConn = StringLookup.StringTable.ETISmH2hG(83584) + paramSQLite.connectionSQLite;

                conn = new SQLiteConnection(sConn);
                conn.Open();

                command = conn.CreateCommand();

                command.CommandText = StringLookup.StringTable.ETISmH2hG(83614);
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(83934);
                sRequete += StringLookup.StringTable.ETISmH2hG(84124);
                sRequete += StringLookup.StringTable.ETISmH2hG(84424);
                sRequete += StringLookup.StringTable.ETISmH2hG(84494);
                sRequete += StringLookup.StringTable.ETISmH2hG(84596);
                sRequete += StringLookup.StringTable.ETISmH2hG(84694);
                sRequete += StringLookup.StringTable.ETISmH2hG(84808);
                sRequete += StringLookup.StringTable.ETISmH2hG(84884);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                command.CommandText = StringLookup.StringTable.ETISmH2hG(85026);
                command.ExecuteNonQuery();

                command.CommandText = StringLookup.StringTable.ETISmH2hG(85222);
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(85552);
                sRequete += StringLookup.StringTable.ETISmH2hG(85650);
                sRequete += StringLookup.StringTable.ETISmH2hG(85740);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(85774);
                sRequete += StringLookup.StringTable.ETISmH2hG(85972);
                sRequete += StringLookup.StringTable.ETISmH2hG(86272);
                sRequete += StringLookup.StringTable.ETISmH2hG(86392);
                sRequete += StringLookup.StringTable.ETISmH2hG(86490);
                sRequete += StringLookup.StringTable.ETISmH2hG(86584);
                sRequete += StringLookup.StringTable.ETISmH2hG(86694);
                sRequete += StringLookup.StringTable.ETISmH2hG(86818);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                return true;
            }
            catch (Exception e)
            {
                string s;
                s = StringLookup.StringTable.ETISmH2hG(86978);
                s += StringLookup.StringTable.ETISmH2hG(87198);
                s += System.Environment.NewLine;
                s += System.Environment.NewLine;
                s += e.Message;
                MessageBox.Show(s,
                                StringLookup.StringTable.ETISmH2hG(87256),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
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

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool CreateReferenceTables()
        {
            SQLiteConnection conn = null;
            SQLiteCommand command = null;
            string sRequete = null;
            string sConn;

            try
            {
                sConn = StringLookup.StringTable.ETISmH2hG(87372) + paramSQLite.connectionSQLite;

                conn = new SQLiteConnection(sConn);
                conn.Open();

                command = conn.CreateCommand();

                command.CommandText = StringLookup.StringTable.ETISmH2hG(87402);
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(87550);
                sRequete += StringLookup.StringTable.ETISmH2hG(87648);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(87712);
                sRequete += StringLookup.StringTable.ETISmH2hG(87810);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(87890);
                sRequete += StringLookup.StringTable.ETISmH2hG(87988);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(88076);
                sRequete += StringLookup.StringTable.ETISmH2hG(88174);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(88268);
                sRequete += StringLookup.StringTable.ETISmH2hG(88366);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                command.CommandText = StringLookup.StringTable.ETISmH2hG(88466);
                command.ExecuteNonQuery();
                command.CommandText = StringLookup.StringTable.ETISmH2hG(88830);
                command.ExecuteNonQuery();
                command.CommandText = StringLookup.StringTable.ETISmH2hG(88950);
                command.ExecuteNonQuery();
                command.CommandText = StringLookup.StringTable.ETISmH2hG(89082);
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(89268);
                sRequete += StringLookup.StringTable.ETISmH2hG(89480);
                sRequete += StringLookup.StringTable.ETISmH2hG(89872);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(89950);
                sRequete += StringLookup.StringTable.ETISmH2hG(90162);
                sRequete += StringLookup.StringTable.ETISmH2hG(90684);
                sRequete += StringLookup.StringTable.ETISmH2hG(90736);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(90820);
                sRequete += StringLookup.StringTable.ETISmH2hG(91032);
                sRequete += StringLookup.StringTable.ETISmH2hG(91424);
                sRequete += StringLookup.StringTable.ETISmH2hG(91576);
                sRequete += StringLookup.StringTable.ETISmH2hG(91692);
                sRequete += StringLookup.StringTable.ETISmH2hG(91796);
                sRequete += StringLookup.StringTable.ETISmH2hG(91916);
                sRequete += StringLookup.StringTable.ETISmH2hG(92086);
                sRequete += StringLookup.StringTable.ETISmH2hG(92166);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(92240);
                sRequete += StringLookup.StringTable.ETISmH2hG(92452);
                sRequete += StringLookup.StringTable.ETISmH2hG(92844);
                sRequete += StringLookup.StringTable.ETISmH2hG(93004);
                sRequete += StringLookup.StringTable.ETISmH2hG(93166);
                sRequete += StringLookup.StringTable.ETISmH2hG(93246);
                sRequete += StringLookup.StringTable.ETISmH2hG(93316);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(93604);
                sRequete += StringLookup.StringTable.ETISmH2hG(93816);
                sRequete += StringLookup.StringTable.ETISmH2hG(94208);
                sRequete += StringLookup.StringTable.ETISmH2hG(94368);
                sRequete += StringLookup.StringTable.ETISmH2hG(94520);
                sRequete += StringLookup.StringTable.ETISmH2hG(94600);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                sRequete = StringLookup.StringTable.ETISmH2hG(94888);
                sRequete += StringLookup.StringTable.ETISmH2hG(95100);
                sRequete += StringLookup.StringTable.ETISmH2hG(95468);
                sRequete += StringLookup.StringTable.ETISmH2hG(95638);
                sRequete += StringLookup.StringTable.ETISmH2hG(95800);
                sRequete += StringLookup.StringTable.ETISmH2hG(95878);
                sRequete += StringLookup.StringTable.ETISmH2hG(95948);
                sRequete += StringLookup.StringTable.ETISmH2hG(96024);
                command.CommandText = sRequete;
                command.ExecuteNonQuery();

                return true;
            }
            catch (Exception e)
            {
                string s;
                s = StringLookup.StringTable.ETISmH2hG(96200);
                s += StringLookup.StringTable.ETISmH2hG(96418);
                s += System.Environment.NewLine;
                s += System.Environment.NewLine;
                s += e.Message;
                MessageBox.Show(s,
                                StringLookup.StringTable.ETISmH2hG(96476),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (command != null) command.Dispose();
                if (conn != null)
                {
                    conn.Close();
                }
            }
        }
    }
}
