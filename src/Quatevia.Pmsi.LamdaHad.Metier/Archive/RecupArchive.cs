/*
 * Finds, checks and extracts pairs of PMSI input and output archives on disk.
 * RecuperationEntreePAPRICA picks the newest _APF1 and _APF2 files in the startup folder, and
 * VerifCoherenceEntreePAPRICA compares a dotted segment of their paths. RecuperationArchive calls
 * RechercheNomArchive, which lists the matching input zips in the backup folder and passes them to
 * RecupNomArchive. RecupNomArchive unzips each candidate pair into a work folder and returns the
 * shared name prefix of the first pair whose signature matches. Static Moteur fields hold the
 * search parameters and the found prefix between these calls, and the public methods turn errors
 * into message boxes and a false result.
 */
#region Using
using System;
using System.IO;
using System.Security.Cryptography;
using Quatevia.Pmsi.Utils;
using System.Windows.Forms;
using Quatevia.Pmsi.LamdaHad.Metier.Utilite;
using Quatevia.Pmsi.LamdaHad.Metier;
using Quatevia.Pmsi.Lamda.Metier.Archive;
using Quatevia.Pmsi.Exceptions;
#endregion

namespace Quatevia.Pmsi.LamdaHad.Metier.Archive
{
    /// <summary>
    /// All members are static, so results pass through out parameters, return values and the static
    /// Moteur fields.
    /// </summary>
    public class RecupArchive
    {
        #region RecuperationEntreePAPRICA
        /// <summary>
        /// Récupère en entrée les archives d'entrée et sortie de PAPRICA
        /// </summary>
        /// <param name="fichiersIn"></param>
        /// <param name="fichiersOut"></param>
        /// <returns></returns>
        public static bool RecuperationEntreePAPRICA(out FileInfo fichiersIn, out FileInfo fichiersOut)
        {
            #region Variables
            // Only the top level of this folder is scanned, because Directory.GetFiles is called
            // without a search option.
            string repertoireEntreeEnCours = PathRegistry.Demarrage; 
            #endregion
            try
            {
                // Both out parameters start as null, so if no file matches the call still returns
                // true with null results, and callers must check them.
                fichiersIn = null;
                fichiersOut = null;

                
                //Recupération du N° finess
                string finessTrait = "000000000";
                
                // Récupère la liste les éléments présents dans le répertoire de l'application :
                string[] items = Directory.GetFiles(repertoireEntreeEnCours);
                foreach (string item in items)
                {
                    // A file qualifies only if its full path contains both the marker and the
                    // fixed finess string.
                    if (item.Contains("_APF1") && item.Contains(finessTrait))
                    {
                        FileInfo f = new System.IO.FileInfo(item);
                        if (fichiersIn != null)
                        {
                            // Because the test is >=, when creation times are equal the file
                            // listed later by GetFiles replaces the earlier one.
                            if (f.CreationTime >= fichiersIn.CreationTime)
                                fichiersIn = f;
                        }
                        else
                            fichiersIn = f;
                    }
                    // This check is independent of the _APF1 test, so a path containing both
                    // markers fills both outputs.
                    if (item.Contains("_APF2") && item.Contains(finessTrait))
                    {
                        FileInfo f = new System.IO.FileInfo(item);
                        if (fichiersOut != null)
                        {
                            if (f.CreationTime >= fichiersOut.CreationTime)
                                fichiersOut = f;
                        }
                        else
                            fichiersOut = f;
                    }
                }

                // True here means only that the scan finished, not that either file was found.
                return true;
            }
            catch (Exception ex)
            {
                string messageErreur = string.Format("Erreur inattendu durant la récupération des entrées PRISM dans le PMSI embarqué {0}", ex.Message);
                MessageBox.Show(messageErreur,"Problème récupération des fichiers entrés PRISM", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // The out parameters are reset because a file found before the exception would
                // otherwise be returned.
                fichiersIn = null;
                fichiersOut = null;
                return false;
            }
        }
        #endregion

        #region VerifCoherenceEntreePAPRICA
        /// <summary>
        /// Vérifie que les archives d'entrée et de sortie sont de même version
        /// </summary>
        /// <param name="fichiersIn"></param>
        /// <param name="fichiersOut"></param>
        /// <returns></returns>
        public static bool VerifCoherenceEntreePAPRICA(FileInfo fichiersIn, FileInfo fichiersOut)
        {
            string[] versionIn = null;
            string[] versionOut = null;

            try
            {
                // The full path is split, so dots in folder names also count as segments: for
                // "C:\d\A.B.C.D.E" the split gives five parts and index 3 is "D".
                versionIn = fichiersIn.FullName.Split('.');
                versionOut = fichiersOut.FullName.Split('.');
                // Both paths need at least five segments; otherwise they are treated as
                // inconsistent.
                if (versionIn.Length > 4 && versionOut.Length > 4)
                {
                    if (versionIn[3] != versionOut[3])
                    {
                        return false;
                    }
                }
                else
                    return false;
                return true;
            }
            catch (Exception)
            {
                // A null argument raises NullReferenceException on FullName, which lands here and
                // is reported as a mismatch.
                return false;
            }
        } 
        #endregion

        #region RecuperationArchive
        public static bool RecuperationArchive(
                                            string repDestIn,
                                            string repDestOut)
        {
            // The static result is cleared first, so a failed search cannot leave an earlier
            // prefix behind.
            Moteur.ChaineNomFichierSauvegardeRecherche = string.Empty;

            try
            {
            // All search inputs come from static state: the finess, the two deployment names, the
            // expected signature and the backup folder.
            Moteur.ChaineNomFichierSauvegardeRecherche = RechercheNomArchive(
                                                Moteur.ChaineNoFiness,
                                                PathRegistry.repDeploiementIn,
                                                PathRegistry.repDeploiementOut,
                                                Moteur.ChaineSignatureArchiveEpmsiRecherche,
                                                Moteur.DossierSauvegardeRecherche);
            }
            catch (Exception e)
            {
                string messageErreur = "Une erreur fatale s'est produite :";
                messageErreur += "{0}";
                messageErreur = string.Format(messageErreur + "{0}{0}Description : {1}", Environment.NewLine, e.Message);

                MessageBox.Show(messageErreur, "Impossible de récupérer l'archive PEMSI", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // An empty prefix is rejected before it is used to build the archive paths below.
            if (Moteur.ChaineNomFichierSauvegardeRecherche == string.Empty)
            {
                MessageBox.Show("Impossible de récupérer l'archive PEMSI carf1 en entrée", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            try
            {
                string nomFiness = Moteur.ChaineNomFichierSauvegardeRecherche.Substring(
                                Moteur.ChaineNomFichierSauvegardeRecherche.LastIndexOf(Path.DirectorySeparatorChar));

                // The archive paths are rebuilt by appending each iteration folder name and ".zip"
                // to the prefix, the reverse of how RecupNomArchive cut the prefix out.
                string archiveEntree = Moteur.ChaineNomFichierSauvegardeRecherche + Moteur.ChaineNomRepertoireEntreeIteration + ".zip";
                string archiveSortie = Moteur.ChaineNomFichierSauvegardeRecherche + Moteur.ChaineNomRepertoireSortieIteration + ".zip";

                // The destination folders are emptied first so that files from an earlier
                // extraction are not mixed with the new ones.
                Util.NettoyerDossiers(repDestIn, repDestOut);
                Util.DezipperDossier(archiveEntree, repDestIn);
                Util.DezipperDossier(archiveSortie, repDestOut);
                return true;
            }
            catch (Exception e)
            {
                string messageErreur;
                messageErreur = string.Format("Une erreur fatale s'est produite : {0}{1}", Environment.NewLine, e.Message);

                MessageBox.Show(messageErreur, "Impossible de récupérer l'archive PEMSI", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        private static string RechercheNomArchive(
                        string sFiness,
                        string sifinastname,
                        string sofinastname,
                        string sSignatureArchiveEpmsiRecherche,
                        string sRepertoireRechercheSauvegarde)
        {
            //Ajout d'une variable pour le finess
            string finessTrait = sFiness +
                                 "." + sifinastname +
                                 "." + sofinastname +
                                 ".";

            // A missing backup folder is raised as DossierVideException, which RecuperationArchive
            // shows as a fatal error.
            if (!Directory.Exists(sRepertoireRechercheSauvegarde))
            {
                throw new DossierVideException("Le System de sauvegarde des archives ePMSI est injoignable " + sRepertoireRechercheSauvegarde);
            }
            else
            {
                // The pattern is the finess and the two deployment names joined by dots, then a
                // wildcard, then the entry iteration name and ".zip", and GetFiles returns full
                // paths.
                string[] archivesEntree = Directory.GetFiles(sRepertoireRechercheSauvegarde, finessTrait + "*" + Moteur.ChaineNomRepertoireEntreeIteration + ".zip");
                if (archivesEntree.Length == 0)
                {
                    throw new RepertoireVideException("Aucune archive PEMSI trouvé dans le dossier de sauvegarde " + sRepertoireRechercheSauvegarde);
                }
                else
                    return RecupNomArchive(archivesEntree, sSignatureArchiveEpmsiRecherche);
            }
        }

        /// <summary>
        /// Tries each candidate in the order given and throws if none passes the signature check,
        /// so it never returns null.
        /// </summary>
        private static string RecupNomArchive(string[] filenames,
                                         string sSignatureArchiveEpmsiRecherche)
        {
            string[] listes = null;
            string[] arrSif = null;
            // Only files matching these names are passed to the signature check, so other files in
            // the archives do not affect it.
            string[] filenamesFiltre = { "APF1.carf1.fi", "APF2.carf1.fo", "ZIND.inf" };

            Signature signature = new Signature();

            //Variable pour le répertoire de travail
            string repDevel = PathRegistry.RepTravail + Moteur.ChaineNomRepertoireEntreeIteration;

            // The work folder is created or emptied, so it holds only the current candidate's
            // files.
            if (!Directory.Exists(repDevel))
            {
                Directory.CreateDirectory(repDevel);
            }
            else
            {
                Dossier.SupprimeFichiers(repDevel);
            }

            foreach (string filename in filenames)
            {
                try
                {
                    Dossier.SupprimeFichiers(repDevel);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                    // The candidate path goes into ParamName, so the caller can tell which archive
                    // failed.
                    throw new ArgumentException("Impossible de vider le répertoire de travail", filename);
                }

                try
                {
                    Dossier.SupprimeFichiers(repDevel);
                    Util.DezipperDossier(filename, repDevel);
                }
                catch (Exception e)
                {
                    Dossier.SupprimeFichiers(repDevel);
                    MessageBox.Show(e.Message);
                    throw new ArgumentException("Impossible de décompresser l'archive PEMSI en entrée", filename);
                }

                //Nomage du fichier de sortie SOFINAST
                string sofinast = filename.Substring(0,
                                                     filename.LastIndexOf(Moteur.ChaineNomRepertoireEntreeIteration + ".zip"))
                                  + Moteur.ChaineNomRepertoireSortieIteration
                                  + ".zip";
                try
                {
                    // The output zip path comes from swapping the entry suffix for the exit
                    // suffix; if it cannot be unzipped, the whole search stops instead of moving
                    // to the next candidate.
                    Util.DezipperDossier(sofinast, repDevel);
                }
                catch
                {
                    Dossier.SupprimeFichiers(repDevel);
                    throw new ArgumentException("Impossible de décompresser l'archive PEMSI en sortie", sofinast);
                }

                // Input and output contents now share one folder, and sorting the filtered list
                // gives the signature calculation the same order on every run.
                listes = Directory.GetFiles(repDevel);
                arrSif = Fichiers.ListeFiltree(listes, filenamesFiltre);
                Array.Sort(arrSif);

                if (signature.VerifSignList(arrSif,sSignatureArchiveEpmsiRecherche))
                {
                    // On a match the work folder is emptied before returning; on a mismatch the
                    // next pass empties it at the top of the loop.
                    Dossier.SupprimeFichiers(repDevel);

                    // The prefix is everything before the last "<entry name>.zip", so
                    // RecuperationArchive can append either suffix to it.
                    return filename.Substring(0,
                                               filename.LastIndexOf(Moteur.ChaineNomRepertoireEntreeIteration + ".zip"));
                }
            }

            string message = "Impossible de trouver une archive PEMSI carf1 en entrée qui corresponde à l'archive PEMSI carf1 en sortie";
            // A plain Exception is thrown here, so RecuperationArchive reports it through its
            // first catch.
            throw new Exception(message);
        }
        #endregion

        #region VerifSign
        /// <summary>
        /// Permet de vérifier la signature des fichiers envoyé à partir d'une liste de string 
        /// </summary>
        /// <param name="filenames"></param>
        /// <param name="signature"></param>
        /// <returns></returns>
        private static bool VerifSignList(string[] filenames, string signature)
        {
            // Signature.CalculVersion computes the value over the given file list, and that result
            // is compared with the expected 32-character string.
            Signature sig = new Signature();

            if (filenames == null)
                throw new ArgumentNullException("filenames");

            // A null signature, or one that is not exactly 32 characters long, is rejected before
            // any calculation.
            if (signature == null || signature.Length != 32)
                throw new ArgumentNullException(signature, "La signature doit contenir 32 caractères");

            return signature == sig.CalculVersion(filenames);
        }
        #endregion
    }
}
