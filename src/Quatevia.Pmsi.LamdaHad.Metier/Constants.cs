/*
 * Collects the fixed strings and numbers that the rest of the program reads. These are setting
 * keys, user-facing messages, window titles, command identifiers, folder and file names, and
 * column offsets and widths for fixed-width records. Nothing here runs logic. The only derived
 * values are titles built from a private prefix or from another title, and two arrays assembled
 * from file-name constants. Members marked const are copied into calling code when it is compiled,
 * so a change needs the callers rebuilt. The static fields are single shared values that any code
 * can reassign at run time, and every reader sees the change from then on.
 */
using System;
namespace Quatevia.Pmsi.LamdaHad.Metier
{
    /// <summary>
    /// All values sit in nested public classes, so callers reach them through a qualified path such
    /// as Constants.Msg.Interface. The same short names recur at different depths: Titre, AnoHosp,
    /// Rpss, Rapss and Chainage each exist more than once. The full path therefore decides which
    /// value is read. The class itself holds no instance state.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Declared without an access modifier, so it is private to Constants, but every nested
        /// class can still use it. Because it is const, concatenating it with other const strings
        /// still yields a const, which the Titre titles rely on. The Etapes titles use it inside
        /// static field initializers instead.
        /// </summary>
        const string CONST_PATRON = "LamadaHad - ";

        /// <summary>
        /// Names of setting sections and entries. Code that reads or writes a setting uses the
        /// string value, so a member's name and its value may differ without effect.
        /// </summary>
        public class Param
        {
            public class Section
            {
                public const string Param = "Param";
                public const string Svg = "Svg";
            }

            public class Element
            {
                public const string IntitulePeriode = "IntitulePeriode";
                public const string Periode = "Periode";
                public const string Annee = "Annee";
                public const string Dossier = "Dossier";
                public const string Finess = "Finess";
                public const string FichierRpss = "FichierRpss";
                public const string FichierAnoHosp = "FichierAnoHosp";
                /// <summary>
                /// The value spells Pmsi while the member name spells Psmi. Only the value reaches
                /// the settings, so renaming the member leaves the stored key untouched.
                /// PresenceFichierHospPsmi below has the same pairing.
                /// </summary>
                public const string FichierHospPsmi = "FichierHospPmsi";
                /// <summary>
                /// AvecFichierHospPmsi and PresenceFichierHospPmsi are two separate keys with
                /// different texts. Reading one never returns what was stored under the other.
                /// </summary>
                public const string AvecFichierHospPmsi = "AvecFichierHospPmsi";
                public const string PresenceFichierHospPsmi = "PresenceFichierHospPmsi";
                public const string FichierMed = "FichierMed";
                public const string DossSauvPAPRICA = "DossSauvPAPRICA";
                public const string FichierSignaturePaprica = "FichierSignaturePaprica";
                /// <summary>
                /// Verbatim strings with no backslash inside, so the @ changes nothing and the
                /// values read exactly as regular literals would.
                /// </summary>
                public const string RepSvgLamdaHad = @"RepSvgLamdaHad";
                public const string RepTravail = @"RepTravail";
                public const string RepSauvegarde = @"RepSauvegarde";
                public const string RetransmettreEHPA = "RetransmettreEHPA";
            }
        }

        /// <summary>
        /// Month handling for period text.
        /// </summary>
        public class Periode
        {
            /// <summary>
            /// One-letter marker written before period text; Globales.periodeTest begins with it.
            /// </summary>
            public const string Symbole = "M";
            /// <summary>
            /// Twelve names with January at index 0, so a month number m from 1 to 12 reads Mois[m
            /// - 1]. For example, 12 gives index 11, the last name. An index of 12 or more throws
            /// IndexOutOfRangeException. The array is a static field, so any code can overwrite an
            /// element, and every later reader gets the new text.
            /// </summary>
            public static string[] Mois = { "Janvier", "Février", "Mars", "Avril", "Mai", "Juin", "Juillet", "Aout", "Septembre", "Octobre", "Novembre", "Décembre" };
        }

        /// <summary>
        /// User-facing message texts grouped by processing area. Texts ending in ': ' or a trailing
        /// space are meant to have a path, a return code or exception text appended by the caller.
        /// </summary>
        public class Msg
        {
            public class Version
            {
                public const string SignatureErronee = "La signature calculée de l'application ne correspond pas à celle définie dans les paramètres";
            }
            
            public class Interface
            {
                public const string ArchiveEntreeNonPresente = "Aucune donnée M12 2011 mise à jour trouvée. Veuillez lancer PAPRICA.";
                /// <summary>
                /// Composite format string with placeholders {0} and {1}. Passing it to
                /// string.Format with fewer than two arguments throws FormatException, while extra
                /// arguments are ignored.
                /// </summary>
                public const string ArchiveTrouvee = "Les dernières données M12 2011 mises à jour ont été générées le {0} à {1}";
                public const string ficConfigAbsent = "Le fichier de configuration n'a pas pu être trouvé, le traitement ne peut pas s'effectuer.";
                public const string PbVérifierSaisie = "La vérification de la saisie n'a pas abouti, veuillez vérifier votre saisie.";
                public const string FinessIncorrect = "Le numéro de Finess renseigné n'est pas valide.";
                public const string FinessNonRenseigne = "Le numéro de Finess doit être renseigné.";
                public const string FicRpssNonRenseigne = "L'emplacement du fichier de RPSS doit être renseign.é";
                public const string FicAnoHospNonRenseigne = "L'emplacement du fichier ANO-HOSP doit être renseigné.";
                /// <summary>
                /// Offers the user two ways out: give the file path, or untick the option that uses
                /// this file.
                /// </summary>
                public const string FicHospPmsiNonRenseigne = "L'emplacement du fichier HOSP-PMSI doit être renseigné. Ou bien, vous devez décocher l'utilisation du fichier HOSP-PMSI.";
                public const string FicRpssNonPresent = "Le fichier de RPSS n'a pas pu être trouvé à l'emplacement indiqué.";
                public const string FicAnoHospNonPresent = "Le fichier ANO-HOSP n'a pas pu être trouvé à l'emplacement indiqué.";
                public const string DossSauvPapricaInexistant = "Le répertoire des sauvegardes PAPRICA indiqué n'existe pas.";
                public const string FicHospPmsiNonPresent = "Le fichier HOSP-PMSI n'a pas pu être trouvé à l'emplacement indiqué.";
                public const string FicMedCompNonPresent = "Le fichier des Médicaments n'a pas pu être trouvé à l'emplacement indiqué.";
            }

