/*
 * Turns fixed-width text files into semicolon-separated comparison files. Each Extract method
 * opens the source with a StreamReader and the destination with a StreamWriter, both using
 * Encoding.Default, and the destination is overwritten. It then cuts fixed character ranges out of
 * each line and writes one output line per line it keeps. Every Extract method catches any
 * exception, shows it in a MessageBox and returns false, while its finally block closes whichever
 * stream was opened, so lines already written stay in the destination. ExtractAnoRecords hashes
 * part of each line through ComputeMd5Hex, which reuses the single MD5 instance held in a static
 * field.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using Quatevia.Pmsi.Exceptions;
using Donnees = Quatevia.Pmsi.LamdaHad.Donnees;
using System.Security.Cryptography;
using Quatevia.Pmsi.LamdaHad.Metier.Utilite;


namespace FileConversion
{
    #region Fichiers_Comparaison_Methodes
    /// <summary>
    /// Stateless apart from the shared MD5 field: every member is static and each Extract call
    /// works only on the two paths it receives.
    /// </summary>
    internal class FileConverter
    {

        
        #region Members



        /// <summary>
        /// Created once, when the class is first used, and reused by every ComputeMd5Hex call, so
        /// hashing a large ANO file does not build one MD5 object per line.
        /// </summary>
        static System.Security.Cryptography.MD5 _md5Hash = System.Security.Cryptography.MD5.Create();
        



        #endregion
        #region Methods

        /// <summary>
        /// Fonction : ExtractRpssColumns dans un nouveau fichier un fichier RPSS
        /// </summary>
        /// <param name="NomFicSource">Nom Fichier Source</param>
        /// <param name="NomFicDest">Nom Fichier Dest</param>
        /// <returns>true s'il n'y a pas d'erreur sinon false</returns>
        #region FileConverter.ExtractRpssColumns(string NomFicSource, string NomFicDest)

        public static bool ExtractRpssColumns(string NomFicSource, string NomFicDest)
        {
            // Declared outside the try so that finally can reach them; they stay null if opening
            // fails, and the null checks in finally rely on that.
            System.IO.StreamReader FicSource = null;
            System.IO.StreamWriter FicDest = null;
            try
            {
                string Chaine;
                Int64 Cpt;
                string Numero;
                string IdentiteSejour;
                string FinaliteTraitement;
                string Mode;

                FicSource = new System.IO.StreamReader(NomFicSource, Encoding.Default);
                // Opened with append set to false, so an existing destination is replaced rather
                // than extended.
                FicDest = new System.IO.StreamWriter(NomFicDest, false, Encoding.Default);

                Cpt = 0;
                Numero = string.Empty;
                IdentiteSejour = string.Empty;
                FinaliteTraitement = string.Empty;
                Mode = string.Empty;

                // ReadLine returns null at end of file, which ends the loop; an empty source
                // yields an empty destination and true.
                while ((Chaine = FicSource.ReadLine()) != null)
                {
                    Cpt = Cpt + 1;
                    Numero = Cpt.ToString().PadLeft(8, '0');
                    // Zero-based ranges 41-60, 105-108 and 158-161; a line shorter than 162
                    // characters makes Substring throw, which aborts the whole file through the
                    // catch with false.
                    IdentiteSejour = Chaine.Substring(41, 20);
                    FinaliteTraitement = Chaine.Substring(105, 4);
                    Mode = Chaine.Substring(158, 4);
                                
                    // Values keep their padding spaces, e.g. "00000001;" followed by 20, 4 and 4
                    // raw characters separated by semicolons.
                    FicDest.WriteLine(Numero + ";" + IdentiteSejour + ";" + FinaliteTraitement  + ";" + Mode );
                }

                return true;
            }
            catch (System.Exception Ex)
            {
                string MessageErr;
                MessageErr = string.Format("Problème survenu lors des traitements ! {0}{0}Message d'erreur système : {1}",
                                           System.Environment.NewLine,
                                             Ex.Message);
                MessageBox.Show(MessageErr, "Extraction RPSS", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (FicSource != null) FicSource.Close();
                if (FicDest != null) FicDest.Close();
            }


        }
        #endregion

        /// <summary>
        /// Fonction : ExtractRapssColumns dans un nouveau fichier un fichier RAPSS
        /// </summary>
        /// <param name="NomFicSource">Nom Fichier Source</param>
        /// <param name="NomFicDest">Nom Fichier Dest</param>
        /// <returns>true s'il n'y a pas d'erreur sinon false</returns>
        #region FileConverter.ExtractRapssColumns(string NomFicSource, string NomFicDest)

        public static bool ExtractRapssColumns(string NomFicSource, string NomFicDest)
        {
            System.IO.StreamReader FicSource = null;
            System.IO.StreamWriter FicDest = null;
            // Declared before the try so that the catch can report how far processing got.
            int NbLinge = 0;
            try
            {
                string Chaine;
                string Duree;

                FicSource = new System.IO.StreamReader(NomFicSource, Encoding.Default);
                FicDest = new System.IO.StreamWriter(NomFicDest, false, Encoding.Default);
                Chaine = string.Empty;
                Duree = string.Empty;
                while (FicSource.Peek() != -1)
                {
                    // Incremented before the line is read, so on failure NbLinge is the 1-based
                    // number of the line that was being processed.
                    NbLinge  = NbLinge+1;

                    Chaine = FicSource.ReadLine();
                    // A null line ends the method with false and no message; finally still closes
                    // both files.
                    if (Chaine == null)
                        return false;
                    // Output starts with the ranges 21-25, 62-65 and 112-115, joined by
                    // semicolons.
                    Duree = Chaine.Substring(21, 5);
                    Duree = Duree + ";" + Chaine.Substring(62, 4);
                    Duree = Duree + ";" + Chaine.Substring(112, 4);
                   // The two counts come from positions 104-105 and 132-134 and are converted with
                   // Util.SafeConvert, with 0 passed as the second argument; they size the
                   // variable part that follows offset 135.
                   int NombEnregRDD = Util.SafeConvert<int>(Chaine.Substring(104, 2), 0);
                   int LongEnregLibelleOrigineDestination = Util.SafeConvert<int>(Chaine.Substring(132, 3), 0);
                   // Offsets are chained from fixed block sizes of 6, 17 and 5 characters; for
                   // example, counts 2 and 1 give 135+12=147, then 147+17=164, then 164+12=176,
                   // and a digit 3 at 176 gives 176+1+15=192.
                   int DebutNbRddLibelle = 135 + NombEnregRDD * 6;
                   int DebutLibelleOrigineDestination = DebutNbRddLibelle+ LongEnregLibelleOrigineDestination *17;
                   int PositionJourPresence =DebutLibelleOrigineDestination + 12 ;
                   // Only one character is read, so this count covers 0 to 9 entries.
                   int NbJoursPresnce = Util.SafeConvert<int>(Chaine.Substring(PositionJourPresence, 1),0);
                   int DebutRddSupprimeForce = PositionJourPresence + 1 + NbJoursPresnce * 5;

                   // Takes everything from the computed offset to the end of the line; an offset
                   // equal to the length gives an empty string, and a larger one throws into the
                   // catch.
                   string RddSupprimeForce = Chaine.Substring(DebutRddSupprimeForce);


                   Duree = Duree + ";" + RddSupprimeForce;


                   FicDest.WriteLine(Duree);
                }

                return true;
            }
            catch (System.Exception Ex)
            {
                string MessageErr;
                // Names the source file and the line count, which helps locate the bad record in a
                // RAPSS file.
                MessageErr = "Problème survenu lors des traitements ! Nom Fichier:" + NomFicSource + " Nb Ligne traitée:" +  NbLinge.ToString();
                MessageErr = MessageErr + " Message d'erreur système : " + System.Environment.NewLine + System.Environment.NewLine +
                                Ex.Message;
                MessageBox.Show(MessageErr, "Extraction RAPSS", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (FicSource != null) FicSource.Close();
                if (FicDest != null) FicDest.Close();
            }


        }
        #endregion
        #region FileConverter.ExtractLegColumns(string NomFicSource, string NomFicDest)
        /// <summary>
        /// Fonction : ExtractLegColumns dans un nouveau fichier un fichier LEG
        /// </summary>
        /// <param name="NomFicSource">Nom Fichier Source</param>
        /// <param name="NomFicDest">Nom Fichier Dest</param>
        /// <returns>true s'il n'y a pas d'erreur sinon false</returns>

        public static bool ExtractLegColumns(string NomFicSource, string NomFicDest)
        {
            System.IO.StreamReader FicSource = null;
            System.IO.StreamWriter FicDest = null;
            try
            {
                // A missing source counts as success: no destination is created or overwritten,
                // and the caller goes on.
                if (!File.Exists(NomFicSource))
                {
                    return true;
                }
                string Chaine;
                string IdentiteSejour;

                FicSource = new System.IO.StreamReader(NomFicSource, Encoding.Default);
                FicDest = new System.IO.StreamWriter(NomFicDest, false, Encoding.Default);
                Chaine = string.Empty;
                IdentiteSejour = string.Empty;

                while (FicSource.Peek() != -1)
                {

                    Chaine = FicSource.ReadLine();
                    if (Chaine == null)
                        return false;
                    // Ranges 18-22, 24-27 and 29-32; the characters at 23 and 28 are skipped, and
                    // any line shorter than 33 characters throws.
                    IdentiteSejour = Chaine.Substring(18, 5);
                    IdentiteSejour = IdentiteSejour + ";" + Chaine.Substring(24, 4);
                    IdentiteSejour = IdentiteSejour + ";" + Chaine.Substring(29, 4);
                    FicDest.WriteLine(IdentiteSejour );
                }

                return true;
            }
            catch (System.Exception ex)
            {
                string MessageErr;
                MessageErr = "Problème survenu lors des traitements ! Nom Fichier:" + NomFicSource;
                MessageErr = MessageErr + " Message d'erreur système : " + System.Environment.NewLine + System.Environment.NewLine +
                                ex.Message;
                MessageBox.Show(MessageErr, "Extraction LEG", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (FicSource != null) FicSource.Close();
                if (FicDest != null) FicDest.Close();
            }


        }
        #endregion


        #region FileConverter.ExtractTraColumns(string NomFicSource, string NomFicDest)
        /// <summary>
        /// Fonction : ExtractTraColumns dans un nouveau fichier un fichier TRA
        /// </summary>
        /// <param name="NomFicSource">Nom Fichier Source</param>
        /// <param name="NomFicDest">Nom Fichier Dest</param>
        /// <returns>true s'il n'y a pas d'erreur sinon false</returns>

        public static bool ExtractTraColumns(string NomFicSource, string NomFicDest)
        {
            string Chaine;
            string IdentiteSejour;
            string FinaliteTraitement;
            string Mode;
            string OriginalDestination;
            System.IO.StreamReader FicSource = null;
            System.IO.StreamWriter FicDest = null;
            try
            {


                IdentiteSejour = string.Empty;
                FinaliteTraitement = string.Empty;
                Mode = string.Empty;
                OriginalDestination = string.Empty;

                FicSource = new System.IO.StreamReader(NomFicSource, Encoding.Default);
                FicDest = new System.IO.StreamWriter(NomFicDest, false, Encoding.Default);

                while ((Chaine = FicSource.ReadLine()) != null)
                {
                    // Consecutive ranges 0-19, 20-24, 25-28 and 29-32 cover the first 33
                    // characters, which every line must have; anything after them is ignored.
                    IdentiteSejour = Chaine.Substring(0, 20);
                    FinaliteTraitement = Chaine.Substring(20, 5);
                    Mode = Chaine.Substring(25, 4);
                    OriginalDestination = Chaine.Substring(29, 4);
                    FicDest.WriteLine(IdentiteSejour + ";" + FinaliteTraitement + ";" + Mode + ";" + OriginalDestination );
                }
                return true;
            }
            catch (System.Exception Ex)
            {
                string MessageErr;

                // {1} appears twice, so the message gets two line breaks before the system text.
                MessageErr = string.Format("Problème survenu lors des traitements ! fichier :{0} {1}{1}Message d'erreur système : {2}",
                                           NomFicSource,
                                           System.Environment.NewLine,
                                             Ex.Message);
                MessageBox.Show(MessageErr, "Extraction TRA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (FicSource != null)
                    FicSource.Close();
                if (FicDest != null)
                    FicDest.Close();
            }


        }
        #endregion

        #region FileConverter.ExtractStaColumns(string NomFicSource, string NomFicDest)
        /// <summary>
        /// Fonction : ExtractStaColumns dans un nouveau fichier un fichier STA
        /// </summary>
        /// <param name="NomFicSource">Nom Fichier Source</param>
        /// <param name="NomFicDest">Nom Fichier Dest</param>
        /// <returns>true s'il n'y a pas d'erreur sinon false</returns>

        public static bool ExtractStaColumns(string NomFicSource, string NomFicDest)
        {
            string Chaine;
            string IdentiteSejour;
            string ModeSortie;
            string ModeSejour;
            string Autorisation;
            string CodePatient;
            string IndicateurRumDernier;
            string Complement;


            IdentiteSejour = string.Empty;
            ModeSortie = string.Empty;
            ModeSejour = string.Empty;
            Autorisation = string.Empty;
            CodePatient = string.Empty;
            IndicateurRumDernier = string.Empty;
            Complement = string.Empty;

            System.IO.StreamReader FicSource = null;
            System.IO.StreamWriter FicDest = null;
            try
            {


                FicSource = new System.IO.StreamReader(NomFicSource, Encoding.Default);
                FicDest = new System.IO.StreamWriter(NomFicDest, false, Encoding.Default);

                while ((Chaine = FicSource.ReadLine()) != null)
                {
                    // Seven consecutive ranges from 0 to 54; a line needs at least 55 characters,
                    // and anything beyond is dropped.
                    IdentiteSejour = Chaine.Substring(0, 9);
                    ModeSortie = Chaine.Substring(9, 5);
                    ModeSejour = Chaine.Substring(14, 4);
                    Autorisation = Chaine.Substring(18, 4);
                    CodePatient = Chaine.Substring(22, 5);
                    IndicateurRumDernier = Chaine.Substring(27, 20);
                    Complement = Chaine.Substring(47, 8);
                    FicDest.WriteLine(IdentiteSejour+ ";" + ModeSortie + ";" + ModeSejour+ ";" + Autorisation+ ";" + CodePatient + ";" + IndicateurRumDernier + ";" + Complement);
                }
                return true;

            }
            catch (System.Exception Ex)
            {
                string MessageErr;
                MessageErr = string.Format("Problème survenu lors des traitements ! fichier :{0} {1}{1}Message d'erreur système : {2}",
                                           NomFicSource,
                                           System.Environment.NewLine,
                                             Ex.Message);
                MessageBox.Show(MessageErr, "Extraction STA", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (FicSource != null)
                    FicSource.Close();
                if (FicDest != null)
                    FicDest.Close();
            }


        }
        #endregion

        /// <summary>
        /// Copies a readable form of the 163-character records in the source and ignores every
        /// other line.
        /// </summary>
        public static bool ExtractMedRecords(string NomFicSource, string NomFicDest)
        {
            string InfMed = string.Empty;
            string Chaine = null;
            System.IO.StreamReader FicSource = null;
            System.IO.StreamWriter FicDest = null;
            try
            {
                FicSource = new System.IO.StreamReader(NomFicSource, Encoding.Default);
                FicDest = new System.IO.StreamWriter(NomFicDest, false, Encoding.Default);

                while (FicSource.Peek() != -1)
                {
                    InfMed = FicSource.ReadLine();
                    if (InfMed == null)
                        return false;

                    // Lines of any other length are skipped without an error, so a source with no
                    // 163-character lines gives an empty destination and true.
                    if (InfMed.Length == 163)
                    {
                        // Output is the 20 characters at 37-56, then " - ", then the 106
                        // characters from 57 to the end, so 129 characters per line.
                        Chaine = InfMed.Substring(37, 20);
                        Chaine = Chaine + " - " + InfMed.Substring(57);


                        FicDest.WriteLine(Chaine);
                    }
                }
                return true;
            }
            catch (System.Exception Ex)
            {
                string MessageErr;
                MessageErr = "Problème survenu lors des traitements ! Nom Fichier:" + NomFicSource + " Message d'erreur système : ";
                MessageErr = MessageErr + System.Environment.NewLine + System.Environment.NewLine +
                                Ex.Message;
                MessageBox.Show(MessageErr, "Extraction medicament :" + NomFicDest, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (FicSource != null) FicSource.Close();
                if (FicDest != null) FicDest.Close();
            }


        }

        #region FileConverter.ExtractAnoRecords(string NomFicSource, string NomFicDest)
        /// <summary>
        /// Fonction : ExtractAnoRecords dans un nouveau fichier un fichier ANO
        /// </summary>
        /// <param name="NomFicSource">Nom Fichier Source</param>
        /// <param name="NomFicDest">Nom Fichier Dest</param>
        /// <returns>true s'il n'y a pas d'erreur sinon false</returns>

        public static bool ExtractAnoRecords(string NomFicSource, string NomFicDest)
        {
            System.IO.StreamReader FicSource = null;
            System.IO.StreamWriter FicDest = null;
            try
            {
                string Chaine;
                string CleIdentite;
                string IdentiteSejour;
                string CodeAnoLigne;

                FicSource = new System.IO.StreamReader(NomFicSource, Encoding.Default);
                FicDest = new System.IO.StreamWriter(NomFicDest, false, Encoding.Default);

                CleIdentite = string.Empty;
                IdentiteSejour = string.Empty;
                CodeAnoLigne = string.Empty;

                while (FicSource.Peek() != -1)
                {

                    Chaine = FicSource.ReadLine();
                    if (Chaine == null)
                        return false;
                    // Only 198-character lines are used; others are skipped silently.
                    if (Chaine.Length == 198)
                    {
                        // The five characters at 59-63 are written as-is, and the other 193
                        // characters (0-58 and 64-197) are hashed, so each output line is those
                        // five characters, a semicolon and 32 lowercase hex digits.
                        CleIdentite = Chaine.Substring(59, 5);
                        IdentiteSejour = ComputeMd5Hex(Chaine.Substring(0, 59) + Chaine.Substring(64));
                        CodeAnoLigne = CleIdentite + ";" + IdentiteSejour;
                        FicDest.WriteLine(CodeAnoLigne);
                    }
                }
            }
            catch (System.Exception Ex)
            {
                string MessageErr;
                MessageErr = "Problème survenu lors des traitements ! Nom Fichier:" + NomFicSource + " Message d'erreur système : ";
                MessageErr = MessageErr + System.Environment.NewLine + System.Environment.NewLine +
                                Ex.Message;
                MessageBox.Show(MessageErr, "Extraction ANO", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (FicSource != null) FicSource.Close();
                if (FicDest != null) FicDest.Close();
            }
            // Reached only when the loop ends normally, since the catch and the null-line case
            // return earlier.
            return true;
        }        
        #endregion

        /// <summary>
        /// Encodes the text as UTF-8, hashes it to 16 bytes and writes each byte as two lowercase
        /// hex digits ("x2"), e.g. 10 as "0a" and 255 as "ff", so the result is always 32
        /// characters; the same text always gives the same string, whatever encoding was used to
        /// read it.
        /// </summary>
        public static string ComputeMd5Hex(string valor)
        {
            byte[] sourceBytes = System.Text.Encoding.UTF8.GetBytes(valor);
            byte[] hashBytes = _md5Hash.ComputeHash(sourceBytes);

            System.Text.StringBuilder hash = new System.Text.StringBuilder();
            const string _hexaDecimalCharsMinuscules = "x2";
            for (int i = 0; i < hashBytes.Length; i++)
            {
                hash.Append(hashBytes[i].ToString(_hexaDecimalCharsMinuscules));
            }
            return hash.ToString();
        }

        #endregion

    }
    #endregion

}
