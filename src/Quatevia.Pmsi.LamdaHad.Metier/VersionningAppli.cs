using System;
using System.Xml;
using System.Windows.Forms;

//OP_COMMUN_Donnees_OH - Add-Usings - Excepté DataSets
using Quatevia.Pmsi.Exceptions;
using Quatevia.Pmsi.Utils;

namespace Quatevia.Pmsi.LamdaHad.Metier
{
    /// <summary>
    /// Métier pour le versionning applicatif, et le controle d'intégrité
    /// </summary>
    public class VersionningAppli
    {
        /// <summary>
        /// Calcul dynamique de la signature du projet
        /// </summary>
        /// <returns>chaine de caractère contenant la clef de signature</returns>
        public static string CalculSignature()
        {
            // GHM4
            string[] list = { PathRegistry.Demarrage + "bin\\GHM4\\Hosmed2.exe", 
                              PathRegistry.Demarrage + "bin\\GHM4\\Quatevia.Pmsi.LamdaHad.SiseDpi.exe",
                              PathRegistry.Demarrage + "bin\\GHM4\\Quatevia.Pmsi.LamdaHad.SiseDpiManager.exe",
                              PathRegistry.Demarrage + "bin\\GHM4\\Quatevia.Pmsi.LamdaHad.Donnees.dll" };

            // The four binaries are passed to CalculVersion in this order.
            string signatureGlobaleProjet;

            try
            {
                //Calcul de la signature de tous les executables du projet
                signatureGlobaleProjet = new Quatevia.Pmsi.Lamda.Metier.Archive.Signature().CalculVersion(list);
            }
            catch (Exception ex)
            {
                string msgError = "Erreur de calcul de signature de l'application-" + System.Environment.NewLine + System.Environment.NewLine;
                msgError += ex.Message;
                MessageBox.Show(msgError, "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // An empty string is returned on failure, so callers get no exception.
                signatureGlobaleProjet = string.Empty;
            }

            return signatureGlobaleProjet;
        }

        /// <summary>
        /// Vérification de la signature globale du projet
        /// </summary>
        /// <returns>Vrai si signature correcte</returns>
        public static bool VerificationSignature()
        {
            XmlTextReader xmlReader = null;

            try
            {
                string signatureApplication = null;
                string fichierPathXMLSignature = PathRegistry.Demarrage + "Ressources\\signatureApp.xml";

                //Lecture de la signature dans le fichier signatureApp.xml
                xmlReader = new XmlTextReader(fichierPathXMLSignature);
                // No resolver, so DTDs and external entities referenced by the file are not
                // fetched.
                xmlReader.XmlResolver = null;
                // The whole document is read, and the last "signature" element wins. With no such
                // element the value stays null.
                while (xmlReader.Read())
                    if (xmlReader.Name == "signature" && xmlReader.NodeType == XmlNodeType.Element)
                        signatureApplication = xmlReader.GetAttribute("chaine");


                // Exact ordinal comparison. A null value differs from any non-null
                // ChaineSignatureApplication.
                if (signatureApplication != Moteur.ChaineSignatureApplication)
                {
                    MessageBox.Show("Le fichier donné en entrée n'a pas été créé par cet outil.", "Erreur - Quatevia ePMSI.iG", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur de lecture du fichier de signature applicative : " + ex.Message, "Erreur - Quatevia ePMSI.iG", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            finally
            {
                // Closing here covers both returns and the exception path.
                if (xmlReader != null) xmlReader.Close();
            }
        }
    }
}