            /// <summary>
            /// Messages about finding, copying and unpacking saved archives. Most of them end with
            /// a separator so a folder path or error detail can follow directly.
            /// </summary>
            public class Archive
            {
                public const string SignatureDatimNonTrouvee = "La signature des fichies n'a pas pu être trouvée sur e-PMSI. L'application n'a pas pu se connecter au serveur e-Pmsi ou votre numéro de Finess est mal renseigné. ";
                public const string ArchiveNonTrouvee = "Aucune archive correspondant à la signature e-PMSI n'a été trouvée. Veuillez vérifier votre dossier de sauvegarde.";
                /// <summary>
                /// Followed immediately by the missing folder path; the trailing space after the
                /// colon keeps the two apart.
                /// </summary>
                public const string DossierSauvegardeInexistant = "Le dossier de sauvegarde suivant est inexistant : ";
                public const string RepertoireSauvegardeVide = "Le répertoire de sauvegarde suivant ne contient aucune archive pour le finess, la période et l'année à retransmettre : ";
                public const string ProblemeRecuperationArchive = "Un problème s'est produit lors de la récupération de l'archive, le traitement ne peut pas être effectué. ";
                public const string ProblemeCopieArchive = "Une erreur s'est produite lors de la copie ou la décompression des fichiers de sauvegarde : ";
                public const string ProblemeCopieMiseAjour = "Une erreur s'est produite lors de la copie ou la décompression des fichiers de mise à jour : ";
                public const string ProblemeCopieArchiveLamda = "Une erreur s'est produite lors de la copie ou la décompression de la sauvegarde à re-transmettre : ";
                public const string ProblemeCopieFichiers = "Une erreur s'est produite lors du renommage des fichiers. ";
            }

            /// <summary>
            /// Messages for the RPSS steps. PbCreationFichierNoRpssNoLigne and
            /// PbCreationNoRpssNoLigne hold identical text. Rapss below repeats many of these with
            /// RAPSS in place of RPSS. Each is still its own constant, so editing one leaves its
            /// twins as they were.
            /// </summary>
            public class Rpss
            {
                public const string PbCreationFichierNoRpssNoLigne = "Il y a eu une erreur lors de la création du fichier NoRpssNoLigne : ";
                public const string PbCreationNoRpssNoLigne = "Il y a eu une erreur lors de la création du fichier NoRpssNoLigne : ";
                public const string PbCreationNoAdminSejNoLigne = "Il y a eu une erreur lors de la création du fichier NoAdminSejNoLigne : ";
                public const string PbAnonymiseFichierNewRpss = "Il y a eu une erreur lors de l'anonymisation du fichier des nouveaux RPSS : ";
                public const string PbImportFichierTraModifies = "Il y a eu une erreur lors de l'import du fichier TRA des RPSS modifiés : ";
                public const string PbRecreationFichierTraSvg = "Erreur dans la récréation du fichier TRA de la sauvegarde : ";
                public const string PbRecreationFichierTraNew = "Erreur dans la récréation du fichier TRA du fichier des nouveaux RPSS : ";
                public const string PbRecreationFichierTra = "Erreur dans la récréation du fichier TRA à partir du fichier ";
                public const string PbRecreationFichierTRAModifies = "Erreur dans la récréation du fichier TRA pour le fichier des RPSS modifiés : ";
                public const string PbVentilRpss = "Une erreur s'est produite lors de la ventilation des RPSS en nouveaux et modifiés : ";
                public const string PbRpssSupprimes = "Une erreur s'est produite lors de la récupération des RPSS supprimés : ";
                public const string PbFicModifRpss = "L'application n'a pas pu détecter quels éléments de votre fichier RPSS ont pu être modifiés. Veuillez vérifier votre fichier : ";
                /// <summary>
                /// The caller appends the numeric return code of the generating step after the
                /// colon.
                /// </summary>
                public const string GenerationFicAnoPmsi = "La génération du fichier Ano-Pmsi n'a pas abouti. Le code retour de la fonction est : ";
            }
            /// <summary>
            /// RAPSS counterparts of the Rpss messages, plus the texts for the split interface and
            /// archive files.
            /// </summary>
            public class Rapss
            {
                public const string PbCreationFichierNoRapssDecoup = "Il y a eu une erreur lors de la création du fichier NoRapssNoLigne : ";
                public const string PbImportFichierTrtRapss = "Il y a eu une erreur lors de l'import des fichiers de traitement des RAAPSS : ";
                public const string PbCreationNoRapssNoLigne = "Il y a eu une erreur lors de la création du fichier NoRapssNoLigne : ";
                public const string PbCreationNoAdminSejNoLigne = "Il y a eu une erreur lors de la création du fichier NoAdminSejNoLigne : ";
                public const string PbAnonymiseFichierNewRapss = "Il y a eu une erreur lors de l'anonymisation du fichier des nouveaux RAPSS : ";
                public const string PbImportFichierTraModifies = "Il y a eu une erreur lors de l'import du fichier TRA des RAPSS modifiés : ";
                public const string PbRecreationFichierTraSvg = "Erreur dans la récréation du fichier TRA de la sauvegarde : ";
                public const string PbRecreationFichierTraNew = "Erreur dans la récréation du fichier TRA du fichier des nouveaux RAPSS : ";
                public const string PbRecreationFichierTra = "Erreur dans la récréation du fichier TRA à partir du fichier ";
                public const string PbRecreationFichierTRAModifies = "Erreur dans la récréation du fichier TRA pour le fichier des RAPSS modifiés : ";
                public const string PbVentilRapss = "Une erreur s'est produite lors de la ventilation des RAPSS en nouveaux et modifiés : ";
                /// <summary>
                /// The member name says Rss, but its text speaks of RAPSS; callers use it by this
                /// name.
                /// </summary>
                public const string PbRssSupprimes = "Une erreur s'est produite lors de la récupération des RAPSS supprimés : ";
                public const string PbFicModifRapss = "L'application n'a pas pu détecter quels éléments de votre fichier RAPSS ont pu être modifiés. Veuillez vérifier votre fichier : ";
                public const string GenerationFicAnoPmsi = "La génération du fichier Ano-Pmsi n'a pas abouti. Le code retour de la fonction est : ";
                public const string RetraitementFichierRsa = "Une erreur s'est produite pendant le retraitement du fichier Rsa : ";
                public const string PbCreationFichierRAPSSInterfaceDecoup = "Il y a eu une erreur lors de la création du fichier FichierRAPSSInterfaceDecoup : ";
                public const string PbCreationFichierRAPSSArchiveDecoup = "Il y a eu une erreur lors de la création du fichier FichierRAPSSArchiveDecoup : ";
                public const string PbCreationFichierTRAInterfaceDecoup = "Il y a eu une erreur lors de la création du fichier FichierTRAInterfaceDecoup : ";
                public const string PbCreationFichierTRAArchiveDecoup = "Il y a eu une erreur lors de la création du fichier FichierTRAArchiveDecoup : ";
            }

