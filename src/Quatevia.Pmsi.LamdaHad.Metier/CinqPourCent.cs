/*
 * Loads the FINESS list used by the 5% check from a resource file into the shared Moteur.Finness5
 * list, decoding each line by XORing every character code with 1. RecupFiness resets the list
 * first, returns true with an empty list when the file is absent, and on a read error shows a
 * message box and returns false.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Collections.Generic;

using Quatevia.Pmsi.Commun;
using Quatevia.Pmsi.Utils;
using Quatevia.Pmsi.Exceptions;

using Quatevia.Pmsi.LamdaHad.Donnees;

namespace Quatevia.Pmsi.LamdaHad.Metier
{
    /// <summary>
    /// Controle 5% - chargement de la liste des finess
    /// </summary>
    public class CinqPourCent
    {

        #region RechercheFiness
        
        /// <summary>
        /// Chargement de la liste des finess depuis le fichier de ressources
        /// </summary>
        /// <returns>Vrai si le chargement a réussi ou si le fichier est absent</returns>
        public static bool RecupFiness()
        {
            string ligne = string.Empty; 
            StreamReader sr = null;

            try
            {
                // The list is replaced before the file check, so a missing file leaves an empty
                // list rather than earlier entries.
                Moteur.Finness5 = null;
                Moteur.Finness5 = new List<string>();

                string fichier = PathRegistry.Demarrage + "Ressources\\listefix";

                if (File.Exists(fichier) == false)//si le fichier de traduction n'existe pas
                {
                    return true;
                }
                sr = new StreamReader(fichier, Encoding.Default);
                while ((ligne = sr.ReadLine()) != null)
                {
                    // Each line gives one entry, so an empty line adds an empty string.
                    Moteur.Finness5.Add(DecodageFINESS(ligne, 1));
                }
                return true;
            }
            catch (Exception e)
            {
                string msg = "Erreur de chargement du fichier de la liste des Finess CHAMU, TSA." + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(msg, "Contrôle 5% - COUT", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            finally
            {
                // Runs on every exit path; sr is still null when the file was absent.
                if (sr != null) sr.Close();
            }
        }


        private static string DecodageFINESS(string entree, int sens)
        {
            string sortie = "";
            for (int i = 0; i < entree.Length; i++)
            {
                int c = Convert.ToInt32(entree[i]);
                // XOR with the same sens twice restores the character, e.g. 'A' (65) ^ 1 = '@'
                // (64), and 64 ^ 1 = 65.
                c = c ^ sens;
                sortie = sortie + Char.ConvertFromUtf32(c);
            }

            return sortie;
        }
    }

    #endregion
}
