using System;
using System.Text;
using Quatevia.Pmsi.LamdaHad.Metier; //Pour la classe Fic
using System.IO; //Pour la classe File
using Quatevia.Pmsi.LamdaHad.Metier.Utilite;
using System.Windows.Forms;
using Quatevia.Pmsi.Utils;
using UtilPOP;

namespace Quatevia.Pmsi.LamdaHad.Metier.Versionnalisation
{
  public class FichierSignature
  {
    #region --- 1. Propriétés

    public static string FichierEpmsi { get; set; }
    public static string FichierManifeste { get; set; }

    #endregion

    #region --- 2. Constructeur

    public FichierSignature()
    {
    }
    #endregion

    #region --- 3. Méthodes

    /// <summary>
    /// Fonction de récupération du fichier de version
    /// </summary>
    /// <param name="fichier"></param>
    public static string Recupere(string fichier)
    {
      StreamReader reader = null;
      bool downloadOk;

      try
      {
        // Stored before the existence check, so the property holds the path even when the file is
        // missing.
        FichierEpmsi = fichier;

        if (File.Exists(FichierEpmsi))
        {
          // Chaîne du fichier MANIFEST et du fichier SIGNATURE
          string fichierMnf = PathRegistry.WorkspaceFolder + "EPMSIInfo_Epmsi\\MANIFEST.MF";
          // Both paths are concatenated onto WorkspaceFolder, which must end with a separator.
          string fichierSgn = PathRegistry.WorkspaceFolder + "EPMSIInfo_Epmsi\\SIGNATURE.SGN";

          // Chaîne de la partie Data du fichier Signature
          string ligneVersion;

          // Dézippe le fichier epmsi
          if (Directory.Exists(PathRegistry.WorkspaceFolder))
          {
            // On efface le contenu du répertoire WKS
            Dossier.SupprimeFichiers(PathRegistry.WorkspaceFolder);
          }
          else
          {
            Directory.CreateDirectory(PathRegistry.WorkspaceFolder);
          }

          // Dézippe le fichier envoyé dans le fichier cible
          Util.DezipperDossier(FichierEpmsi, PathRegistry.WorkspaceFolder);


          // En cas de problème dans le dezippage des fichiers
          // Signature et manifeste spécificité de lamdaHad
          if (!File.Exists(fichierMnf) || !File.Exists(fichierSgn))
          {
            // This branch is also reached when unzipping failed, because DezipperDossier's result
            // is not checked.
            string mess = "Les fichiers de signature sont introuvables";
            mess += "\r\n Le fichier epmsi est peut-être corrompu";
            mess += "\r\n NE PAS OUVRIR CE FICHIER";

            MessageBox.Show(mess, "Fichier Epmsi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // An empty string is the failure value on every path. Callers can only distinguish
            // empty from non-empty.
            return "";
          }
          else
          {
            // Vérifie l'intégrité de la signature du fichier
            downloadOk = VerifieIntegrite(fichierSgn, fichierMnf);

            // When the check passes, the temporary file written by VerifieIntegrite is deleted
            // before reading. When it fails, that file is left in place.
            if (!downloadOk)
            {
              return "";
            }

            // Supprime le fichier de signature avec uuid s'il existe
            File.Delete(Fic.FicSignAvecUuid);

            // Lecture du fichier de signature
            reader = new StreamReader(fichierSgn, Encoding.Default);
            // Only the first line is used: it is the version unless it equals the "#SIGNATURE"
            // marker.
            ligneVersion = reader.ReadLine();

            // Première ligne renseignée c'est la Version
            if (ligneVersion != "#SIGNATURE")
            {
              return ligneVersion;
            }
            else
            {
              string mess = "Le fichier envoyé à été envoyé par une version du LAMDAHAD ou EPMSI.INFO antèrieur à septembre 2016";
              MessageBox.Show(mess, "Fichier Epimsi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

              return "";
            }
          }
        }
        else
        {
          string mess = "Fichier Epmsi introuvable";
          MessageBox.Show(mess, "Fichier Epmsi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

          return "";
        }
      }
      catch (Exception e)
      {
        string mess = "Erreur de Récupération du fichier epmsi ";
        mess += "\r\n Le fichier epmsi est peut-être corrompu";
        mess += "\r\n NE PAS OUVRIR CE FICHIER";
        mess = mess + "\r\n\r\n" + e.Message;

        MessageBox.Show(mess, "Fichier Epmsi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        return "";
      }
      finally
      {
        // Closing here covers every early return inside the try.
        if (reader != null)
        {
          reader.Close();
        }
      }
    }

    /// <summary>
    /// Rebuilds a file from the first line of ficSgn plus a fixed second line, hashes it, and
    /// compares the hash with the first line of ficMnf. An empty ficSgn or ficMnf yields false.
    /// </summary>
    public static bool VerifieIntegrite(string ficSgn, string ficMnf)
    {
      StreamReader readSgn = null;
      StreamReader readMnf = null;
      StreamWriter writeSgn = null;

      try
      {
        string ligneData;
        string ligneSignature;


        readMnf = new StreamReader(ficMnf, Encoding.Default);
        // Opened with truncation before anything is read, so an early false return still leaves
        // this file created.
        writeSgn = new StreamWriter(Fic.FicSignAvecUuid, false, Encoding.Default);

        //lecture de la première ligne du fichier finissant par .sgn
        readSgn = new StreamReader(ficSgn, Encoding.Default);
        ligneData = readSgn.ReadLine();

        if (ligneData == null)
        {
          return false;
        }

        // mise à jour du fichier de sortie avec la première ligne du fichier finissant par .sgn
        writeSgn.WriteLine(ligneData);

        // ajout de la deuxième ligne (le BinaryListUUID) dans le fichier SIGNATURE.SGN, sans le #
        writeSgn.WriteLine("XEtZeV8xM1ZD");
        // Must be closed before hashing so that the written lines are flushed to disk. The second
        // Close in finally has no further effect.
        writeSgn.Close();

        // calcul de l'empreinte sha du fichier modifié
        ligneSignature = readMnf.ReadLine();

        if (ligneSignature == null)
        {
          return false;
        }

        // Exact, case-sensitive string comparison.
        return (ligneSignature == ControlIntegrite.CalculHashFile(Fic.FicSignAvecUuid));

      }
      catch (Exception e)
      {
        string mess = "Erreur dans la vérification d'intégrité du fichier epmsi ";
        mess += "\r\n Le fichier epmsi est peut-être corrompu";
        mess += "\r\n NE PAS OUVRIR CE FICHIER";
        mess = mess + "\r\n\r\n" + e.Message;

        MessageBox.Show(mess, "Fichier Epmsi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        return false;
      }
      finally
      {
        if (writeSgn != null)
        {
          writeSgn.Close();
        }
        if (readSgn != null)
        {
          readSgn.Close();
        }
        if (readMnf != null)
        {
          readMnf.Close();
        }
      }
    }

    #endregion
  }
}