            public class Chainage
            {
                public const string CreaFicRsa = "Chaînage - Problème dans la génération du fichier RSA.";
            }

            /// <summary>
            /// AnoHosp and Ano below are built member for member the same way, with the file name
            /// changed in the text. PbImportFichierHospPmsi carries the same wording in both.
            /// </summary>
            public class AnoHosp
            {
                public const string FiltreFichierAnoHosp = "Une erreur s'est produite durant l'opération de filtrage du fichier AnoHosp : ";
                public const string PbImportFichierAnoHospComp = "Un problème s'est produit lors de l'import des élements de comparaison du fichier Anohosp. L'erreur est : ";
                public const string PbImportFichierHospPmsi = "Un problème s'est produit lors de l'import d'un fichier Hosp-Pmsi. L'erreur est : ";
                public const string ImportFichierAno = "Une erreur s'est produite lors de la constitution d'un fichier de comparaison du fichier AnoHosp : ";

            }
            public class Ano
            {
                public const string FiltreFichierAno = "Une erreur s'est produite durant l'opération de filtrage du fichier Ano : ";
                public const string PbImportFichierAnoComp = "Un problème s'est produit lors de l'import des élements de comparaison du fichier Ano. L'erreur est : ";
                public const string PbImportFichierHospPmsi = "Un problème s'est produit lors de l'import d'un fichier Hosp-Pmsi. L'erreur est : ";
                public const string ImportFichierAno = "Une erreur s'est produite lors de la constitution d'un fichier de comparaison du fichier Ano : ";

            }

            /// <summary>
            /// One import error text per kind of comparison file. Each ends with 'L'erreur est : '
            /// so the exception message can be appended.
            /// </summary>
            public class FichComp
            {
                public const string PbImportFichierMed = "Un problème s'est produit lors de l'import des élements de comparaison du fichier Médicaments. L'erreur est : ";
                public const string PbImportFichierDmi = "Un problème s'est produit lors de l'import des élements de comparaison du fichier DMI. L'erreur est : ";
                public const string PbImportFichierPO = "Un problème s'est produit lors de l'import des élements de comparaison du fichier PO. L'erreur est : ";
                public const string PbImportFichierPIE = "Un problème s'est produit lors de l'import des élements de comparaison du fichier PIE. L'erreur est : ";
                public const string PbImportFichierDiap = "Un problème s'est produit lors de l'import des élements de comparaison du fichier des dialyses péritonéales. L'erreur est : ";
            }

            /// <summary>
            /// Export failures; each ends with ': ' for the error detail.
            /// </summary>
            public class Export
            {
                public const string PbCreationZipExport = "Problème lors de la création du fichier zip d'export : ";
                public const string PbCreationExportBasket = "Problème lors de l'opération d'export du Basket e-POP : ";
            }
        }

        // constantes utilisées pour l'application
        public class App
        {
            // Valeur par défaut de répertoire de recherche de l'exécutable Paprica 
            public const string RepExecutablePaprica = @"\Paprica\";
            // Nom du fichier de l'exécutable Paprica 
            public const string nomFichierExecutablePaprica = "paprica.exe";
            // Nom du manuel d'utilisation
            public const string nomManuelUtilisation = "lamdahad.pdf";
            // Nom du fichier de la base LAMDA-HAD
            public const string nomFichierBaseLamda = "LamdaHad.s3db";
            // Nom de la base paprica
            public const string nomFichierBasePaprica = "paprica.mdb";
            // Nom du fichier de signature
            public const string nomFichierSignature = "LamdaHad.sig";
            // Nom du fichier de la configuration
            public const string nomFichierConfig = "LamdaHad.ini";
            // Nom du guide de mise à niveau
            public const string guideMiseANiveau = "guide.pdf";
            // Nom du fichier des Finess
            public const string nomFichierFiness5 = "finess5.txt";

            //chemin par défaut de l'installation d'ePOP
            public const string RepDefautEpop = @"C:\Program Files\e-POP\";
            //chemin par défaut de l'installation de Paprica
            public const string RepDefautPaprica = @"C:\Program Files\POP-T2A\Paprica\";
            //Année de la retransmission
            public const string chaineAnneeRetraitee = "2011";
            //Période de la retransmission
            public const string chainePeriodeRetraitee = "12";
            //Version de Paprica utilisée
            public const string verPaprica = "1.9.3.8";

