/*
 * Gathers the application's fixed values into nested classes: directory and file name fragments,
 * field positions and lengths for fixed-width input lines, table names, configuration keys and
 * French user messages. Almost every member is a compile-time constant. Globales instead holds
 * static fields, filled from the string table when that class is first used. Position values line
 * up with the length values, for example the EHPA FINESS field at 76 with length 9 ends at 84,
 * just before FormatRPSS.dateEntreePos at 85.
 */
using StringLookup;

namespace Quatevia.Pmsi.Paprica
{
    /// <summary>
    /// Constantes de l'application
    /// </summary>
    public class Cst
    {
        /// <summary>
        /// Cst and its nested classes declare only static members and nested types, so an instance
        /// made by this empty constructor carries no state, and the NoInlining attribute only keeps
        /// the call from being inlined.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Cst()
        {
        }

        /// <summary>
        /// Unlike the other nested classes, these are public static fields rather than constants:
        /// each initializer calls StringTable.GetString once, when Globales is first touched, and
        /// any code may later assign new values.
        /// </summary>
        public class Globales
        {
            /// <summary>
            /// Nom du fichier de config (BDD)
            /// </summary>
            public static string fichierIni = StringTable.GetString(18242);
            public static string extensionManifeste = StringTable.GetString(18268);
            /// <summary>
            /// Three entries, each looked up separately in the string table.
            /// </summary>
            public static string[] extensionsZip = { StringTable.GetString(18278), StringTable.GetString(18296), StringTable.GetString(18310) };
            /// <summary>
            /// Four entries, looked up in this order from the string table.
            /// </summary>
            public static string[] formatsAcceptes = { StringTable.GetString(18324), StringTable.GetString(18334), StringTable.GetString(18344), StringTable.GetString(18354) };  // Format -med pour info : fichier de médicament de l'expéditeur
            /// <summary>
            /// Twelve entries, so with zero-based indexing valid indices run from 0 to 11.
            /// </summary>
            public static string[] mois = { StringTable.GetString(18364), StringTable.GetString(18382), StringTable.GetString(18400), StringTable.GetString(18412), StringTable.GetString(18426), StringTable.GetString(18436), StringTable.GetString(18448), StringTable.GetString(18466), StringTable.GetString(18478), StringTable.GetString(18500), StringTable.GetString(18518), StringTable.GetString(18538) };
            public static string nomBaseDonnees = StringTable.GetString(18558);
            public static string repertoireEpopParDefaut = StringTable.GetString(18584);
            public static string fichierEpopExecutable = StringTable.GetString(18632);
            public static string periodeTest = StringTable.GetString(18656);
            /// <summary>
            /// The only Globales member set directly instead of being read from the string table.
            /// </summary>
            public static int baseAccess = 1;

            public static string typeFicEHPA = StringTable.GetString(18664);

            // L'année en cours (T1) ou la suivante (T2, T3, T4)
            public static string anneeEnCours = StringTable.GetString(18674);

            //versions des étapes 1 et 2
            public static string versionEtape1 = StringTable.GetString(18686);

            /// <summary>
            /// Read from a different string id than versionEtape1, so the two values can differ.
            /// </summary>
            public static string versionEtape2 = StringTable.GetString(18696);
        }

        /// <summary>
        /// Fixed absolute paths to sample input files for the public, private and hosp cases named
        /// in the trailing comments, and any code using them depends on those folders existing on
        /// the machine.
        /// </summary>
        public class Test
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Test()
            {
            }

            public const string cheminFicRPSSPublic = @"C:\2. Support\PAPRICA\M8 2010\Paul MARTIN\Finess de test\Export31082009.000000001.RPSS.txt"; //test public
            public const string cheminFicAnoPublic = @"C:\2. Support\PAPRICA\M8 2010\Paul MARTIN\Finess de test\anohosp.txt"; //test public
            public const string cheminFicMedPublic = @"C:\Tests\Paprica\RPSS 2010\Client 1_Etablissement Public ex-BGH\med_t12007.txt";

            public const string cheminFicHosp = @"C:\Tests\Paprica\hosppmsi_test130_ghpc.txt"; //test hosp
            public const string cheminFicRPSSPrive = @"C:\Tests\Paprica\RPSS 2007\Client 2_Etablissement privee ex-OQN\RPSS_20070424190813_2007T1.txt"; //test privé
            public const string cheminFicAnoPrive = @"C:\Tests\Paprica\RPSS 2007\Client 2_Etablissement privee ex-OQN\RPSS_ANO-HOSP20070424190813_20071.txt"; //test privé
        }

