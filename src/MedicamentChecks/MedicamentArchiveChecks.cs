/*
 * Checks the medicament input files. When the archive path set on Moteur exists, it records the
 * file's presence in a flag and then runs record extraction. Extraction runs on each existing
 * source, the archive and the anonymised interface file, writing into its workspace target from
 * Fic.Med. Any failed extraction makes both methods return false.
 */
#region references

using System.IO;

#endregion

namespace MedicamentChecks
{
    /// <summary>
    ///     Contrôles des fichiers médicament
    /// </summary>
    internal class MedicamentArchiveChecks
    {
        #region méthodes

        /// <summary>
        ///     Vérifie les fichiers médicament si l'archive médicament est présente
        /// </summary>
        /// <returns></returns>
        public static bool VerifyMedicamentArchive()
        {
            // A missing archive is not an error: the method returns true without setting the flag
            // or looking at the interface file.
            if (File.Exists(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierMedArchive))
            {
                // The flag is set before extraction, so it stays true even when extraction then
                // fails.
                Quatevia.Pmsi.LamdaHad.Metier.Moteur.BooleenPresenceFichierMedicament = true;
                if (!VerifyMedicamentFiles())
                    return false;
            }
            return true;
        }

        /// <summary>
        ///     Traitement des fichiers médicament archive et interface anonymisé présents
        /// </summary>
        /// <returns></returns>
        public static bool VerifyMedicamentFiles()
        {
            if (File.Exists(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierMedArchive))
            {
                // The existence check is repeated because this public method can also be called on
                // its own.
                if (!SignatureExtraction.RecordExtractor.ExtractRecords(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierMedArchive,
                    Quatevia.Pmsi.LamdaHad.Metier.Fic.Med.FicMedArchiveComp))
                    return false;
            }

            if (File.Exists(Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierMedInterfaceAnonymise))
            {
                // This step runs only if the archive extraction succeeded; a failure there returns
                // before the interface file is read.
                if (!SignatureExtraction.RecordExtractor.ExtractRecords(
                    Quatevia.Pmsi.LamdaHad.Metier.Moteur.FichierMedInterfaceAnonymise,
                    Quatevia.Pmsi.LamdaHad.Metier.Fic.Med.FicMedInterfaceComp))
                    return false;
            }

            // The result is also true when neither file exists.
            return true;
        }

        #endregion
    }
}
