/*
 * Checks the running application against a signature stored in xmlInfo.xml in the system folder.
 * It reads the file with XmlTextReader and compares the SignatureAppli attribute with
 * Moteur.ChaineSignatureApplication. It shows an error box and returns false on a mismatch or on
 * any read failure.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;
using Quatevia.Pmsi.LamdaHad.Donnees;
using System.Xml;


namespace Quatevia.Pmsi.LamdaHad.Metier.Versionnalisation
{
    public class VersionAppli
    {
        public static bool VerificationSignature()
        {
            XmlTextReader objXmlReader = null;
            try
            {
                string strSignatureApp = null;
                string strPath = PathRegistry.SystemFolder + @"xmlInfo.xml";
                objXmlReader = new XmlTextReader(strPath);
                // With no resolver, external resources named in the file, such as a DTD, are not
                // fetched.
                objXmlReader.XmlResolver = null;
                // The loop scans the whole document, so the last matching element wins; with none,
                // or no attribute, the value stays null.
                while (objXmlReader.Read())
                {
                    if (objXmlReader.Name == "QuateviaApplication" && objXmlReader.NodeType == XmlNodeType.Element)
                    {
                        strSignatureApp = objXmlReader.GetAttribute("SignatureAppli");
                    }
                }

                // String inequality here is an ordinal, case-sensitive value comparison.
                if (strSignatureApp != Moteur.ChaineSignatureApplication)
                {
                    MessageBox.Show("Veuillez utiliser la version actualisée de l'application. \nMerci de vous rapprocher de votre ARS \r\ndans le cas contraire.",
                                                                        "Attention",
                                                                                MessageBoxButtons.OK,
                                                                                    MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // A missing file and malformed XML both land here and are handled as a failed
                // check.
                MessageBox.Show("Le fichier info.ini n'a pas été trouvé : " + ex.Message,
                                                                        "Attention",
                                                                                MessageBoxButtons.OK,
                                                                                    MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                //clore
                if (objXmlReader != null)
                    objXmlReader.Close();
            }
        }
    }
}
