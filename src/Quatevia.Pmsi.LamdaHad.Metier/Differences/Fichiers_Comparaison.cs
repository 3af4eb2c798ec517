/*
 * Builds every comparison file. Generer calls one Generer method per file kind in the order LEG,
 * TRA, STA, RPSS, RAPSS, ANO. Each of those runs the matching FileConverter extractor first on the
 * archive file and then on the interface file, taking both paths from Moteur and Fic. The first
 * false stops the chain and is passed up unchanged; the extractor has already shown its
 * MessageBox, so nothing here adds a message.
 */
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;
using Quatevia.Pmsi.Exceptions;
using FileConversion;
using Donnees = Quatevia.Pmsi.LamdaHad.Donnees;


namespace Quatevia.Pmsi.LamdaHad.Metier.Differences

{
    #region Fichiers_Comparaison
    public class FichiersComparaison
    {
        #region METHODES

        public static bool Generer()
        {

            // Kinds handled before a failure keep their written files, and later kinds are not
            // produced at all.
            if (!GenererFicLEGComparaison())
            {
                return false;
            }

            if (!GenererFicTRAComparaison())
            {
                return false;
            }

            if (!GenererFicSTAComparaison())
            {
                return false;
            }

            if (!GenererFicRPSSComparaison())
            {
                return false;
            }

            if (!GenererFicRAPSSComparaison())
            {
                return false;
            }

            if (!GenererFicAnoComparaison())
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Unlike the other kinds, its inputs are the Moteur properties named FiltreTrie; the
        /// interface file is skipped when the archive extraction fails.
        /// </summary>
        public static bool GenererFicRPSSComparaison()
        {
            //******************
            //ARCHIVE
            if (!FileConverter.ExtractRpssColumns(Moteur.FichierRpssArchiveFiltreTrie,Fic.Rpss.FicRpssArchiveComp ))
            {
                return false;
            }

            //******************
            //INTERFACE 
            if (!FileConverter.ExtractRpssColumns(Moteur.FichierRpssFiltreTrie, Fic.Rpss.FicRpssInterfaceComp))
            {
                return false;
            }

            return true;

        }

        public static bool GenererFicRAPSSComparaison()
        {
            //******************
            //ARCHIVE
            if (!FileConverter.ExtractRapssColumns(Moteur.FichierRapssArchive, Fic.RAPSS.FicRapssArchiveComp  ))
            {
                return false;
            }

            //******************
            //INTERFACE
            if (!FileConverter.ExtractRapssColumns(Moteur.FichierRapssInterface, Fic.RAPSS.FicRapssInterfaceComp))
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Because ExtractLegColumns returns true for a missing source, a missing LEG file leaves
        /// its comparison file unwritten and the chain still continues.
        /// </summary>
        public static bool GenererFicLEGComparaison()
        {
            //******************
            //ARCHIVE
            if (!FileConverter.ExtractLegColumns(Moteur.FichierLegArchive, Fic.LEG.FicLegArchiveComp ))
            {
                return false;
            }

            //******************
            //INTERFACE 
            if (!FileConverter.ExtractLegColumns(Moteur.FichierLegInterface, Fic.LEG.FicLegInterfaceComp))
            {
                return false;
            }

            return true;

        }

        public static bool GenererFicTRAComparaison()
        {
            //******************
            //ARCHIVE
            if (!FileConverter.ExtractTraColumns(Moteur.FichierTraArchive, Fic.Tra.FicTraArchiveComp))
            {
                return false;
            }

            //******************
            //INTERFACE 
            if (!FileConverter.ExtractTraColumns(Moteur.FichierTraInterface, Fic.Tra.FicTraInterfaceComp))
            {
                return false;
            }

            return true;

        }
        public static bool GenererFicSTAComparaison()
        {
            //******************
            //ARCHIVE
            if (!FileConverter.ExtractStaColumns(Moteur.FichierStaArchive, Fic.Sta.FicStaArchiveComp))
            {
                return false;
            }

            //******************
            //INTERFACE 
            if (!FileConverter.ExtractStaColumns(Moteur.FichierStaInterface, Fic.Sta.FicStaInterfaceComp))
            {
                return false;
            }

            return true;

        }
        /// <summary>
        /// Only the 198-character lines of each ANO file reach the output, each as the
        /// five-character key plus its MD5 text.
        /// </summary>
        public static bool GenererFicAnoComparaison()
        {
            //******************
            //ARCHIVE
            if (!FileConverter.ExtractAnoRecords(Moteur.FichierAnoArchive, Fic.Ano.FicAnoArchiveComp))
            {
                return false;
            }

            //******************
            //INTERFACE 
            if (!FileConverter.ExtractAnoRecords(Moteur.FichierAnoInterface, Fic.Ano.FicAnoInterfaceComp))
            {
                return false;
            }
            return true;

        }
        #endregion

    }
    #endregion

}
