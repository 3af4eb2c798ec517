// Stand-in for the e-PMSI signature service (Quatevia.Common.ePmsiInfo): the service is not rebuilt; the signature
// recorded for a FINESS and a file type is read from <folder>\<FINESS>_<type>.sgn, first line, where <folder> is the
// DossierSignaturesEpmsi setting of the program's configuration. A FINESS known to the folder (some <FINESS>_*.sgn)
// but with no sending of that type answers "0000000"; a FINESS unknown to it fails.
using System;
using System.Configuration;
using System.IO;

namespace Quatevia.Common.ePmsiInfo
{
    public class ParamSgnDatim
    {
        public string Finess { get; set; }
        public string Annee { get; set; }
        public string Periode { get; set; }
        public string ChampDuPMSI { get; set; }
        public string StatutEtablissement { get; set; }
        public string TypeFichier { get; set; }
    }

    public class GetSgnDatim
    {
        public GetSgnDatim(ParamSgnDatim parametres)
        {
            string dossier = Environment.ExpandEnvironmentVariables(ConfigurationManager.AppSettings["DossierSignaturesEpmsi"] ?? string.Empty);
            string fichier = Path.Combine(dossier, parametres.Finess + "_" + parametres.TypeFichier + ".sgn");
            if (File.Exists(fichier))
            {
                using (StreamReader lecteur = new StreamReader(fichier))
                    SignatureDatim = (lecteur.ReadLine() ?? string.Empty).Trim();
            }
            else if (Directory.Exists(dossier) && Directory.GetFiles(dossier, parametres.Finess + "_*.sgn").Length > 0)
                SignatureDatim = "0000000";
            else
                throw new InvalidOperationException("e-PMSI ne connaît pas d'envoi " + parametres.TypeFichier + " pour le FINESS " + parametres.Finess);
        }

        public string SignatureDatim { get; private set; }
    }
}