            //Nom du fichier ini pour l'anonymisation
            public const string nomFicIniAnonymisation = "Paprica.ini";
            //Nom du fichier du rapport final
            public const string nomFicRapportFinal = "RapportFinal.log.txt";
            //Nom du fichier pour le calcul de la signature
            public const string nomFicSgnAvecUuid = "ficSgnU.txt";

            //Nom du fichier de l'allusers pour e-POP
            public const string nomFicAllUsers = "allusers.par";
            //Nom du fichier txt de l'allusers pour e-POP
            public const string nomFicAllUsersTxt = "allusers.txt";
            //Nom du fichier de l'user pour l'e-POP
            public const string nomFicUser = "user.par";

        }

        //Type de fichiers d'archives
        public class TypeFichierArchive
        {
            // la constante attend un suffixe numérique pour
            // déterminer les fichiers archives paprica
            public const string paprica = "ver";
        }


        /// <summary>
        /// Step titles stored as static string fields rather than const. They are evaluated once,
        /// at first use of their class, and can be reassigned afterwards.
        /// </summary>
        public class Etapes
        {
            /// <summary>
            /// Titres des écrans
            /// </summary>
            public class Titre
            {
                // Identifiant de l'étape : selection du fichier AnoHosp.txt
                public class AnoHosp
                {
                    /// <summary>
                    /// Must stay above the three fields that build on it, because static field
                    /// initializers run in textual order. If it were moved below them, they would
                    /// read null at that moment. Concatenation treats null as empty, so their
                    /// titles would begin with ' : ' instead of the prefix.
                    /// </summary>
                    public static string FicAnoHosp = CONST_PATRON + "Sélection du fichier AnoHosp";
                    /// <summary>
                    /// Worked value: CONST_PATRON, then the AnoHosp selection text, then ' :
                    /// Filtrage des lignes...'. The window title therefore reads as the selection
                    /// title followed by the filtering step.
                    /// </summary>
                    public static string FiltreSTC = FicAnoHosp + " : Filtrage des lignes dont le N° de séjour se termine par \"STC\".";
                    public static string GenComp = FicAnoHosp + " : Génération de fichiers auxiliaires du fichier AnoHosp";
                    public static string RecupModif = FicAnoHosp + " : Recherche de modification.";
                    /// <summary>
                    /// Written with a literal equal to CONST_PATRON rather than with FicAnoHosp, so
                    /// it carries the prefix without the selection text. An edit to CONST_PATRON
                    /// does not reach it.
                    /// </summary>
                    public static string GenFic = "LamadaHad - " + "Génération du fichier Anohosp";
                }
                // Identifiant de l'étape : finalisation du traitement
                public class Final
                {
                    /// <summary>
                    /// Title for the last step, matching FinalSauvExp in EtpTrait.
                    /// </summary>
                    public static string CreaSauvExport = CONST_PATRON + "Création de la sauvegarde et du fichier pour export";
                }
            }
        }

        /// <summary>
        /// Commandes
        /// </summary>
        public class Cmd
        {
            /// <summary>
            /// Identifiers for user commands. Every value in Cmd and its nested classes is
            /// distinct; a new entry reusing an existing value would make two commands
            /// indistinguishable to code comparing these texts.
            /// </summary>
            public const string RecupSign = "RecupSign";
            public const string RepSauv = "RepSauv";
            public const string PeriodeTrait = "PeriodeTrait";
            public const string Apropos = "Apropos";
            public const string Quitter = "Quitter";
            public const string Traiter = "Traiter";
            public const string Rapport = "Rapport";
            public const string Exporter = "Exporter";
            public const string AjoutPanierEpop = "AjoutPanierEpop";
            /// <summary>
            /// The value reads SelectionRpss while the member reads SelectionRss; the value is what
            /// gets compared.
            /// </summary>
            public const string SelectionRss = "SelectionRpss";
            public const string SelectionAnoHosp = "SelectionAnoHosp";

            //med
            public const string SelectionMedComp = "SelectionMedComp";

            //hosppmsi
            public const string CheckHospPmsi = "CheckHospPmsi";
            public const string SelectionHospPmsi = "SelectionHospPmsi";

            //filesgn
            public const string SelectionFicSgn = "SelectionFicSgn";

            // Boutons pour effacer les fichiers d'entrée
            public const string EffacerRpss = "EffacerRpss";
            /// <summary>
            /// The Effacer values pair with the Selection values above by file kind: RPSS, AnoHosp,
            /// HospPmsi and signature file.
            /// </summary>
            public const string EffacerAnoHosp = "EffacerAnoHosp";
            public const string EffacerHospPmsi = "EffacerHospPmsi";
            public const string EffacerFicSgn = "EffacerFicSgn";

            /// <summary>
            /// Report identifiers. Nouveaux and Modifies use the same member names and tell their
            /// values apart by the Nouv and Modif prefixes. Supprimes has only a list entry.
            /// </summary>
            public class Rapports
            {
                public const string RapportFinal = "RapportFinal";
                public class Nouveaux
                {
                    /// <summary>
                    /// As with SelectionRss, the member name says Rss while the value says Rpss;
                    /// the same holds in Modifies and Supprimes.
                    /// </summary>
                    public const string ListeRss = "NouvListeRpss";
                    public const string ListeNoAdmin = "NouvListeNoAdmin";
                    public const string Paprica = "NouvPaprica";
                    public const string LogChainage = "NouvLogChainage";
                    public const string ErrChainage = "NouvErrChainage";
                }

                public class Modifies
                {
                    public const string ListeRss = "ModifListeRpss";
                    public const string ListeNoAdmin = "ModifListeNoAdmin";
                    public const string Paprica = "ModifPaprica";
                    public const string LogChainage = "ModifLogChainage";
                    public const string ErrChainage = "ModifErrChainage";
                }

