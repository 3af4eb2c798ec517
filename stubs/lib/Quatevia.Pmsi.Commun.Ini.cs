// Stand-in for the maker's shared ini library (Quatevia.Pmsi.Commun.Ini): reads and writes plain ini files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Quatevia.Pmsi.Commun.Ini
{
    /// <summary>
    /// Fichier ini : sections [NOM] et lignes CLE=VALEUR
    /// </summary>
    public class IniFile
    {
        private readonly string chemin;

        public IniFile(string chemin)
        {
            this.chemin = chemin;
        }

        /// <summary>
        /// Renvoie la valeur de la clé dans la section, ou une chaîne vide
        /// </summary>
        public string Lit(string section, string cle)
        {
            if (!File.Exists(chemin))
                return string.Empty;
            string courante = null;
            foreach (string ligne in File.ReadAllLines(chemin, Encoding.Default))
            {
                string texte = ligne.Trim();
                if (texte.StartsWith("[") && texte.EndsWith("]"))
                    courante = texte.Substring(1, texte.Length - 2);
                else if (string.Equals(courante, section, StringComparison.OrdinalIgnoreCase) && EstCle(texte, cle))
                    return texte.Substring(texte.IndexOf('=') + 1).Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// Écrit la valeur de la clé dans la section, en créant l'une et l'autre au besoin
        /// </summary>
        public void Ecrit(string section, string cle, string valeur)
        {
            List<string> lignes = File.Exists(chemin) ? new List<string>(File.ReadAllLines(chemin, Encoding.Default)) : new List<string>();
            int debut = lignes.FindIndex(l => string.Equals(l.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase));
            if (debut < 0)
            {
                lignes.Add("[" + section + "]");
                lignes.Add(cle + "=" + valeur);
            }
            else
            {
                int fin = lignes.FindIndex(debut + 1, l => l.Trim().StartsWith("["));
                if (fin < 0)
                    fin = lignes.Count;
                int index = lignes.FindIndex(debut + 1, fin - debut - 1, l => EstCle(l, cle));
                if (index < 0)
                    lignes.Insert(fin, cle + "=" + valeur);
                else
                    lignes[index] = cle + "=" + valeur;
            }
            File.WriteAllLines(chemin, lignes.ToArray(), Encoding.Default);
        }

        /// <summary>
        /// Vrai si la ligne est de la forme CLE=VALEUR pour cette clé
        /// </summary>
        private static bool EstCle(string ligne, string cle)
        {
            return ligne.Contains("=") && string.Equals(ligne.Substring(0, ligne.IndexOf('=')).Trim(), cle, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// Accès direct aux fichiers ini de l'application
    /// </summary>
    public static class GestionIni
    {
        public static class Appli
        {
            public static string Lit(string fichier, string section, string cle)
            {
                return new IniFile(fichier).Lit(section, cle);
            }
        }
    }
}
