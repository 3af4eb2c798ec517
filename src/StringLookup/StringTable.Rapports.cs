namespace StringLookup
{
    public partial class StringTable
    {
        #region Rapports (Quatevia.Pmsi.LamdaHad.Metier.Rapport.GenerationRapport)

        // Tables lues (créées par DatabaseSetup.DatabaseInitializer) :
        //   TraArchive, TraInterface : un RPSS par ligne (comptages de la synthèse) ;
        //   RpssNouveaux, RpssModifies, RpssSupprimes : NumSej, NumSejTra, NoLigne, HashNumSej (et CleRpss) ;
        //   AnoModifies : NumSej ;
        //   MedNouveaux, MedModifies, MedSupprimes (si la table de comparaison des médicaments existe) :
        //   NumSej, DDSej (code UCD à la 2e position, date à la 15e), colonnes des tables MedArchiveComp et MedInterfaceComp.
        // Chaque ligne de rapport : trois colonnes séparées par « ; ».

        private static readonly string[] chainesRapports =
        {
            // GenererRpssNouveaux
            "Data Source=",
            ";Version=3;New=False;Compress=True;",
            "SELECT COUNT(*) FROM RpssNouveaux",
            "SELECT ifnull(NumSej, '') AS NumSej, trim(NumSejTra)",
            " AS NumSejTra, NoLigne FROM RpssNouveaux ORDER BY 1, NumSejTra, NoLigne",
            // en-tête et séparateurs des colonnes
            "N° du séjour;N° TRA;N° ligne",
            ";",
            ";",
            "Impossible d'écrire le rapport des RPSS nouveaux de la mise à jour HAD. ",
            "Le traitement HAD s'arrête.",
            "LAMDA-HAD : rédaction du rapport des RPSS nouveaux",
            // GenererRpssAnnuleRemplace : RPSS supprimés dont le séjour (HashNumSej) revient dans les RPSS nouveaux
            "Data Source=",
            ";Version=3;New=False;Compress=True;",
            "SELECT NumSej, NumSejTra, NoLigne FROM RpssSupprimes ",
            "WHERE HashNumSej IN (SELECT HashNumSej FROM RpssNouveaux) ORDER BY 1, 3",
            "RapportRpssAnnuleRemplace.log.txt",
            "N° du séjour;N° TRA;N° ligne",
            ";",
            ";",
            "Impossible d'écrire le rapport des RPSS de l'archive annulés et remplacés en HAD. ",
            "Le traitement HAD s'arrête.",
            "LAMDA-HAD : préparation du rapport des RPSS annulés/remplacés",
            // GenererRpssModifies
            "Data Source=",
            ";Version=3;New=False;Compress=True;",
            "SELECT ifnull(NumSej, '') AS NumSej, trim(NumSejTra) ",
            "AS NumSejTra, NoLigne FROM RpssModifies ORDER BY 1, NumSejTra, NoLigne;",
            "RapportRpssModifies.log.txt",
            "N° du séjour;N° TRA;N° ligne",
            ";",
            ";",
            "Impossible d'écrire le rapport des RPSS modifiés de la mise à jour HAD. ",
            "Le traitement HAD s'arrête.",
            "LAMDA-HAD : génération du rapport des RPSS modifiés",
            // GenererRpssSupprimes
            "Data Source=",
            ";Version=3;New=False;Compress=True;",
            "SELECT COUNT(*) FROM RpssSupprimes",
            "SELECT ifnull(NumSej, '') AS NumSej, trim(NumSejTra) ",
            "AS NumSejTra, NoLigne FROM RpssSupprimes ORDER BY 1, NumSejTra, NoLigne",
            "N° du séjour;N° TRA;N° ligne",
            ";",
            ";",
            "Impossible d'écrire le rapport des RPSS supprimés de la mise à jour HAD. ",
            "Le traitement HAD s'arrête.",
            "LAMDA-HAD : rédaction du rapport des RPSS supprimés",
            // GenererAnoModifies
            "Data Source=",
            ";Version=3;New=False;Compress=True;",
            "SELECT NumSej FROM AnoModifies ORDER BY 1 ASC",
            "N° séjour :",
            "Impossible d'écrire le rapport des RPSS dont le chaînage ANO a changé. ",
            "Le traitement HAD s'arrête.",
            "LAMDA-HAD : génération du rapport des ANO modifiés",
            // GenererMedNouveaux
            "Data Source=",
            ";Version=3;New=False;Compress=True;",
            "SELECT COUNT(*) FROM MedNouveaux",
            "SELECT NumSej, substr(DDSej, 15, 8) AS DateMed, substr(DDSej,2, 13) AS Ucd FROM MedNouveaux ORDER BY NumSej, DateMed, Ucd;",
            "N° du séjour;Date;Médicament",
            ";",
            ";",
            "Impossible d'écrire le rapport des médicaments nouveaux de la mise à jour HAD. ",
            "Le traitement HAD s'arrête.",
            "LAMDA-HAD : rédaction du rapport des médicaments nouveaux",
            // GenererMedModifies
            "Data Source=",
            ";Version=3;New=False;Compress=True;",
            "SELECT COUNT(*) FROM MedModifies",
            "SELECT NumSej, substr(DDSej, 15, 8) AS DateMed, substr(DDSej,2, 13) AS Ucd FROM MedModifies ORDER BY NumSej, DateMed, Ucd;",
            "N° du séjour;Date;Médicament",
            ";",
            ";",
            "Impossible d'écrire le rapport des médicaments modifiés de la mise à jour HAD. ",
            "Le traitement HAD s'arrête.",
            "LAMDA-HAD : rédaction du rapport des médicaments modifiés",
            // GenererMedSupprimes
            "Data Source=",
            ";Version=3;New=False;Compress=True;",
            "SELECT COUNT(*) FROM MedSupprimes",
            "SELECT NumSej, substr(DDSej, 15, 8) AS DateMed, substr(DDSej,2, 13) AS Ucd FROM MedSupprimes ORDER BY NumSej, DateMed, Ucd;",
            "N° du séjour;Date;Médicament",
            ";",
            ";",
            "Impossible d'écrire le rapport des médicaments supprimés de la mise à jour HAD. ",
            "Le traitement HAD s'arrête.",
            "LAMDA-HAD : rédaction du rapport des médicaments supprimés",
            // CountNbRpssArchive
            "Data Source=",
            ";Version=3;New=False;Compress=True;",
            "SELECT COUNT(*) FROM TraArchive",
            "Impossible de compter les lignes RPSS de l'archive ePMSI. ",
            "Le traitement HAD s'arrête.",
            "LAMDA-HAD : comptage des RPSS de l'archive pour les rapports",
            // CountNbRpssInterface
            "Data Source=",
            ";Version=3;New=False;Compress=True;",
            "SELECT COUNT(*) FROM TraInterface",
            "Impossible de dénombrer les RPSS de la mise à jour PAPRICA. ",
            "Le traitement HAD s'arrête.",
            "LAMDA-HAD : comptage des RPSS de la mise à jour pour les rapports",
            // EcrireRapportFinal
            "LAMDA-HAD - Rapport de synthèse de l'intégration PAPRICA",
            "Comparaison des fichiers RAPSS :",
            "Nombre de RPSS de l'archive : ",
            "Nombre de RPSS nouveaux : ",
            "Nombre de lignes RAPSS réindexées : ",
            "Nombre d'anciens RPSS modifiés : ",
            "Nombre de RPSS supprimés : ",
            "Comparaison des chaînages (ANO) :",
            "Nombre de RPSS ANO modifiés : ",
            "Rappel : au-delà de 5 % de RPSS de l'archive modifiés ou supprimés, le traitement HAD",
            "est déclaré en échec.",
            "Archives PAPRICA utilisées (IN/OUT) :",
            // suffixes des archives PAPRICA d'entrée et de sortie
            "IN.zip",
            "OUT.zip",
            "Impossible d'écrire le rapport de synthèse de l'intégration PMSI. ",
            "Le traitement HAD s'arrête.",
            "LAMDA-HAD : écriture du rapport de synthèse"
        };

        #endregion
    }
}