                public class Supprimes
                {
                    public const string ListeRss = "SupprListeRpss";
                }
            };
        }

        /// <summary>
        /// Constantes titres
        /// </summary>
        public class Titre
        {
            /// <summary>
            /// Window titles. Entries written with CONST_PATRON are folded into single constants at
            /// compile time. Entries written with the literal prefix produce the same leading text
            /// but do not follow an edit of CONST_PATRON.
            /// </summary>
            public const string SelectionAnoHosp = "LamadaHad - Sélection du fichier AnoHosp";
            public const string VerifierSaisie = "LamadaHad - Traiter : Vérification de la saisie";
            /// <summary>
            /// Same check as VerifierSaisie, titled for the automatic generation path.
            /// </summary>
            public const string VerifierSaisieGenAuto = "LamadaHad - Génération automatique : Vérification de la saisie";
            public const string Moteur = CONST_PATRON + "Traiter : Moteur de traitement";
            public const string MoteurRecreeFicTra = CONST_PATRON + "Traiter : Recréation de fichier Tra";
            public const string MoteurNoRpssNoLigne = CONST_PATRON + "Création du fichier NoRPSSNoLigne";
            public const string MoteurNoAdminSejNoLigne = CONST_PATRON + "Traiter : Création du fichier NoAdminSejNoLigne";
            public const string MoteurRecupArchive = CONST_PATRON + "Traiter : Récupération de l'archive";
            public const string MoteurRetransmission = CONST_PATRON + "Envoi E-pop : BooleenRetransmission de l'envoi précédent";
            public const string RetraitementFicRsa = CONST_PATRON + "Traiter : Retraitement fichier Rsa";
            public const string ImportFicAnoHosp = CONST_PATRON + "Traiter : Fichier AnoHosp : import d'un fichier AnoHosp";
            public const string ImportDonneesHospPmsi = CONST_PATRON + "Traiter : Import des données des fichiers Hosp-Pmsi";
            public const string ImportDonneesAnoHosp = CONST_PATRON + "Traiter : Import des données de comparaison de l'AnoHosp";
            public const string Parametres = CONST_PATRON + "Paramétrage : Gestion des paramètres";
            public const string CalculVersionLogiciel = CONST_PATRON + "Versionnalisation : Calcul de la version du logiciel";
            public const string ExportCree = CONST_PATRON + "Export : Création du fichier zip d'export";
            public const string ExportEPop = CONST_PATRON + "Export : Export du fichier zip e-POP";
            public const string RecupLamdaRecupArchive = CONST_PATRON + "Ajout Panier Epop : Récupération de l'archive";
            public const string RecupLamdaRenommeFichiers = CONST_PATRON + "Ajout Panier Epop : Renommage des fichiers";
            
            /// <summary>
            /// Titles for the two split-file creation steps, named like the matching Msg.Rapss
            /// error texts.
            /// </summary>
            public const string MoteurFichierRAPSSInterfaceDecoup = CONST_PATRON + "Traiter : Création du fichier FichierRAPSSInterfaceDecoup";
            public const string MoteurFichierRAPSSArchiveDecoup = CONST_PATRON + "Traiter : Création du fichier FichierRAPSSArchiveDecoup";

            /// <summary>
            /// Titles for fetching the file signature and for checking it.
            /// </summary>
            public class Signature
            {
                public const string SignatureDatim = "LamadaHad - Traiter : Récupération de la signature des fichiers";
                public const string VerifSignature = "LamadaHad - Vérification de la signature";
            }

            public class Rpss
            {
                public const string SelectionRpss = "LamadaHad - Sélection du fichier RPSS";
                public const string GenerationAnoPmsi = "LamadaHad - Traiter : Génération du fichier Ano-Pmsi";
                public const string AnonymiseFichiers = "LamadaHad - Traiter : Anonymisation des fichiers";
                public const string ChainageFichiers = CONST_PATRON + "Traiter : Chaînage des fichiers anonymisés";
            }

            /// <summary>
            /// Titre.Chainage.CreaFicRsa has the same member name as Msg.Chainage.CreaFicRsa; the
            /// class path decides whether a title or an error text is read.
            /// </summary>
            public class Chainage
            {
                public const string CreaFicRsa = "LamadaHad - Traiter : Anonymisation du fichier RPSS";
            }

            /// <summary>
            /// Distinct from Etapes.Titre.AnoHosp: these two are const and use the literal prefix.
            /// </summary>
            public class AnoHosp
            {
                public const string FiltrageAnoHosp = "LamadaHad - Séjours et fichiers complémentaires - Filtrage du fichier AnoHosp";
                public const string RechercheAnoHospModifies = "LamadaHad - Traiter : Recherche des Anohosp modifiés";
            }


        }



        /// <summary>
        /// Constantes messages d'information
        /// </summary>
        public class Info
        {
            /// <summary>
            /// Progress text for the server query step, ending with an ellipsis.
            /// </summary>
            public const string InterrogationEPmsi = "Interrogation du serveur e-PMSI ...";
        }


        /// <summary>
        /// Constantes des noms des répertoires
        /// </summary>
        public class PathRegistry
        {
            /// <summary>
            /// Relative folder names. Several are nested paths under another entry: sys\bd and
            /// sys\fmt sit under SystemFolder, and wks\in, wks\out and wks\sign sit under
            /// WorkspaceFolder. Renaming sys or wks therefore means editing those entries too.
            /// </summary>
            public const string WorkspaceFolder = "wks";
            public const string SystemFolder = "sys";
            /// <summary>
            /// Uses a backslash as separator, which Windows paths accept.
            /// </summary>
            public const string DatabaseFolder = @"sys\bd";
            public const string Tmp = "tmp";
            public const string FormatFolder = @"sys\fmt";
            public const string Log = @"log";
            public const string Tables = @"tables";
            public const string In = @"wks\in";
            public const string Out = @"wks\out";
            /// <summary>
            /// Ends with a separator, unlike Export and the other entries. Appending a file name by
            /// plain concatenation forms a valid path only here; Path.Combine handles both forms.
            /// </summary>
            public const string Exporter = @"exporter\";
            public const string Export = @"export";
            public const string Sign = @"wks\sign";
            public const string Magic = "magic";
            public const string VerifCRC = "verifCRC";
            public const string Sauvegarde = "sauvegarde";
            public const string Doc = "doc";

        }