        /// <summary>
        /// Path fragments whose leading and trailing backslashes decide how they join: a fragment
        /// starting with a backslash follows a base without a trailing separator, and one ending
        /// with a backslash takes a file name directly, e.g. C:\App plus fmt gives C:\App\sys\fmt\.
        /// </summary>
        public class Repertoires
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Repertoires()
            {
            }

            public const string fmt = @"\sys\fmt\";
            public const string tables = @"\tables\";

            /// <summary>
            /// No leading backslash, so these follow a base that already ends with a separator,
            /// e.g. C:\App\ plus sauvin gives C:\App\sauvin\.
            /// </summary>
            public const string sauvin = @"sauvin\";
            public const string sauvout = @"sauvout\";

            /// <summary>
            /// log, mnf and tmp have no trailing backslash, so an appended file name needs its own
            /// separator, e.g. C:\App plus log plus Fichiers.etape1Err gives C:\App\log\etape1.err.
            /// </summary>
            public const string log = @"\log";
            /// <summary>
            /// Carries both separators, so it sits between a separator-less base and a bare file
            /// name.
            /// </summary>
            public const string ctlvertemp = @"\ctlvertemp\";
            public const string mnf = @"\mnf";
            public const string tmp = @"\tmp";
            public const string bd = @"\sys\bd\";
        }

        /// <summary>
        /// Some values start with a backslash (fichierConfig, etape1Err) and attach to a folder
        /// path without a trailing separator, while the others attach to a path that has one or to
        /// a base file name.
        /// </summary>
        public class Fichiers
        {
            public const string ctlVersionSignature = @"sgndatim.ver";
            /// <summary>
            /// Relative to a base folder, e.g. C:\App plus this gives C:\App\sys\paprica.cfg.
            /// </summary>
            public const string fichierConfig = @"\sys\paprica.cfg";
            public const string etape1Log = @"etape1.log";
            public const string etape1Err = @"\etape1.err";
            /// <summary>
            /// A two-part suffix: appended to a base name X it yields X.ano_rapss.zip, so a check
            /// on the final extension alone sees only .zip.
            /// </summary>
            public const string extensionFichierExport = @".ano_rapss.zip";
            public const string extensionFichierMedicament = @".med";  // Format pour info : fichier de médicament de l'expéditeur
            /// <summary>
            /// This and the next suffix extend the .med suffix above, so appended to the same base
            /// name X they give X.med.log.txt and X.med.pblg.txt.
            /// </summary>
            public const string extensionFichierLogMedicament = ".med.log.txt";
            public const string extensionFichierLogPblgMedicament = ".med.pblg.txt";
            /// <summary>
            /// A complete file name rather than a suffix, so it stays the same whatever the input
            /// file is called.
            /// </summary>
            public const string nomFichierAnsiLibttFicPat = @"med_ansi.log.txt";
            public const string extensionFichierControl = @".ctl";
            /// <summary>
            /// Bare format file names that fit directly after Repertoires.fmt, which already ends
            /// with a separator.
            /// </summary>
            public const string formatNoSejNoSeq = @"nosej_noseq.fmt";
            public const string formatDetailSSeq = @"rapss_nosej_sseq.fmt";
            public const string formatMedicament = @"med_pat.fmt";
        }

        /// <summary>
        /// Literal text rather than string-table lookups: being const, the values are copied into
        /// each assembly that uses them, so changing one means recompiling those assemblies too.
        /// </summary>
        public class NomMessage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public NomMessage()
            {
            }

            public const string export = "Export";
            public const string fichComp = "Traitement FichComp";
            public const string finTraitement = "PAPRICA - Sauvegarde de fin de traitement";
            public const string verificationSignatureApplication = "Vérification de la signature de Paprica";
        }

        /// <summary>
        /// Message d'erreur
        /// </summary>
        public class Msg
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Msg()
            {
            }

            /// <summary>
            /// Noms des étapes (et TabPage de csTabControl)
            /// </summary>
            public class Etapes
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                public Etapes()
                {
                }

                /// <summary>
                /// The first value is a heading, and the next two each ask for one input file, RPSS
                /// and ANO-HOSP.
                /// </summary>
                public const string renseignerFichiers = "Renseignement des fichiers en entrée de traitement";
                public const string renseignerFichierRPSS = "Veuillez renseigner votre fichier RPSS";
                public const string renseignerFichierAnoHosp = "Veuillez renseigner votre fichier ANO-HOSP";
            }

            /// <summary>
            /// Messages à afficher pour l'utilisateur
            /// </summary>
            public class Alertes
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                public Alertes()
                {
                }

                /// <summary>
                /// Full sentences ready for display; where the text says the application will
                /// close, closing is left to the code that shows it, since a constant does nothing
                /// by itself.
                /// </summary>
                public const string fichierBaseNonPresent = "La base de données nécessaire à l'application n'a pas été trouvée. L'installation est incomplète : l'application va fermer.";
                /// <summary>
                /// Messages ending with a colon and a space expect the caller's error text to
                /// follow, e.g. creationSauvegarde followed by an exception message reads as one
                /// sentence ending with that message.
                /// </summary>
                public const string pbSuppressionLoadAppli = "Une erreur s'est produite lors de la suppression des répertoires temporaires wks et fichComp : veuillez ne pas tenir compte de cette erreur. L'erreur est la suivante : ";
                public const string signatureApplicationIncorrecte = "Signature de l'application incorrecte, veuillez réeffectuer la mise à jour. L'application va fermer.";
                public const string controleSignature = "Une erreur est survenue lors du contrôle de la signature de l'application, veuillez réeffectuer la mise à jour. Le message d'erreur est le suivant : ";
                public const string notInInstallDirectory = "Chemin incorrect, vous ne pouvez enregistrer des fichiers dans le répertoire d'installation";
                public const string manqueFichierPourSignature = "Il manque un fichier pour le calcul de la signature de l'application, veuillez ré-installer le logiciel.";
                public const string fichierMedicamentAbsent = "Le fichier médicament indiqué n'a pas pu être trouvé : veuillez renseigner le chemin complet du fichier"; // Format pour info : fichier de médicament de l'expéditeur
                public const string erreurTraitementFichComp = "Le traitement du fichier médicament n'a pas abouti pour la raison suivante : ";  // Format pour info : fichier de médicament de l'expéditeur
                public const string creationSauvegarde = "La sauvegarde n'a pas pu être effectuée : le traitement ne peut pas se poursuivre. Veuillez relancer le traitement. L'erreur est la suivante : ";
                /// <summary>
                /// Ends with a full stop, unlike creationSauvegarde, so it stands alone without an
                /// appended detail.
                /// </summary>
                public const string finTraitement = "Erreur de fin de traitement : la création de la sauvegarde ou le calcul de la signature Datim n'ont pas pu être effectués. Veuillez essayer de relancer le traitement";
                public const string fichierMedicamentNonGenere = "Le fichier d'export des médicaments n'a pas pu être généré : veuillez vérifier votre fichier des médicaments";  // Format pour info : fichier de médicament de l'expéditeur
                public const string fichierExportNonGenere = "Le fichier d'export n'a pas pu être généré, une erreur s'est produite : ";
                public const string FichierExportNonExistant = "Vous ne pouvez pas faire d'export, le fichier d'export n'existe pas. Veuillez relancer le traitement.";
            }

            public class EHPA
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                public EHPA()
                {
                }

                /// <summary>
                /// Both messages end with a question, so they fit a yes/no prompt where yes means
                /// starting the processing anyway; the value 3 named here sits in a one-character
                /// field, matching Positions.typeLieuDomicile 75 with Tailles.RPSS.typeLieuDomicile
                /// 1.
                /// </summary>
                public const string saisieConvEHPA = "Il a été détecté des RPSS avec un type domicile renseigné à 3. Il est recommandé d'importer ou de saisir et surtout de valider les conventions EHPA correspondantes. Voulez-vous tout de même lancer le traitement ?";
                /// <summary>
                /// The EHPA FINESS it mentions is nine characters long (Tailles.RPSS.finessEHPA),
                /// starting at Positions.finessEHPA 76.
                /// </summary>
                public const string finessConvEHPAErrones = "Il a été détecté des RPSS avec des N° FINESS EHPA erronés. Il est recommandé de rectifier votre fichier RPSS et d'importer ou de saisir et surtout de valider les conventions EHPA correspondantes. Voulez-vous tout de même lancer le traitement ?";
            }
        }

        /// <summary>
        /// Paramétrage des libellés de dénomination du fichier export
        /// </summary>
        public class ExportEpop
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ExportEpop()
            {
            }

            /// <summary>
            /// Lower-case tokens for naming the export file; statutDGF and statutOQN are two
            /// candidate values for a status part.
            /// </summary>
            public const string statutDGF = "dgf";
            public const string statutOQN = "oqn";
            public const string applicationCible = "mat2a";
            public const string champPMSI = "had";
            /// <summary>
            /// Differs from the ano_rapss part of Fichiers.extensionFichierExport by a hyphen in
            /// place of the underscore, so the two are not interchangeable in string comparisons.
            /// </summary>
            public const string typArchive = "ano-rapss";
        }

        /// <summary>
        /// Spécification du format des fichiers RPSS d'entrée
        /// </summary>
        public class FormatRPSS
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public FormatRPSS()
            {
            }

            /// <summary>
            /// Each field is a start position plus a length: the FINESS number spans 3 through 11
            /// (3 + 9 = 12), which is exactly where numeroFinessGeoPos begins, so the two
            /// nine-character numbers sit back to back.
            /// </summary>
            public const int numeroFinessPos = 3;
            public const int numeroFinessLng = 9;                                   // n° finess étab. exécutant
            public const int numeroFinessGeoPos = 12;                               // finess étab. gestionnaire                                 
            public const int numeroFinessGeoLng = 9;
            /// <summary>
            /// The stay number spans 41 through 60 (41 + 20 = 61).
            /// </summary>
            public const int numeroSejourPos = 41;
            public const int numeroSejourLng = 20;
            /// <summary>
            /// dateEntreeLng is the only date length declared here: with it the entry date spans 85
            /// to 92, and a date of the same length at 95 would span 95 to 102.
            /// </summary>
            public const int dateEntreePos = 85;
            public const int dateSortiePos = 95;
            public const int dateEntreeLng = 8;
            /// <summary>
            /// These two positions have no paired length in this class; 105 comes right after 95 to
            /// 102, the range an eight-character exit date would fill.
            /// </summary>
            public const int numSeqSejComplet = 105;
            public const int numSsSeq = 210;
        }

        /// <summary>
        /// Positions des éléments à récupérer dans les fichiers
        /// </summary>
        public class Positions
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Positions()
            {
            }

            /// <summary>
            /// Pairs with Tailles.RPSS.typeLieuDomicile (1): the single character at 75 is followed
            /// at 76 by the nine-character EHPA FINESS, which spans 76 to 84 and ends just before
            /// FormatRPSS.dateEntreePos at 85.
            /// </summary>
            public const int typeLieuDomicile = 75;
            public const int finessEHPA = 76;

            public class AnoHosp
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                public AnoHosp()
                {
                }

                /// <summary>
                /// Pairs with Tailles.AnoHosp.numIdentAdmSejour (20), so the identifier spans 37
                /// through 56 in the AnoHosp layout.
                /// </summary>
                public const int numIdentAdmSejour = 37;
            }
        }

        /// <summary>
        /// Tailles des éléments à récupérer dans les fichiers
        /// </summary>
        public class Tailles
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Tailles()
            {
            }

            public class ConvEHPA
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                public ConvEHPA()
                {
                }

                /// <summary>
                /// A whole-line length rather than a field width: each ConvEHPA input line is
                /// described as 26 characters.
                /// </summary>
                public const int ligneFicEntree = 26;
            }

            public class RPSS
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                public RPSS()
                {
                }

                public const int typeLieuDomicile = 1;
                /// <summary>
                /// Nine characters, the same width as the FINESS numbers in FormatRPSS.
                /// </summary>
                public const int finessEHPA = 9;
            }

            public class AnoHosp
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                public AnoHosp()
                {
                }

                public const int numIdentAdmSejour = 20;
            }
        }

        /// <summary>
        /// Noms des tables et bases de données
        /// </summary>
        public class Tables
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Tables()
            {
            }

            /// <summary>
            /// Database table names; the _WKS, _IMPORT and _TEMP variants share the base names
            /// CONV_EHPA and FINESS_EHPA defined just below.
            /// </summary>
            public const string conv_ehpa_wks = "CONV_EHPA_WKS";
            public const string conv_ehpa_import = "CONV_EHPA_IMPORT";
            public const string finess_ehpa_temp = "FINESS_EHPA_TEMP";
            public const string finess_ehpa = "FINESS_EHPA";
            public const string conv_ehpa = "CONV_EHPA";
        }

        public class IniLibRapss
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public IniLibRapss()
            {
            }

            /// <summary>
            /// Key names used exactly as spelled; ficConvEHPA differs from its value only in the
            /// case of the first letter, so the key itself is FicConvEHPA.
            /// </summary>
            public const string ficConvEHPA = "FicConvEHPA";
            public const string FicJEHPADefalquees = "FicJEHPADefalquees";
        }
    }
}
