namespace StringLookup
{
    public partial class StringTable
    {
        #region Tri des fichiers exportés (FileExport.ExportValidator)

        // Les scripts de tri lus par Trific : INFILE = "...", OUTFILE = "...", (TYPE, ERRFILE) = ("TEXT", "Rejet.txt"),
        // puis une ligne KEY (POS, LEN) = position, longueur par clé (position comptée depuis 0, dans l'ordre de tri).

        private static readonly string[] chainesValidationExport =
        {
            // SortStaFile : fichier STA après anonymisation
            "TriStaAprès.txt",
            "Le tri du fichier STA anonymisé a échoué ou rejeté des lignes trop courtes pour ses clés : voir Rejet.txt dans le dossier de travail. Arrêt du traitement.",
            "Anonymisation du fichier STA : erreurs relevées pendant le tri",
            "Une erreur inattendue est survenue pendant le tri du fichier STA anonymisé par Trific :",
            "Anonymisation du fichier STA : erreur pendant le tri",
            // WriteStaScript
            "TriStaAprès.txt",
            "StaAprèsNonTrié.txt",
            // script : fichier à trier
            "INFILE = \"",
            "\"",
            // script : fichier trié
            "OUTFILE = \"",
            "\"",
            // script : type des lignes et fichier des rejets
            "(TYPE, ERRFILE) = (",
            "TEXT",
            ", ",
            "Rejet.txt",
            ")",
            // script : clés de tri (position depuis 0, longueur)
            "KEY (POS, LEN) = ",
            ", 5",
            "KEY (POS, LEN) = ",
            ", 4",
            "KEY (POS, LEN) = ",
            ", 4",
            "Impossible d'écrire le script de tri Trific du fichier STA anonymisé :",
            "Tri Trific du fichier STA anonymisé",
            // SortLegFile : fichier LEG après anonymisation
            "LegAprèsNonTrié.txt",
            "TriLegAprès.txt",
            "Le tri du fichier LEG anonymisé a échoué ou rejeté des lignes trop courtes pour ses clés : voir Rejet.txt dans le dossier de travail. Arrêt du traitement.",
            "Anonymisation du fichier LEG : erreurs relevées pendant le tri",
            "LegAprèsTrié.txt",
            "Une erreur inattendue est survenue pendant le tri du fichier LEG anonymisé par Trific :",
            "Anonymisation du fichier LEG : erreur pendant le tri",
            // WriteLegScript
            "TriLegAprès.txt",
            "LegAprèsNonTrié.txt",
            "LegAprèsTrié.txt",
            // script : fichier à trier
            "INFILE = \"",
            "\"",
            // script : fichier trié
            "OUTFILE = \"",
            "\"",
            // script : type des lignes et fichier des rejets
            "(TYPE, ERRFILE) = (",
            "TEXT",
            ", ",
            "Rejet.txt",
            ")",
            "KEY (POS, LEN) = 0, 5",
            "KEY (POS, LEN) = 5, 4",
            "KEY (POS, LEN) = 9, 4",
            "Impossible d'écrire le script de tri Trific du fichier LEG anonymisé :",
            "Tri Trific du fichier LEG anonymisé",
            // SortRapssFile : fichier RAPSS après anonymisation
            "TriRapssAprès.txt",
            "Le tri du fichier RAPSS anonymisé a échoué ou rejeté des lignes trop courtes pour ses clés : voir Rejet.txt dans le dossier de travail. Arrêt du traitement.",
            "Anonymisation du fichier RAPSS : erreurs relevées pendant le tri",
            "Une erreur inattendue est survenue pendant le tri du fichier RAPSS anonymisé par Trific :",
            "Anonymisation du fichier RAPSS : erreur pendant le tri",
            // WriteRapssScript
            "TriRapssAprès.txt",
            "RapssAprèsNonTrié.txt",
            // script : fichier à trier
            "INFILE = \"",
            "\"",
            // script : fichier trié
            "OUTFILE = \"",
            "\"",
            // script : type des lignes et fichier des rejets
            "(TYPE, ERRFILE) = (",
            "TEXT",
            ", ",
            "Rejet.txt",
            ")",
            "KEY (POS, LEN) = ",
            ", 5",
            "KEY (POS, LEN) = ",
            ", 4",
            "KEY (POS, LEN) = ",
            ", 4",
            "Impossible d'écrire le script de tri Trific du fichier RAPSS anonymisé :",
            "Tri Trific du fichier RAPSS anonymisé",
            // SortAnoFile : fichier ANO après anonymisation
            "TriAnoAprès.txt",
            "Le tri du fichier ANO anonymisé a échoué ou rejeté des lignes trop courtes pour leur clé : voir Rejet.txt dans le dossier de travail. Traitement interrompu.",
            "Anonymisation du fichier ANO : erreurs constatées pendant le tri",
            "Une erreur inattendue s'est produite pendant le tri du fichier ANO anonymisé par Trific :",
            "Anonymisation du fichier ANO : incident pendant le tri",
            // WriteAnoScript
            "TriAnoAprès.txt",
            "AnoAprèsNonTrié.txt",
            // script : fichier à trier
            "INFILE = \"",
            "\"",
            // script : fichier trié
            "OUTFILE = \"",
            "\"",
            // script : type des lignes et fichier des rejets
            "(TYPE, ERRFILE) = (",
            "TEXT",
            ", ",
            "Rejet.txt",
            ")",
            "KEY (POS, LEN) = ",
            ", 5",
            "Impossible d'écrire le script de tri Trific du fichier ANO anonymisé :",
            "Tri Trific du fichier ANO anonymisé",
            // SortMedFile : fichier MED avant anonymisation
            "TriMed.txt",
            "Le tri du fichier MED a échoué ou rejeté des lignes trop courtes : voir Rejet.txt du dossier « wks ».",
            "Anonymisation du fichier MED : erreurs relevées par le tri",
            "Une erreur inattendue est survenue pendant le tri de « ",
            " », avant son anonymisation :",
            "Anonymisation du fichier MED : erreur inattendue",
            // WriteMedScript
            "TriMed.txt",
            "MedTriéSvg.txt",
            // script : fichier à trier
            "INFILE = \"",
            "\"",
            // script : fichier trié
            "OUTFILE = \"",
            "\"",
            // script : type des lignes et fichier des rejets
            "(TYPE, ERRFILE) = (",
            "TEXT",
            ", ",
            "Rejet.txt",
            ")",
            "KEY (POS, LEN) = ",
            ", 5",
            "KEY (POS, LEN) = ",
            ", 4",
            "KEY (POS, LEN) = ",
            ", 4",
            "Écriture du script de tri Trific de « ",
            " » impossible, tri abandonné.",
            "Tri Trific du fichier MED"
        };

        #endregion
    }
}