        /// <summary>
        /// Constantes des extensions de fichiers
        /// </summary>
        public class Extensions
        {
            //répertoire d'entrée
            public const string FichierIn = "in.zip";
            //répertoire de sortie
            public const string FichierOut = "out.zip";
            //fichier d'entrée RPSS ini
            public const string FichierRpssIni = "rpss.ini.txt";
            //fichier d'entrée RPSS
            public const string FichierRpss = "rpss.txt";
            //fichier d'entrée AnoHosp ini
            public const string FichierAnoHospIni = "anohosp.ini.txt";
            //fichier d'entrée AnoHosp
            public const string FichierAnoHosp = "anohosp.txt";
            //fichier d'entrée HospPmsi
            public const string FichierHospPmsi = "hosppmsi.txt";
            //fichier de sortie EHPA généré
            public const string FichierEhpaGenere = "conv.ehpa.txt";
            //fichier d'entrée EHPA
            public const string FichierEhpaImport = "conv.ehpa.import.txt";
            //fichier d'entrée Med ini
            public const string FichierMedIni = "med.ini.txt";
            //fichier d'entrée Med
            public const string FichierMedFiltre = "med.txt";
            //fichier de log
            public const string FichierLog = "log.txt";
            //fichier log chainage
            public const string FichierChainageLog = "chainage.log.txt";
            //fichier d'erreur chainage
            public const string FichierChainageErr = "chainage.err.txt";
            //fichier Tra
            public const string FichierTra = "tra.txt";
            //fichier RPSS des nouveaux séjours
            public const string FichierRpssNouveaux = "rpss.new.txt";
            //fichier RPSS des séjours modifiées
            public const string FichierRpssModif = "rpss.modif.txt";
            //fichier Anohosp de l'archive
            public const string FichierAnoHospArchive = "anohosp.archive.txt";
            //fichier Hosppmsi filtré
            public const string FichierHospPmsiFiltre = "hosppmsi.filtre.txt";
            //fichier Hosppmsi filtré trié
            public const string FichierHospPmsiFiltreTrie = "hosppmsi.filtre.trie.txt";
            //fichier Hosppmsi archive
            public const string FichierHospPmsiArchive = "hosppmsi.archive.txt";
            //fichier ehpa de l'archive
            public const string FichierEHPAArchiveIn = "ehpa.archive.in.txt";
            //fichier ehpa de l'archive
            public const string FichierEHPAArchiveOut = "ehpa.archive.out.txt";
            
            //Fichier des rapss modifies
            public const string FichierRapssModif = "rapss.modif.txt";
            //Fichier d'intergace ANohosp
            public const string FichierAnoInterface = "ano.interface.txt";
            //Fichier des ano modifies
            public const string FichierAnoModif = "ano.modif.txt";
            //Fichier des rapss nouveaux
            public const string FichierRapssNouveaux = "rapss.new.txt";

            //fichier d'entrée du RAPSS zippé
            public const string FichierRapss = "rapss";
            //fichier d'entrée du ANO zippé
            public const string FichierAno = "ano";
            //fichier d'entrée du MED zippé
            public const string FichierMed = "med";
            //fichier d'entrée du fichier conv.datim.txt
            public const string FichierSignatureDatim = "rapss-ver";

            //fichier entrée rapss 
            public const string FichierRapssBefore = "rapss-before";
            //fichier entrée sta
            public const string FichierStaBefore = "sta-before";
            //fichier entrée leg
            public const string FichierLegBefore = "leg-before";
            //fichier entrée ano
            public const string FichierAnoBefore = "ano-before";
            //fichier entrée ehpa
            public const string FichierEhpaBefore = "ehpa-before";
            //fichier entrée MEdicament new
            public const string FichierMedBefore = "monp-before";
            //fichier entrée Index
            public const string FichierRapssIndexBefore = "rapssIndex-before";

            //fichier sortant rapss 
            public const string FichierRapssAfter = "rapss-after";
            //fichier sortant sta
            public const string FichierStaAfter = "sta-after";
            //fichier sortant leg
            public const string FichierLegAfter = "leg-after";
            //fichier sortant ano
            public const string FichierAnoAfter = "ano-after";
            //fichier sortant ehpa
            public const string FichierEhpaAfter = "ehpa-after";
            //fichier sortant Medicament
            public const string FichierMedAfter = "monp-after";
            //fichier sortant rapssIndex
            public const string FichierRapssIndexAfter = "rapssIndex-after";

            /// <summary>
            /// Like most entries in Extensions, this is a name fragment rather than a bare
            /// extension. Several names share the prefix rapss: rapss, rapss-ver, rapss-before,
            /// rapss-after, rapssIndex-before and rapssIndex-after. A StartsWith or Contains test
            /// for FichierRapss therefore also matches all of them. Globales.extensionsZipDGF lists
            /// four of these fragments and extensionsZipOQN lists six; rapssIndex-before is not
            /// among them.
            /// </summary>
            public const string FichierLamdaModif = "Lamda-Modif";

            //Fichier des RPSS à exporter
            public const string FichierExportRapss = "avap-rapss.zip";
        }
        //fichiers globaux 
        public class Globales
        {
            //fichier ini de configuration, utilisé pour les espaces de travail 
            public static string fichierIni = "LamdaHad.ini";
            // extension du fichier manifeste
            public static string extensionManifeste = ".txt";

