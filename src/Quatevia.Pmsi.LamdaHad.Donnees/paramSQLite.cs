using System;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace Quatevia.Pmsi.LamdaHad.Donnees
{
    public class paramSQLite
    {
        //nom de la base sqlite
        public const string nomBaseSQLite = "LamdaHad.s3db";

        // nom du répertoire de la base sqlite
        public const string repBaseSQLite = @"BD\";

        // répertoire de travail
        static private string _repTravail;
        /// <summary>
        /// Setting RepTravail does not update the derived paths; RecalculeCheminBase must be called
        /// afterwards.
        /// </summary>
        public static string RepTravail
        {
            get { return _repTravail; }
            set { _repTravail = value; }
        }

        // chemin de la BD SQLite
        public static string baseSQLite = RepTravail + repBaseSQLite + nomBaseSQLite;
        /// <summary>
        /// Static field initialisers run in textual order, so this line must stay after baseSQLite.
        /// The value lacks the "Data Source=" prefix held in StringConnexion.
        /// </summary>
        public static string connectionSQLite = baseSQLite + @";Version=3;pooling=false;datetimeformat=CurrentCulture";

        public static string connectionSQLiteNew = baseSQLite + @";Version=3;New=True;datetimeformat=CurrentCulture";

        // début de la chaîne de connexion, suivi de connectionSQLite
        public const string StringConnexion = "Data Source=";

        // section et clé du fichier ini qui donnent le répertoire de travail (US) et celui des sauvegardes (DS)
        public const string US_VARIABLE_CHEMIN = "REPERTOIRES";
        public const string US_VALEUR_CHEMIN = "TRAVAIL";
        public const string DS_VARIABLE_CHEMIN = "REPERTOIRES";
        public const string DS_VALEUR_CHEMIN = "SAUVEGARDE";

        // méthode de recalcul de la connexion à la base SQLite
        public static string RecalculeCheminBase()
        {
            // repBaseSQLite is appended directly, so RepTravail must end with a separator. For
            // example, "C:\W\" gives "C:\W\BD\LamdaHad.s3db".
            baseSQLite = RepTravail + repBaseSQLite + nomBaseSQLite;
            connectionSQLite = baseSQLite + @";Version=3;pooling=false;datetimeformat=CurrentCulture";
            connectionSQLiteNew = baseSQLite + @";Version=3;New=True;datetimeformat=CurrentCulture";
            return baseSQLite;
        }

        public class Tables
        {
            public const string NoRpssNoLigne = "NoRpssNoLigne";
            public const string HospPmsiInterface = "HospPmsiInterface";
            public const string HospPmsi = "HospPmsi";            
            public const string AnoModifies = "AnoModifies";
            public const string AnoArchiveComp = "AnoArchiveComp";
            public const string AnoModifiesComp = "AnoModifiesComp";
            public const string RpssSupprimes = "RpssSupprimes";
            public const string RpssModifies = "RpssModifies";
            public const string TraInterface = "TraInterface";
            public const string TraArchive = "TraArchive";


        }

        public class Champs
        {
            public const int champAnoComp = 100;
            public const int indexRsa = 10;
            public const int noSeqPmsi = 10;
            public const int longueurHospPmsi = 40;
        }
    }
}
