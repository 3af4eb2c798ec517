/*
 * Reads a text file line by line and copies only the lines exactly 106 characters long into the
 * output file. Each copied line is rewritten as four semicolon-separated fields, and shorter or
 * longer lines are dropped without notice. Any exception is shown in a message box and returns
 * false, and both files are always closed.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace SignatureExtraction
{
    ///////////////////////////////////////////////////////////////////////////////      
    /// <summary>Classe de conversion des fichiers FinessMicro au format FinessNum</summary>      
    internal class RecordExtractor
    {
        /// <summary>Conversion des fichiers FinessMicro au format FinessNum</summary>      
        /// <param name="pEntree">Chemin complet du fichier Micro</param>      
        /// <param name="pSortie">Chemin complet du fichier Num converti</param>      
        /// <returns>Retourne true si la convertion est réussie</returns>      
        public static bool ExtractRecords(string pEntree, string pSortie)
        {
            StreamReader vFichierEntree = null;
            StreamWriter vFichierSortie = null;
            try
            {
                vFichierEntree = new StreamReader(pEntree, Encoding.Default);
                vFichierSortie = new StreamWriter(pSortie, false, Encoding.Default);
                string vLigne = string.Empty;
                string vTexteSchema = string.Empty;

                // Peek returns -1 at the end of the stream, which ends the loop normally.
                while (vFichierEntree.Peek() != -1)
                {
                    vLigne = vFichierEntree.ReadLine();
                    // Returning here still runs the finally block, so both files get closed.
                    if (vLigne == null)
                        return false;

                    // For a 106-character line, characters 0 to 16 are dropped and the fields come
                    // from positions 17 to 21 (5 characters), 22 to 25, 26 to 29, and 30 to the
                    // end (76 characters).
                    if (vLigne.Length == 106)
                    {
                        vTexteSchema = vLigne.Substring(17, 5);
                        vTexteSchema += ";" + vLigne.Substring(22, 4);
                        vTexteSchema += ";" + vLigne.Substring(26, 4);
                        vTexteSchema += ";" + vLigne.Substring(30);
                        vFichierSortie.WriteLine(vTexteSchema);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception, including failure to open either file, is reported with this
                // same structure message.
                string vMessage = "Le fichier " + pEntree + " n'a pas la structure standard d'un fichier FinessMicro";
                vMessage += System.Environment.NewLine + System.Environment.NewLine + ex.Message;
                MessageBox.Show(vMessage, "Conversion Micro / Num " + pEntree, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // The output file is closed even on failure, so it can be left holding the lines
                // converted before the error.
                if (vFichierEntree != null)
                    vFichierEntree.Close();

                if (vFichierSortie != null)
                    vFichierSortie.Close();
            }
            // Reached only after the whole input has been read.
            return true;
        }
    }
}