            // extensions de fichier pour les fichiers d'entrée avec le zip DGF
            public static string[] extensionsZipDGF = {
                Extensions.FichierSignatureDatim, 
                Extensions.FichierRapss, 
                Extensions.FichierMed, 
                Extensions.FichierAno};

            // extensions de fichier pour les fichiers d'entrée avec le zip OQN
            public static string[] extensionsZipOQN = {
                Extensions.FichierRapssBefore,
                Extensions.FichierStaBefore,
                Extensions.FichierLegBefore,
                Extensions.FichierAnoBefore,
                Extensions.FichierEhpaBefore,
                Extensions.FichierMedBefore};

            // Formats acceptés 
            public static string[] formatsAcceptes = { "ESMS", "ANOHOSP", "RPS", "244400781", "HOSPPMSI", "EHPA"};
            // Nom des mois
            public static string[] mois = { "17", "18", "19", "20", "21", "22", "23", "24", "25", "26", "27", "28" };

            // Nom de la base de données utilisé pendant le traitement en mode debug
            public static string nomBaseDonnees = @"C:\Work\lamdahad.mdb";
            // le chemin du répertoire de recherche de l'archive créée par e-POP
            public static string repertoireEpopParDefaut = @"C:\Program Files\e-POP";
            // nom du fichier executable d'épop permettant l'ajout d'archive dans le panier
            public static string fichierEpopExecutable = "addbasket.exe";
            // Periode de test
            public static string periodeTest = "M072012";
            // Base traité en mode Access, traitement métiers rangés dans SQLiteDataManager
            public static int baseAccess = 1;
            // TypeEHPA (Valeur du dernier 0 : 3-DGF, 4-ASIP)
            public static string typeFicEHPA = "0000000004";
            // Valeur représentant l'année en cours
            public static string anneeEnCours = "2011";
            // versioon logiciel calculée lors de l'étape 1
            public static string versionEtape1 = "0";
            // version logicielle traitée par l'étape 2
            public static string versionEtape2 = "0";
        }

        /// <summary>
        /// Offsets and lengths for RPSS record fields, paired by name. The FINESS field starts at 3
        /// with length 9 and ends just before 12, where the geographic FINESS starts. The entry
        /// date at 85 with length 8 ends before 93. The stay sequence at 105 with length 4 ends
        /// before 109. The stay number and numEntreePos share offset 41.
        /// </summary>
        public class FormatRPSS
        {
            //position du numéro FINESS 
            public const int numeroFinessPos = 3;
            //position du numéro FINESS de géographie
            public const int numeroFinessGeoPos = 12;
            //position du numéro de séjour
            public const int numeroSejourPos = 41;
            //position de la date d'entrée
            public const int dateEntreePos = 85;
            //position de la date de sortie
            public const int dateSortiePos = 95;
            //position du numéro de séquence sur le séjour
            public const int numSeqSejCompletPos = 105;
            //position du numéro de sous séquence
            public const int numSsSeqPos = 158;
            //position du numéro d'entrée
            public const int numEntreePos = 41;
            //position du numéro de facture
            public const int numFacturePos = 50;

            //longueur du numéro FINESS 
            public const int numeroFinessLng = 9;
            //longueur du numéro d'établissement
            public const int numeroFinessGeoLng = 9;
            //longueur du numéro de séjour
            public const int numeroSejourLng = 20;
            //longueur de la date d'entrée
            public const int dateEntreeLng = 8;
            //longueur du numéro de séquence sur le séjour
            public const int numSeqSejCompletLng = 4;
            //longueur du numéro de sous séquence
            public const int numSsSeqLng = 4;
        }

        /// <summary>
        /// Offsets for other record kinds. For Tra, Med and Sta, adding each width from Tailles to
        /// an offset gives the next offset, so their fields lie end to end.
        /// </summary>
        public class Positions
        {
            public const int numeroRPSS = 27;
            /// <summary>
            /// The RPSS offset is 34 and the AnoHosp offset is 37. The field is 20 wide in both
            /// (Tailles.noAdminSej and noAdminSejAnoHosp).
            /// </summary>
            public const int noAdminSejRpss = 34;
            public const int noAdminSejAnoHosp = 37;
            /// <summary>
            /// Equals noAdminSejAnoHosp plus its width, 37 + 20 = 57, so the tariff follows the
            /// stay number directly. With Tailles.tarifAnoHosp at 29, it ends before 86.
            /// </summary>
            public const int debutTarifAnoHosp = 57;

            public class Rapss
            {
                public const int numSeqSej = 21;
                public const int numSeq = 62;
                public const int numSousSeq = 112;
            }

            /// <summary>
            /// The gaps between these offsets are 6, 5 and 5, so they do not follow the Tailles
            /// widths used for Tra and Sta.
            /// </summary>
            public class LegPositions
            {
                public const int numSeqSej = 18;
                public const int numSeq = 24;
                public const int numSousSeq = 29;
                public const int nbErreurs = 34;
            }

            /// <summary>
            /// Worked chain with Tailles: 0 plus NumSej 20 gives 20, plus NumSeqSej 5 gives 25,
            /// plus NumSeq 4 gives 29. Changing one of those widths means shifting every later
            /// offset here.
            /// </summary>
            public class TraPositions
            {
                public const int NumSej = 0;
                public const int NumSeqSej = 20;
                public const int NumSeq = 25;
                public const int NumSousSeq = 29;
            }

            public class Ano
            {
                /// <summary>
                /// With Tailles.noSeqSejPmsiAno at 5, the field covers 59 to 63 and ends before 64.
                /// </summary>
                public const int noSeqSejPmsiAno = 59;
            }

            /// <summary>
            /// With the Tailles widths: 17 + 5 = 22, 22 + 4 = 26, 26 + 4 = 30. NbSejImpl therefore
            /// starts right after the sub-sequence number.
            /// </summary>
            public class MedPositions
            {
                public const int NumSeqSej = 17;
                public const int NumSeq = 22;
                public const int NumSousSeq = 26;
                public const int NbSejImpl = 30;
            }

            /// <summary>
            /// Worked chain from 0 using Tailles: FINESS 9 gives 9, stay sequence 5 gives 14,
            /// sequence 4 gives 18, sub-sequence 4 gives 22, SignFG 5 gives 27, SignRSS 20 gives
            /// 47, and SignControle 8 gives 55. Together these fields cover the first 55 characters
            /// of a line.
            /// </summary>
            public class StaPositions
            {
                public const int numFiness = 0;
                public const int numSeqSej = 9;
                public const int numSeq = 14;
                public const int numSousSeq = 18;
                public const int SignFG = 22;
                public const int SignRSS = 27;
                public const int SignControle = 47;
            }
        };

        /// <summary>
        /// Field widths and line lengths in characters. The 20-character administrative stay number
        /// also appears in Longueurs. Each is a separate constant, so changing one leaves the other
        /// as it was.
        /// </summary>
        public class Tailles
        {
            public const int noAdminSej = 20;
            public const int noAdminSejAnoHosp = 20;
            /// <summary>
            /// This AnoHosp line length is one more than Longueurs.ligneAnoHospFMT5; the two are
            /// set independently.
            /// </summary>
            public const int lgLigneAnoHosp = 163;
            public const int noSeqSejPmsiAno = 5;
            public const int lgLigneAno = 198;
            public const int tarifAnoHosp = 29;
            public const int Diag = 6;
            public const int Za = 17;
            public const int NumSej = 20;
            public const int NumSeqSej = 5;
            public const int NumSeq = 4;
            public const int NumSousSeq = 4;
            public const int NumFiness = 9;
            public const int SignFG = 5;
            public const int SignRSS = 20;
            public const int SignControle = 8;
        }

        /// <summary>
        /// Static fields, not const, so code can reassign them at run time for the whole process.
        /// </summary>
        public class Nombres
        {
            /// <summary>
            /// A fraction rather than a percentage: 0.1 stands for ten percent, so 0.1 of 250
            /// records is 25.
            /// </summary>
            public static double pourcentModifies = 0.1;
            /// <summary>
            /// The float literal 25F is converted to the double 25.0. Whole numbers this small are
            /// exact in both types, so nothing is lost.
            /// </summary>
            public static double nbRpssMax = 25F;
        }

        /// <summary>
        /// Keys for the application's configuration entries; cheminFicConfig maps to the text
        /// pathFicConf.
        /// </summary>
        public class Configuration
        {
            public const string version = "version";
            public const string nomAppli = "nomAppli";
            public const string mailSupport = "mailSupport";
            public const string telechargement = "telechargement";
            public const string siteWebQuatevia = "siteWebQuatevia";
            public const string cheminFicConfig = "pathFicConf";
        }

        /// <summary>
        /// Values describing an export archive. typArchiveRapss equals
        /// Extensions.FichierExportRapss without its .zip suffix.
        /// </summary>
        public class ExportEpop
        {
            public const string statutDGF = "dgf";
            public const string applicationCible = "mat2a";
            public const string champPMSI = "had";
            public const string typArchiveRapss = "avap-rapss";
        }

        // Longueurs des fichiers traités par Lamda
        public class Longueurs
        {
            /// <summary>
            /// Line lengths for two AnoHosp formats, told apart by the digit in the member name.
            /// The values differ, so a line's length alone shows which format it has.
            /// </summary>
            public const int ligneAnoHospFMT4 = 135;
            public const int ligneAnoHospFMT5 = 162;
            public const int noAdminSejAnoHosp = 20;
            public const int noSejour = 20;

            /// <summary>
            /// Expected length of a HospPmsi line; those lines are split on
            /// Separators.pointVirgule.
            /// </summary>
            public const int ligneHospPmsi = 40;
        }

        // type de séparateur utilisé dans le fichier HOSPPMSI
        public class Separators
        {
            /// <summary>
            /// Held as a string, so splitting needs the String.Split overload that takes strings,
            /// or pointVirgule[0] for the char overload.
            /// </summary>
            public const string pointVirgule = ";";
        }

        // Type de comparaison lors de l'extraction pour les fichiers complémentaires
        public class TypeComparaison
        {
            /// <summary>
            /// Chooses which key is compared when extracting from complementary files. Both keys
            /// are 20 characters wide, per Longueurs.noAdminSejAnoHosp and noSejour.
            /// </summary>
            public const string noAdminSej = "noAdminSej";
            public const string noSejour = "noSejour";
        }

        /// <summary>
        /// fichier de signature
        /// </summary>
        public class FichierSignature
        {
            /// <summary>
            /// Fixed identifier in the 36-character GUID text layout. As a const it is compiled
            /// into every caller.
            /// </summary>
            public const string uuid = "83ab9666-0c3c-4427-9fe8-0171c2f54096";
            /// <summary>
            /// Names of the manifest file, the signature file and the signature zip. None contains
            /// a folder part, so callers place them.
            /// </summary>
            public const string ficMnf = "data.mnf";
            public const string ficSgn = "archive.sig";
            public const string zipSgn = "SignLamdaHad.zip";
        }

        /// <summary>
        /// Identifiants des étapes du traitement
        /// </summary>
        public enum EtpTrait
        {
            /// <summary>
            /// No explicit values, so Init is 0 and each later member is one more, up to
            /// FinalSauvExp at 9. Inserting or reordering members renumbers everything after the
            /// change for code that stores or compares these as integers. The four AnoHosp members
            /// follow the same order as the step titles in Etapes.Titre.AnoHosp.
            /// </summary>
            Init, RpssRecNveaux, RpssAnonym, RpssRecDiff, RpssRensModif, AnoHospFiltreStc, AnoHospGenComp, AnoHospRecupModif, AnoHospGenFic, FinalSauvExp
        }
    }
}
