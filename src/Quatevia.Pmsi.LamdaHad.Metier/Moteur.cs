using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Quatevia.Pmsi.Commun.Ini;
using Quatevia.Pmsi.LamdaHad.Donnees;
using Quatevia.Pmsi.LamdaHad.Metier.Utilite;
using Quatevia.Pmsi.Utils;

using ExportLauncher;
using Installer;
using InterfaceMigration;
using LookupStrings;
using MedicamentChecks;
using MedicineImport;
using RpssReport;


namespace Quatevia.Pmsi.LamdaHad.Metier
{
    /// <summary>
    /// Classe en charge des traitements applicatifs.
    /// </summary>
    public class Moteur
    {
        #region Propriétés

        /// <summary>
        /// La chaine de Connexion pour la base de données.
        /// </summary>
        static string _chaineConnexionBaseAccess;
        /// <summary>
        /// La chaine de Connexion pour la base de données.
        /// La propriété est en lecture et écriture.
        /// </summary>
        public static string ChaineConnexionBaseAccess
        {
            // Nothing in this class assigns it, so it stays null until it is set from outside.
            get { return _chaineConnexionBaseAccess; }
            set { _chaineConnexionBaseAccess = value; }
        }

        /// <summary>
        /// Le nom complet du fichier de configuration du moteur.
        /// Le fichier de configuration est de type Ini.
        /// </summary>
        static string _fichierConfigLamdaHad;
        /// <summary>
        /// Le nom complet du fichier de configuration du moteur.
        /// La propriété est en lecture et écriture.
        /// </summary>
        public static string FichierConfigLamdaHad
        {
            // Set by InitialiseRepTravailSvg to Lamdaconfig.ini in the work folder.
            // InitialiserMoteur, LireParametrage, RechercheFinessFichierRPSS and
            // GestionSignaturePaprica all open it, so InitialiseRepTravailSvg has to run first.
            get { return _fichierConfigLamdaHad; }
            set { _fichierConfigLamdaHad = value; }
        }
                
        /// <summary>
        /// Le nom de la racine du fichier source du fichier Rpss des Vsps.
        /// C'est la racine du fichier d'entrée.Il est utilisé pour
        /// les fichiers correspondant au fichier d'entrée.
        /// </summary>
        static string chaineRacineNomfichier = string.Empty;
        /// <summary>
        /// Le nom de la racine du fichier source du fichier Rpss des Vsps.
        /// C'est la racine du fichier d'entrée.Il est utilisé pour
        /// les fichiers correspondant au fichier d'entrée.
        /// La propriété est en lecture et écriture.
        /// </summary>
        public static string ChaineRacineNomfichier
        {
            // Set by InitialiserMoteur to the FINESS followed by N001T002; FINESS 123456789 gives
            // 123456789N001T002. It names the update and archive files built in InitFichiers.
            get { return chaineRacineNomfichier; }
            set { chaineRacineNomfichier = value; }
        }

        /// <summary>
        /// Le nom de la racine du traitement. Il est sert à nommer
        /// tous les fichiers créés pendant la progression du traitement.
        /// </summary>
        static string _chaineRacineNomTraitement;
        /// <summary>
        /// Le nom de la racine du traitement. Il est sert à nommer
        /// tous les fichiers créés pendant la progression du traitement.
        /// La propriété est en lecture et écriture.
        /// </summary>
        public static string ChaineRacineNomTraitement
        {
            // The root name plus year and period, with no separator: FINESS 123456789, year Y and
            // period 03 give 123456789N001T002Y03. It is built both in InitialiserMoteur and in
            // InitialiseRacineNomTraitement, so the two formulas have to stay identical.
            get { return _chaineRacineNomTraitement; }
            set { _chaineRacineNomTraitement = value; }
        }

        /// <summary>
        /// Le nom de la racine du traitement pour les archives envoyees
        /// par les etablissements.
        /// </summary>
        static string _chaineRacineNomTraitementEnvoi;
        /// <summary>
        /// Le nom de la racine du traitement pour les archives envoyees.
        /// La propriété est en lecture et écriture.
        /// </summary>
        public static string ChaineRacineNomTraitementEnvoi
        {
            get { return _chaineRacineNomTraitementEnvoi; }
            set { _chaineRacineNomTraitementEnvoi = value; }
        }

        /// <summary>
        /// La signature d'archive DATIM.
        /// La propriété est en lecture et écriture.
        /// </summary>
        static string _chaineSignatureDatim;
        /// <summary>
        /// La signature d'archive DATIM.
        /// La propriété est en lecture et écriture.
        /// </summary>
        public static string ChaineSignatureDatim
        {
            get { return _chaineSignatureDatim; }
            set { _chaineSignatureDatim = value; }
        }

		/// <summary>
        /// Le chemin du fichier de Paprica.
        /// La propriété est en lecture et écriture.
        /// </summary>
		static string _cheminPaprica;
		/// <summary>
		/// Le chemin du fichier de Paprica.
		/// La propriété est en lecture et écriture.
		/// </summary>
		public static string CheminPaprica
		{
			get { return _cheminPaprica; }
			set { _cheminPaprica = value; }
		}

		/// <summary>
        /// Le chemin du répertoire de sauvegarde de Paprica.
        /// La propriété est en lecture et écriture.
        /// </summary>
		static string _cheminSauvegarde;
		/// <summary>
		/// Le chemin du répertoire de sauvegarde de Paprica.
		/// La propriété est en lecture et écriture.
		/// </summary>
		public static string CheminSauvegarde
		{
			get { return _cheminSauvegarde; }
			set { _cheminSauvegarde = value; }
		}

        /// <summary>
        /// La chaîne du message de sauvegarde de Paprica.
        /// La propriété est en lecture et écriture.
        /// </summary>
        static string _chaineMsgSauvegarde;
        /// <summary>
        /// La chaîne du message de sauvegarde de Paprica.
        /// La propriété est en lecture et écriture.
        /// </summary>
        public static string ChaineMsgSauvegarde
        {
            get { return _chaineMsgSauvegarde; }
            set { _chaineMsgSauvegarde = value; }
        }

		/// <summary>
        /// La chaîne du fichier de sauvegarde de Paprica.
        /// La propriété est en lecture et écriture.
        /// </summary>
		static string _chaineFicsSauvegarde;
		/// <summary>
		/// La chaîne du fichier de sauvegarde de Paprica.
		/// La propriété est en lecture et écriture.
		/// </summary>
		public static string ChaineFicsSauvegarde
		{
			get { return _chaineFicsSauvegarde; }
			set { _chaineFicsSauvegarde = value; }
		}

        /// <summary>
        /// La liste des fichiers sauvegardés de Paprica.
        /// La propriété est en lecture et écriture.
        /// </summary>
        static List<string> _lesFicsSauvegarde;
        /// <summary>
        /// La liste des fichiers sauvegardes de Paprica.
        /// La propriété est en lecture et écriture.
        /// </summary>
        public static List<string> LesFicsSauvegarde
        {
            // Null until a caller assigns a list; nothing here creates one.
            get { return Moteur._lesFicsSauvegarde; }
            set { Moteur._lesFicsSauvegarde = value; }
        }

        /// <summary>
        /// Le nom du fichier de signature d'archive Datim.
        /// La propriété est en lecture et écriture.
        /// </summary>
        static string _fichierSignatureDatim;
        /// <summary>
        /// Le nom du fichier de signature d'archive Datim.
        /// La propriété est en lecture et écriture.
        /// </summary>
        public static string FichierSignatureDatim
        {
            get { return _fichierSignatureDatim; }
            set { _fichierSignatureDatim = value; }
        }

		/// <summary>
        /// La signature d'archive POP d'EPMSI recherchée.
        /// La propriété est en lecture et écriture.
        /// </summary>
		static string _chaineSignatureArchiveEpmsiRecherche;
        /// <summary>
		/// La signature d'archive POP d'EPMSI recherchée.
        /// La propriété est en lecture et écriture.
        /// </summary>
		public static string ChaineSignatureArchiveEpmsiRecherche
        {
			get { return _chaineSignatureArchiveEpmsiRecherche; }
			set { _chaineSignatureArchiveEpmsiRecherche = value; }
        }

		/// <summary>
		/// Le nom du fichier de signature d'archive POP d'EPMSI recherché.
		/// La propriété est en lecture et écriture.
		/// </summary>
		static string _fichierSignatureArchiveEpmsiRecherche;
		/// <summary>
		/// Le nom du fichier de signature d'archive POP d'EPMSI recherché.
		/// La propriété est en lecture et écriture.
		/// </summary>
		public static string FichierSignatureArchiveEpmsiRecherche
		{
			get { return _fichierSignatureArchiveEpmsiRecherche; }
			set { _fichierSignatureArchiveEpmsiRecherche = value; }
		}

        /// <summary>
        /// La signature d'archive POP d'EPMSI.
        /// La propriété est en lecture et écriture.
        /// </summary>
        static string _chaineSignatureArchiveEpmsi;
        /// <summary>
        /// La signature d'archive POP d'EPMSI.
        /// La propriété est en lecture et écriture.
        /// </summary>
        public static string ChaineSignatureArchiveEpmsi
        {
            // Written either by GestionSignature.RecupererSignature or from the signature file in
            // GestionSignaturePaprica. It is then copied into
            // ChaineSignatureArchiveEpmsiRecherche.
            get { return _chaineSignatureArchiveEpmsi; }
            set { _chaineSignatureArchiveEpmsi = value; }
        }

		/// <summary>
        /// La signature d'application.
        /// La propriété est en lecture et écriture.
        /// </summary>
		static string _chaineSignatureApplication;
		/// <summary>
		/// La signature d'application.
		/// La propriété est en lecture et écriture.
		/// </summary>
		public static string ChaineSignatureApplication
		{
			get { return _chaineSignatureApplication; }
			set { _chaineSignatureApplication = value; }
		}
		
		/// <summary>
        /// La signature d'archive SAE pour Lamda.
        /// La propriété est en lecture et écriture.
        /// </summary>
		static string _chaineSignatureArchiveLamda;
		/// <summary>
		/// La signature d'archive SAE pour Lamda.
		/// La propriété est en lecture et écriture.
		/// </summary>
		public static string ChaineSignatureArchiveLamda
		{
			get { return _chaineSignatureArchiveLamda; }
			set { _chaineSignatureArchiveLamda = value; }
		}

        /// <summary>
		/// Le numéro FINESS de l'établissement.
        /// La propriété est en lecture et écriture.
        /// </summary>
		static string _chaineNoFiness;
        /// <summary>
		/// Le numéro FINESS de l'établissement.
        /// La propriété est en lecture et écriture.
        /// </summary>
		public static string ChaineNoFiness
        {
			// Set by the constructor and by RechercheFinessFichierRPSS. It has to be set before
			// InitialiserMoteur, because every root file name starts with it. An empty value stops
			// both RecupererFichierSignature and VerifierSaisie.
			get { return _chaineNoFiness; }
			set { _chaineNoFiness = value; }
		}

		/// <summary>
		/// Le nom du fichier de signature d'archive EPMSI.
		/// La propriété est en lecture et écriture.
		/// </summary>
		static string _fichierSignatureArchiveEpmsi;
		/// <summary>
		/// Le nom du fichier de signature d'archive EPMSI.
		/// La propriété est en lecture et écriture.
		/// </summary>
		public static string FichierSignatureArchiveEpmsi
		{
			// Read from the DossierFichiers/ArchiveEpmsi key. When it is empty,
			// GestionSignaturePaprica asks e-PMSI for the signature instead of reading this file.
			get { return _fichierSignatureArchiveEpmsi; }
			set { _fichierSignatureArchiveEpmsi = value; }
		}

		/// <summary>
		/// Le répertoire des fichiers sauvegardés de Paprica.
		/// La propriété est en lecture et écriture.
		/// </summary>
		static string _dossSauvPaprica;
		/// <summary>
		/// Le répertoire des fichiers sauvegardés de Paprica.
		/// La propriété est en lecture et écriture.
		/// </summary>
		public static string DossSauvPaprica
		{
			// Read from the AppParams/DossierSauvegardePaprica key. VerifierSaisie falls back to a
			// fixed folder when it is empty.
			get { return _dossSauvPaprica; }
			set { _dossSauvPaprica = value; }
		}

		/// <summary>
		/// Le répertoire des fichiers sauvegardés de Lamda Had.
		/// La propriété est en lecture et écriture.
		/// </summary>
		static string _dossSauvLamdaHad;
		/// <summary>
		/// Le répertoire des fichiers sauvegardés de Lamda Had.
		/// La propriété est en lecture et écriture.
		/// </summary>
		public static string DossSauvLamdaHad
		{
			get { return _dossSauvLamdaHad; }
			set { _dossSauvLamdaHad = value; }
		}

		/// <summary>
		/// Le répertoire de sauvegarde retenu.
		/// La propriété est en lecture et écriture.
		/// </summary>
		static string _dossierSauvegardeRecherche;
		/// <summary>
		/// Le répertoire de sauvegarde retenu.
		/// La propriété est en lecture et écriture.
		/// </summary>
		public static string DossierSauvegardeRecherche
		{
			// Set by GestionSignaturePaprica only when the configured folder exists. Otherwise it
			// keeps its previous value, which is null on a first run.
			get { return _dossierSauvegardeRecherche; }
			set { _dossierSauvegardeRecherche = value; }
		}

        /// <summary>
        /// Le nom du fichier de sauvegarde recherché.
        /// La propriété est en lecture et écriture.
        /// </summary>
        static string _chaineNomFichierSauvegardeRecherche;
        /// <summary>
        /// Le nom du fichier de sauvegarde recherché.
        /// La propriété est en lecture et écriture.
        /// </summary>
        public static string ChaineNomFichierSauvegardeRecherche
        {
            get { return _chaineNomFichierSauvegardeRecherche; }
            set { _chaineNomFichierSauvegardeRecherche = value; }
        }

        /// <summary>
        /// Le nom du fichier de signature EPMSI recherché.
        /// La propriété est en lecture et écriture.
        /// </summary>
        static string _fichierSignatureEpmsRecherche;
        /// <summary>
        /// Le nom du fichier de signature EPMSI recherché.
        /// La propriété est en lecture et écriture.
        /// </summary>
        public static string FichierSignatureEpmsRecherche
        {
            get { return _fichierSignatureEpmsRecherche; }
            set { _fichierSignatureEpmsRecherche = value; }
        }

        /// <summary>
        /// Le nom du fichier de sortie du fichier Lamda Modifié.
        /// </summary>
        static string _fichierLamdaModif = string.Empty;
        /// <summary>
        /// Le nom du fichier de sortie du fichier Lamda Modifié.
        /// La propriété est en lecture et écriture.
        /// Par défaut la valeur est string.Empty.
        /// </summary>
        public static string FichierLamdaModif
        {
            get { return _fichierLamdaModif; }
            set { _fichierLamdaModif = value; }
        }

        /// <summary>
        /// Le nom du fichier de sortie du fichier Lamda Modifié Log.
        /// </summary>
        static string _fichierLamdaLog = string.Empty;
        /// <summary>
        /// Le nom du fichier de sortie du fichier Lamda Modifié Log.
        /// La propriété est en lecture et écriture.
        /// Par défaut la valeur est string.Empty.
        /// </summary>
        public static string FichierLamdaModifLog
        {
            get { return _fichierLamdaLog; }
            set { _fichierLamdaLog = value; }
        }

		/// <summary>
		/// Le nom du fichier Guide Utilisation.
		/// </summary>
		static string _ficGuideUtilisation = string.Empty;
		/// <summary>
		/// Le nom du fichier Guide Utilisation.
		/// La propriété est en lecture et écriture.
		/// Par défaut la valeur est string.Empty.
		/// </summary>
		public static string FicGuideUtilisation
		{
			get { return _ficGuideUtilisation; }
			set { _ficGuideUtilisation = value; }
		}

		/// <summary>
        /// Le booleen traitement Paprica
        /// </summary>
		static bool _booleenTraitementPaprica = false;
        /// <summary>
        /// Le booleen traitement Paprica
        /// </summary>
		public static bool BooleenTraitementPaprica
        {
			get { return _booleenTraitementPaprica; }
			set { _booleenTraitementPaprica = value; }
        }

		/// <summary>
        /// Le booleen Comparer les différences
        /// </summary>
		static bool _booleenRechercherDifferencesPaprica = false;
        /// <summary>
        /// Le booleen Comparer les différences
        /// </summary>
		public static bool BooleenRechercherDifferencesPaprica
        {
			get { return _booleenRechercherDifferencesPaprica; }
			set { _booleenRechercherDifferencesPaprica = value; }
        }

        /// <summary>
        /// Le booleen traitement réussi
        /// </summary>
        static bool _booleenTraitementReussi = false;
        /// <summary>
        /// Le booleen traitement réussi
        /// </summary>
        public static bool BooleenTraitementReussi
        {
            // Reset to false by InitialiserMoteur, and forced to false by ReExportEtRapport when
            // the 5% threshold is exceeded.
            get { return _booleenTraitementReussi; }
            set { _booleenTraitementReussi = value; }
        }

        /// <summary>
        /// Le booleen Arreter traitement
        /// </summary>
        static bool _arreterTraitement = false;
        /// <summary>
        /// Le booleen Arreter traitement
        /// </summary>
        public static bool ArreterTraitement
        {
            get { return _arreterTraitement; }
            set { _arreterTraitement = value; }
        }

        /// <summary>
        /// Booléen permet d'indiquer si le seuil des 5% de RPSS modifiés a été
        /// passé
        /// </summary>
        static bool _booleenNbRPSSModifSup5Pourcent = false;
        /// <summary>
        /// Booléen permet d'indiquer si le seuil des 5% de RPSS modifiés a été
        /// passé
        /// </summary>
        public static bool BooleenNbRPSSModifSup5Pourcent
        {
            // Checked at the very end of ReExportEtRapport, after the report, backup and export. A
            // true value there makes the run fail.
            get { return _booleenNbRPSSModifSup5Pourcent; }
            set { _booleenNbRPSSModifSup5Pourcent = value; }
        }

        /// <summary>
        /// Détermine si on a trouvé une différence dans le fichier Medicaments.
        /// </summary>
        static bool _BooleenPresenceFichierMedicament = false;
        /// <summary>
        /// Détermine si on a trouvé une différence dans le fichier Medicaments.
        /// </summary>
        public static bool BooleenPresenceFichierMedicament
        {
            get { return _BooleenPresenceFichierMedicament; }
            set { _BooleenPresenceFichierMedicament = value; }
        }

		/// <summary>
		/// Détermine l'existence de la table comparaison des fichiers Médicaments.
		/// </summary>
		static bool _booleenTableMedComparaisonExiste = false;
		/// <summary>
		/// Détermine l'existence de la table comparaison des fichiers Médicaments.
		/// </summary>
		public static bool BooleenTableMedComparaisonExiste
		{
			get { return _booleenTableMedComparaisonExiste; }
			// Reset to false by InitialiserMoteur at each start.
			set { _booleenTableMedComparaisonExiste = value; }
		}

		/// <summary>
		/// Le gestionnaire de formulaire en cours.
		/// </summary>
		public static Form _fenetreEnCours = null;
		/// <summary>
		/// Le gestionnaire de formulaire en cours.
		/// La propriété est en lecture et écriture.
		/// L'initialitation est vide.
		/// </summary>
		public static Form FenetreEnCours
		{
			get { return _fenetreEnCours; }
			set { _fenetreEnCours = value; }
		}

		/// <summary>
		/// Le nom du fichier anonyme hospi interface.
		/// </summary>
		static string _fichierAnoHospInterface;
		/// <summary>
		/// Le nom du fichier de sortie hospi interface.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierAnoHospInterface
		{
			get { return _fichierAnoHospInterface; }
			set { _fichierAnoHospInterface = value; }
		}

		/// <summary>
		/// Le nom du fichier anonyme interface.
		/// </summary>
		static string _fichierAnoInterface;
		/// <summary>
		/// Le nom du fichier de sortie anonyme interface.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierAnoInterface
		{
			get { return _fichierAnoInterface; }
			// InitFichiers assigns this twice; the value left afterwards is the one under
			// SauvOutMiseAjour.
			set { _fichierAnoInterface = value; }
		}

		/// <summary>
		/// Le nom du fichier anonyme hospi archive.
		/// </summary>
		static string _fichierAnoHospArchive;
		/// <summary>
		/// Le nom du fichier anonyme hospi archive.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierAnoHospArchive
		{
			get { return _fichierAnoHospArchive; }
			set { _fichierAnoHospArchive = value; }
		}

		/// <summary>
		/// Le nom du fichier du l'HOSPPMSI d'entrée.
		/// </summary>
		static string _fichierHospPmsi;
		/// <summary>
		/// Le nom du fichier du l'HOSPPMSI d'entrée.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierHospPmsi
		{
			get { return _fichierHospPmsi; }
			set { _fichierHospPmsi = value; }
		}

		/// <summary>
		/// Le nom du fichier HOSPPMSI filtré.
		/// </summary>
		static string _fichierHospPmsiFiltre;
		/// <summary>
		/// Le nom du fichier HOSPPMSI filtré.
		/// <br></br>La propriété est en lecture et écriture.
		/// </summary>
		public static string FichierHospPmsiFiltre
		{
			get { return _fichierHospPmsiFiltre; }
			set { _fichierHospPmsiFiltre = value; }
		}

		/// <summary>
		/// Le nom du fichier HOSPPMSI filtré trié.
		/// </summary>
		static string _fichierHospPmsiFiltreTrie;
		/// <summary>
		/// Le nom du fichier HOSPPMSI filtré trié.
		/// <br></br>La propriété est en lecture et écriture.
		/// </summary>
		public static string FichierHospPmsiFiltreTrie
		{
			get { return _fichierHospPmsiFiltreTrie; }
			// InitFichiers assigns this twice; the value left afterwards is the one under
			// SauvInMiseAjour.
			set { _fichierHospPmsiFiltreTrie = value; }
		}

		/// <summary>
		/// Le nom du fichier Leg.
		/// </summary>
		static string _fichierLeg;
		/// <summary>
		/// Le nom du fichier Leg.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierLeg
		{
			get { return _fichierLeg; }
			set { _fichierLeg = value; }
		}

		/// <summary>
        /// Le nom du chemin sauvegarde du fichier Rpss de sortie du Filtré.
		/// </summary>
		static string _fichierRpssFiltre;
		/// <summary>
		/// Le nom chemin sauvegarde du fichier Rpss de sortie du Filtré.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierRpssFiltre
		{
			get { return _fichierRpssFiltre; }
			set { _fichierRpssFiltre = value; }
		}

        /// <summary>
        /// Le nom du chemin sauvegarde du fichier Rpss de sortie du Filtré trié.
        /// </summary>
        static string _fichierRpssTrie;
        /// <summary>
        /// Le nom du chemin sauvegarde du fichier Rpss  Filtré trié.
        /// <br></br>La propriété est en lecture et écriture.
        /// <br></br>L'initialitation est vide.
        /// </summary>
        public static string FichierRpssTrie
        {
            get { return _fichierRpssTrie; }
            set { _fichierRpssTrie = value; }
        }

		/// <summary>
        /// Le nom chemin sauvegarde du fichier Rpss de sortie du Filtré trié.
		/// </summary>
		static string _fichierRpssFiltreTrie;
		/// <summary>
        /// Le nom chemin sauvegarde du fichier Rpss de sortie du Filtré trié.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierRpssFiltreTrie
		{
			get { return _fichierRpssFiltreTrie; }
			set { _fichierRpssFiltreTrie = value; }
		}

		/// <summary>
        /// Le nom chemin de l'archive du Rpss Filtré trié.
		/// </summary>
		static string _fichierRpssArchiveFiltreTrie;
		/// <summary>
        /// Le nom chemin de l'archive du Rpss Filtré trié.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierRpssArchiveFiltreTrie
		{
			get { return _fichierRpssArchiveFiltreTrie; }
			set { _fichierRpssArchiveFiltreTrie = value; }
		}

		/// <summary>
        /// Le nom du fichier de sortie du fichier Rpss d'interface.
		/// </summary>
		public static string _fichierRpssInterface;
		/// <summary>
        /// Le nom du fichier de sortie du fichier Rpss d'interface.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierRpssInterface
		{
			get { return _fichierRpssInterface; }
			set { _fichierRpssInterface = value; }
		}

        /// <summary>
        /// Le nom du répertoire de decoupage du fichier Rpss d'interface.
        /// </summary>
        static string _fichierRpssInterfaceDecoup;
        /// <summary>
        /// Le nom du chemin de découpage du fichier Rpss d'interface.
        /// <br></br>La propriété est en lecture et écriture.
        /// <br></br>L'initialitation est vide.
        /// </summary>
        public static string FichierRpssInterfaceDecoup
        {
            get { return _fichierRpssInterfaceDecoup; }
            set { _fichierRpssInterfaceDecoup = value; }
        }

        /// <summary>
        /// Le nom du chemin de découpage du fichier Rpss archive.
        /// </summary>
        static string _fichierRpssArchiveDecoup;
        /// <summary>
        /// Le nom du chemin de découpage du fichier Rpss archive.
        /// <br></br>La propriété est en lecture et écriture.
        /// <br></br>L'initialitation est vide.
        /// </summary>
        public static string FichierRpssArchiveDecoup
        {
            get { return _fichierRpssArchiveDecoup; }
            set { _fichierRpssArchiveDecoup = value; }
        }

        /// <summary>
        /// Le nom du chemin de stockage du fichier No Rpss Ligne pour l'archive.
        /// </summary>
        static string _fichierNoRpssNoLigneArchive;
        /// <summary>
        /// Le nom du chemin de stockage du fichier No Rpss Ligne pour l'archive.
        /// <br></br>La propriété est en lecture et écriture.
        /// <br></br>L'initialitation est vide.
        /// </summary>
        public static string FichierNoRpssNoLigneArchive
        {
            get { return _fichierNoRpssNoLigneArchive; }
            set { _fichierNoRpssNoLigneArchive = value; }
        }

		/// <summary>
		/// Le nom du fichier des Rpss nouveaux.
		/// </summary>
		static string _fichierRpssNouveaux;
		/// <summary>
		/// Le nom du fichier des Rpss nouveaux.
		/// <br></br>La propriété est en lecture et écriture.
		/// </summary>
		public static string FichierRpssNouveaux
		{
			get { return _fichierRpssNouveaux; }
			set { _fichierRpssNouveaux = value; }
		}

		/// <summary>
		/// Le nom du fichier des Rpss modifiés.
		/// </summary>
		static string _fichierRpssModifies;
		/// <summary>
		/// Le nom du fichier des Rpss modifiés.
		/// <br></br>La propriété est en lecture et écriture.
		/// </summary>
		public static string FichierRpssModifies
		{
			get { return _fichierRpssModifies; }
			set { _fichierRpssModifies = value; }
		}

		/// <summary>
		/// Le nom du fichier des Rapss nouveaux.
		/// </summary>
		static string _fichierRapssNouveaux;
		/// <summary>
		/// Le nom du fichier des Rapss nouveaux.
		/// <br></br>La propriété est en lecture et écriture.
		/// </summary>
		public static string FichierRapssNouveaux
		{
			get { return _fichierRapssNouveaux; }
			set { _fichierRapssNouveaux = value; }
		}

		/// <summary>
		/// Le nom du fichier des Rapss modifiés.
		/// </summary>
		static string _fichierRapssModifies;
		/// <summary>
		/// Le nom du fichier des Rapss modifiés.
		/// <br></br>La propriété est en lecture et écriture.
		/// </summary>
		public static string FichierRapssModifies
		{
			get { return _fichierRapssModifies; }
			set { _fichierRapssModifies = value; }
		}

		/// <summary>
        /// Le nom du fichier de sortie du fichier Rpss de mise a jour.
		/// </summary>
		static string _fichierRapssInterface;
		/// <summary>
        /// Le nom du fichier de sortie du fichier Rpss de mise a jour.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierRapssInterface
		{
			get { return _fichierRapssInterface; }
			// InitFichiers first clears this, then sets it to the root name with .cor under
			// SauvOutMiseAjour.
			set { _fichierRapssInterface = value; }
		}

        /// <summary>
        /// Le nom du fichier de sortie du fichier Rpss archive.
        /// </summary>
        static string _fichierRapssArchive;
        /// <summary>
        /// Le nom du fichier de sortie du fichier Rpss archive.
        /// <br></br>La propriété est en lecture et écriture.
        /// <br></br>L'initialitation est vide.
        /// </summary>
        public static string FichierRapssArchive
        {
            get { return _fichierRapssArchive; }
            set { _fichierRapssArchive = value; }
        }

		/// <summary>
        /// Le nom du fichier de sortie du fichier Sta archive.
		/// </summary>
		static string _fichierStaArchive;
		/// <summary>
        /// Le nom du fichier de sortie du fichier Sta archive.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierStaArchive
		{
			get { return _fichierStaArchive; }
			set { _fichierStaArchive = value; }
		}

		/// <summary>
		/// Le nom du fichier de sortie du fichier Ehpa archive.
		/// </summary>
		static string _fichierEhpaArchive;
		/// <summary>
		/// Le nom du fichier de sortie du fichier Ehpa archive.
		/// <br></br>La propriété est en lecture et écriture.
		/// </summary>
		public static string FichierEhpaArchive
		{
			get { return _fichierEhpaArchive; }
			set { _fichierEhpaArchive = value; }
		}

		/// <summary>
		/// Le nom du fichier de sortie du fichier Médicament archive.
		/// </summary>
		static string _fichierMedArchive;
		/// <summary>
		/// Le nom du fichier de sortie du fichier Médicament archive.
		/// <br></br>La propriété est en lecture et écriture.
		/// </summary>
		public static string FichierMedArchive
		{
			get { return _fichierMedArchive; }
			set { _fichierMedArchive = value; }
		}

		/// <summary>
		/// Le nom du fichier de sortie du fichier anonyme archive.
		/// </summary>
		static string _fichierAnoArchive;
		/// <summary>
		/// Le nom du fichier de sortie du fichier anonyme archive.
		/// <br></br>La propriété est en lecture et écriture.
		/// </summary>
		public static string FichierAnoArchive
		{
			get { return _fichierAnoArchive; }
			set { _fichierAnoArchive = value; }
		}
		
		/// <summary>
        /// Le nom du fichier HOSPPMSI archive.
		/// </summary>
		static string _fichierHospPmsiArchive;
		/// <summary>
        /// Le nom du fichier HOSPPMSI archive.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierHospPmsiArchive
		{
			get { return _fichierHospPmsiArchive; }
			set { _fichierHospPmsiArchive = value; }
		}

        /// <summary>
        /// Le nom du fichier de sortie du fichier archive Leg.
        /// </summary>
        static string _fichierLegArchive;
        /// <summary>
        /// Le nom du fichier de sortie du fichier archive Leg.
        /// <br></br>La propriété est en lecture et écriture.
        /// <br></br>L'initialitation est vide.
        /// </summary>
        public static string FichierLegArchive
        {
            get { return _fichierLegArchive; }
            set { _fichierLegArchive = value; }
        }

		/// <summary>
		/// Le nom du fichier de sortie du fichier Interface Leg.
        /// </summary>
		static string _fichierLegInterface;
		/// <summary>
		/// Le nom du fichier de sortie du fichier Interface Leg.
        /// <br></br>La propriété est en lecture et écriture.
        /// <br></br>L'initialitation est vide.
        /// </summary>
		public static string FichierLegInterface
		{
			get { return _fichierLegInterface; }
			set { _fichierLegInterface = value; }
		}

		/// <summary>
        /// Le nom du fichier de sortie du fichier Tra Interface.
		/// </summary>
		static string _fichierTraInterface;
		/// <summary>
        /// Le nom du fichier de sortie du fichier Tra Interface.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierTraInterface
		{
			get { return _fichierTraInterface; }
			set { _fichierTraInterface = value; }
		}

        /// <summary>
		/// Le nom du fichier de sortie du fichier archive Tra.
        /// </summary>
		static string _fichierTraArchive;
		/// <summary>
		/// Le nom du fichier de sortie du fichier archive Tra.
        /// <br></br>La propriété est en lecture et écriture.
        /// <br></br>L'initialitation est vide.
        /// </summary>
		public static string FichierTraArchive
		{
			get { return _fichierTraArchive; }
			set { _fichierTraArchive = value; }
		}

		/// <summary>
        /// Le nom du fichier de sortie du fichier RapssBefore automate.
		/// </summary>
		static string _fichierRapssBefore;
		/// <summary>
		/// Le nom du fichier de sortie du fichier RapssBefore automate.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierRapssBefore
		{
			get { return _fichierRapssBefore; }
			set { _fichierRapssBefore = value; }
		}


		/// <summary>
        /// Le nom du fichier de sortie du fichier StaBefore automate.
		/// </summary>
		static string _fichierStaBefore;
		/// <summary>
        /// Le nom du fichier de sortie du fichier StaBefore automate.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierStaBefore
		{
			get { return _fichierStaBefore; }
			set { _fichierStaBefore = value; }
		}


		/// <summary>
        /// Le nom du fichier de sortie du fichier LegBefore automate.
		/// </summary>
		static string _fichierLegBefore;
		/// <summary>
        /// Le nom du fichier de sortie du fichier LegBefore automate.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierLegBefore
		{
			get { return _fichierLegBefore; }
			set { _fichierLegBefore = value; }
		}


		/// <summary>
        /// Le nom du fichier de sortie du fichier AnoBefore automate.
		/// </summary>
		static string _fichierAnoBefore;
		/// <summary>
        /// Le nom du fichier de sortie du fichier AnoBefore automate.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierAnoBefore
		{
			get { return _fichierAnoBefore; }
			set { _fichierAnoBefore = value; }
		}


		/// <summary>
        /// Le nom du fichier de sortie du fichier EhpaBefore automate.
		/// </summary>
		static string _fichierEhpaBefore;
		/// <summary>
        /// Le nom du fichier de sortie du fichier EhpaBefore automate.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierEhpaBefore
		{
			get { return _fichierEhpaBefore; }
			set { _fichierEhpaBefore = value; }
		}


		/// <summary>
        /// Le nom du fichier de sortie du fichier MedBefore automate.
		/// </summary>
		static string _fichierMedBefore;
		/// <summary>
        /// Le nom du fichier de sortie du fichier MedBefore automate.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierMedBefore
		{
			get { return _fichierMedBefore; }
			set { _fichierMedBefore = value; }
		}

		/// <summary>
        /// Le nom du fichier de sortie du fichier RapssIndex automate.
		/// </summary>
		static string _fichierRapssIndexBefore;
		/// <summary>
        /// Le nom du fichier de sortie du fichier RapssIndex automate.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierRapssIndexBefore
		{
			get { return _fichierRapssIndexBefore; }
			set { _fichierRapssIndexBefore = value; }
		}

		/// <summary>
		/// Le nom du fichier de sortie du fichier RapssAfter automate.
		/// </summary>
		static string _fichierRapssAfter;
		/// <summary>
		/// Le nom du fichier de sortie du fichier RapssAfter automate.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierRapssAfter
		{
			get { return _fichierRapssAfter; }
			set { _fichierRapssAfter = value; }
		}


		/// <summary>
        /// Le nom du fichier de sortie du fichier StaAfter automate.
		/// </summary>
		static string _fichierStaAfter;
		/// <summary>
        /// Le nom du fichier de sortie du fichier StaAfter automate.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierStaAfter
		{
			get { return _fichierStaAfter; }
			set { _fichierStaAfter = value; }
		}


		/// <summary>
        /// Le nom du fichier de sortie du fichier LegAfter automate.
		/// </summary>
		static string _fichierLegAfter;
		/// <summary>
        /// Le nom du fichier de sortie du fichier LegAfter automate.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierLegAfter
		{
			get { return _fichierLegAfter; }
			set { _fichierLegAfter = value; }
		}


		/// <summary>
        /// Le nom du fichier de sortie du fichier AnoAfter automate.
		/// </summary>
		static string _fichierAnoAfter;
		/// <summary>
        /// Le nom du fichier de sortie du fichier AnoAfter automate.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierAnoAfter
		{
			get { return _fichierAnoAfter; }
			set { _fichierAnoAfter = value; }
		}


		/// <summary>
        /// Le nom du fichier de sortie du fichier EhpaAfter automate.
		/// </summary>
		static string _fichierEhpaAfter;
		/// <summary>
        /// Le nom du fichier de sortie du fichier EhpaAfter automate.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierEhpaAfter
		{
			get { return _fichierEhpaAfter; }
			set { _fichierEhpaAfter = value; }
		}


		/// <summary>
        /// Le nom du fichier de sortie du fichier MedAfter automate.
		/// </summary>
		static string _fichierMedAfter;
		/// <summary>
        /// Le nom du fichier de sortie du fichier MedAfter automate.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierMedAfter
		{
			get { return _fichierMedAfter; }
			set { _fichierMedAfter = value; }
		}

		/// <summary>
        /// Le nom du fichier de sortie du fichier RapssIndex automate.
		/// </summary>
		static string _fichierRapssIndexAfter;
		/// <summary>
        /// Le nom du fichier de sortie du fichier RapssIndex automate.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierRapssIndexAfter
		{
			get { return _fichierRapssIndexAfter; }
			set { _fichierRapssIndexAfter = value; }
		}

		/// <summary>
        /// Le compteur de réindexation Rpss automate.
		/// </summary>
		static int _compteurReindexationRapss= 0;
		/// <summary>
        /// Le compteur de réindexation Rpss automate.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>La valeur par défaut est 0.
		/// </summary>
		public static int CompteurReindexationRapss
		{
			get { return _compteurReindexationRapss; }
			// Reset to 0 by InitialiserMoteur.
			set { _compteurReindexationRapss = value; }
		}

		/// <summary>
        /// Le nom du fichier de sortie du fichier Rpss de mise a jour DATIM.
		/// </summary>
		static string _fichierExport = string.Empty;
		/// <summary>
        /// Le nom du fichier de sortie du fichier Rpss de mise a jour DATIM.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierExport
		{
			get { return _fichierExport; }
			set { _fichierExport = value; }
		}

		/// <summary>
		/// Le nom du fichier de sortie du fichier diff des rapss.
		/// </summary>
		static string _fichierDiff;
		/// <summary>
		/// Le nom du fichier de sortie du fichier diff des rapss.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierDiff
		{
			get { return _fichierDiff; }
			set { _fichierDiff = value; }
		}

		/// <summary>
		/// Le nom du fichier de sortie du fichier log de l'application.
		/// </summary>
		static string _fichierLog;
		/// <summary>
		/// Le nom du fichier de sortie du fichier log de l'application.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierLog
		{
			get { return _fichierLog; }
			set { _fichierLog = value; }
		}

		/// <summary>
		/// Le nom du fichier de sortie du fichier log bloquant de l'application.
		/// </summary>
		static string _fichierErrBloq;
		/// <summary>
		/// Le nom du fichier de sortie du fichier log bloquant de l'application.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierErrBloq
		{
			get { return _fichierErrBloq; }
			set { _fichierErrBloq = value; }
		}

		/// <summary>
		/// Le nom du fichier de sortie du fichier log non bloquant de l'application.
		/// </summary>
		static string _fichierErrNonBloq;
		/// <summary>
		/// Le nom du fichier de sortie du fichier log non bloquant de l'application.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierErrNonBloq
		{
			get { return _fichierErrNonBloq; }
			set { _fichierErrNonBloq = value; }
		}

		/// <summary>
		/// Le nom du fichier de sortie du fichier log contenant les séjours à supprimés.
		/// </summary>
		static string _fichierEhpaJoursSuppr;
		/// <summary>
		/// Le nom du fichier de sortie du fichier log contenant les séjours à supprimés.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierEhpaJoursSuppr
		{
			get { return _fichierEhpaJoursSuppr; }
			set { _fichierEhpaJoursSuppr = value; }
		}

		/// <summary>
		/// Le nom du fichier de sortie du fichier log pour l'anonymisation de l'HOSPPMSI.
		/// </summary>
		static string _fichierLogAno;
		/// <summary>
		/// Le nom du fichier de sortie du fichier log pour l'anonymisation de l'HOSPPMSI.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierLogAno
		{
			get { return _fichierLogAno; }
			set { _fichierLogAno = value; }
		}

		/// <summary>
		/// Le nom du fichier de sortie du fichier log d'erreur pour l'anonymisation de l'HOSPPMSI.
		/// </summary>
		static string _fichierErrAno;
		/// <summary>
		/// Le nom du fichier de sortie du fichier log d'erreur pour l'anonymisation de l'HOSPPMSI.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierErrAno
		{
			get { return _fichierErrAno; }
			set { _fichierErrAno = value; }
		}

		/// <summary>
		/// Le nom du fichier de sortie du fichier EHPA Interface.
		/// </summary>
		static string _fichierEhpaInterface;
		/// <summary>
		/// Le nom du fichier de sortie du fichier EHPA Interface.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>L'initialitation est vide.
		/// </summary>
		public static string FichierEhpaInterface
		{
			get { return _fichierEhpaInterface; }
			set { _fichierEhpaInterface = value; }
		}

		/// <summary>
		/// Le nom du fichier Médicament anonymisé de l'interface.
		/// </summary>
		static string _fichierMedInterfaceAnonymise;
		/// <summary>
		/// Le nom du fichier Médicament anonymisé de l'interface.
		/// </summary>
		public static string FichierMedInterfaceAnonymise
		{
			get { return _fichierMedInterfaceAnonymise; }
			set { _fichierMedInterfaceAnonymise = value; }
		}

		/// <summary>
		/// Le nom du fichier d'en entrée de l'Anonymisation Hospi des dates
		/// décalées.
		/// </summary>
		static string _fichierAnoHospFiltre;
		/// <summary>
		/// Le nom du fichier d'en entrée de l'Anonymisation Hospi des dates
		/// décalées.
		/// </summary>
		public static string FichierAnoHospFiltre
		{
			get { return _fichierAnoHospFiltre; }
			set { _fichierAnoHospFiltre = value; }
		}

		/// <summary>
		/// Indique la présence du fichier de l'HOSPPMSI.
		/// </summary>
		static bool _avecFicHospPmsi = false;
		/// <summary>
		/// Indique la présence du fichier de l'HOSPPMSI.
		/// </summary>
		public static bool AvecFicHospPmsi
		{
			get { return _avecFicHospPmsi; }
			set { _avecFicHospPmsi = value; }
		}

		/// <summary>
		/// Indique un traitement avec HOSPPMSI.
		/// </summary>
		public static bool _avecHospPmsi = false;
		/// <summary>
		/// Indique un traitement avec HOSPPMSI.
		/// La propriété est en lecture et écriture.
		/// </summary>
		public static bool AvecHospPmsi
		{
			get { return _avecHospPmsi; }
			set { _avecHospPmsi = value; }
		}

		/// <summary>
		/// Le booleen pour indiquer la présence d'une version POP de LAMDA
		/// HAD. Cela concerne uniquement LAMDA HAD et le sous système de suivi
		/// Paprica. Cela indique en outre la façon dont est analysé la signature.
		/// </summary>
		static bool _boolHospPmsi = false;
		/// <summary>
        /// Le booleen pour indiquer la présence d'une version POP de LAMDA
		/// HAD. Cela concerne uniquement LAMDA HAD et le sous système de suivi
		/// Paprica. Cela indique en outre la façon dont est analysé la signature.
        /// La propriété est en lecture et écriture.
		/// Sa valeur par défaut est false.
        /// </summary>
		public static bool BoolHospPmsi
        {
            get { return _boolHospPmsi; }
            set { _boolHospPmsi = value; }
        }

        /// <summary>
        /// Booléen Sauvegarde pour connaitre le type de sauvegarde.
        /// </summary>
        static bool _boolSauvegarde;
        /// <summary>
        /// Booléen Sauvegarde pour connaitre le type de sauvegarde.
        /// La propriété est en lecture et écriture.
        /// Par défaut la valeur est false.
        /// </summary>
        public static bool BoolSauvegarde
        {
            get { return _boolSauvegarde; }
            set { _boolSauvegarde = value; }
        }

		/// <summary>
		/// Le booleen traitement OK.
		/// </summary>
		static bool _booleenTraitementOK = false;
		/// <summary>
		/// Le booleen traitement OK.
		/// </summary>
		public static bool BooleenTraitementOK
		{
			get { return _booleenTraitementOK; }
			set { _booleenTraitementOK = value; }
		}

		/// <summary>
        /// Le nom du fichier Sta interface.
		/// </summary>
		static string _fichierStaInterface;
		/// <summary>
        /// Le nom du fichier Sta interface.
		/// </summary>
		public static string FichierStaInterface
		{
			get { return _fichierStaInterface; }
			set { _fichierStaInterface = value; }
		}

		/// <summary>
		/// Le nom du fichier ini des médicaments.
		/// </summary>
		static string _fichierMedIni;
		/// <summary>
		/// Le nom du fichier ini des médicaments.
		/// </summary>
		public static string FichierMedIni
		{
			get { return _fichierMedIni; }
			set { _fichierMedIni = value; }
		}

		/// <summary>
		/// La chaine de la periode du programme
		/// </summary>
		static string _chainePeriode;
		/// <summary>
		/// La chaine de la periode du programme.
		/// </summary>
		public static string ChainePeriode
		{
			get { return _chainePeriode; }
			// From the AppParams/MoisEnCours key. It is appended to the root name with no
			// separator, so its width shapes every derived file name.
			set { _chainePeriode = value; }
		}

		/// <summary>
		/// La chaine de l'année du programme
		/// </summary>
		static string _chaineAnnee;
		/// <summary>
		/// La chaine de l'année du programme.
		/// </summary>
		public static string ChaineAnnee
		{
			get { return _chaineAnnee; }
			// From the AppParams/AnneeEnCours key. It sits between N001T002 and the period in the
			// root name.
			set { _chaineAnnee = value; }
		}

		/// <summary>
		/// La chaine intitulé de la période du programme
		/// </summary>
		static string _chaineIntitulePeriode;
		/// <summary>
		/// La chaine intitulé de la période du programme.
		/// </summary>
		public static string ChaineIntitulePeriode
		{
			get { return _chaineIntitulePeriode; }
			set { _chaineIntitulePeriode = value; }
		}

		/// <summary>
		/// Le booleen Retransmission
		/// </summary>
		static bool _booleenRetransmission = false;
		/// <summary>
		/// Le booleen Retransmission
		/// <br></br>La valeur par defaut est false.
		/// </summary>
		public static bool BooleenRetransmission
		{
			get { return _booleenRetransmission; }
			set { _booleenRetransmission = value; }
		}

		/// <summary>
		/// Le booleen Rechercher Différences OK
		/// </summary>
		static bool _booleenRechercheDifferencesOK = false;
		/// <summary>
		/// Le booleen Rechercher Différences OK
		/// </summary>
		public static bool BooleenRechercheDifferencesOK
		{
			get { return _booleenRechercheDifferencesOK; }
			set { _booleenRechercheDifferencesOK = value; }
		}

		/// <summary>
		/// L'entier Temps calculé.
		/// </summary>
		static int _entierTempsCalcule = 0;
		/// <summary>
		/// L'entier Temps calculé.
		/// </summary>
		public static int EntierTempsCalcule
		{
			get { return _entierTempsCalcule; }
			set { _entierTempsCalcule = value; }
		}

		/// <summary>
		/// Le booleen Fermeture.
		/// </summary>
		static bool _fermerLamdaHad = false;
		/// <summary>
		/// Affecte booleen Fermeture.
		/// </summary>
		public static bool FermerLamdaHad
		{
			get { return _fermerLamdaHad; }
			set { _fermerLamdaHad = value; }
		}

		/// <summary>
		/// L'indicateur de changement de No Finess.
		/// </summary>
		static bool _changementNoFiness = false;
		/// <summary>
		/// L'indicateur de changement de No Finess.
		/// </summary>
		public static bool ChangementNoFiness
		{
			get { return _changementNoFiness; }
			set { _changementNoFiness = value; }
		}


		/// <summary>
		/// La chaîne No Finess avant changement demandé.
		/// </summary>
		static string _chaineNoFinessEnvoi;
		/// <summary>
		/// La chaîne No Finess avant changement demandé .
		/// </summary>
		public static string ChaineNoFinessEnvoi
		{
			get { return _chaineNoFinessEnvoi; }
			set { _chaineNoFinessEnvoi = value; }
		}

		/// <summary>
		/// Le drapeau indiquant si une fusion est demandée.
		/// </summary>
		static bool _fusionEtab = false;
		/// <summary>
		/// Le drapeau indiquant si une fusion d'finess est demandée 
		/// </summary>
		public static bool FusionEtab
		{
			get { return _fusionEtab; }
			set { _fusionEtab = value; }
		}

		/// <summary>
		/// Valeur du temps du calcul passé en minutes.
		/// </summary>
		static int _calculTemps = 0;
		/// <summary>
		/// Valeur du temps du calcul passé en minutes.
		/// <br></br>La propriété est en lecture et écriture.
		/// <br></br>La valeur par défaut est 0.
		/// </summary>
		public static int CalculTemps
		{
			get { return Moteur._calculTemps; }
			// Holds two different units. Before ReExportEtRapport it must hold the start time as
			// Environment.TickCount / 1000, in seconds. After that method it holds whole elapsed
			// minutes. Reading it mid-run gives the start value.
			set { Moteur._calculTemps = value; }
		}

		/// <summary>
		/// La liste des numéros FINESS.
		/// </summary>
		static List<string> _finness5;
		/// <summary>
		/// La liste des numéros FINESS.
		/// <br></br>La propriété est en lecture et écriture.
		/// </summary>
		public static List<string> Finness5
		{
			get { return _finness5; }
			// Null until assigned; nothing in this class fills it.
			set { _finness5 = value; }
		}

        /// <summary>
        /// Le nom des archives et du répertoire de travail de l'itération en entrée (IN) et en sortie (OUT).
        /// </summary>
        public static string ChaineNomRepertoireEntreeIteration = "IN";
        public static string ChaineNomRepertoireSortieIteration = "OUT";

        /// <summary>
        /// Le suffixe du fichier d'export (panier ePOP).
        /// </summary>
        public static string SuffixeExportZip = "zip";

        /// <summary>
        /// La date (aaaammjj) et l'heure (hhmmss) du jour.
        /// </summary>
        public static string DateJour { get { return DateTime.Now.ToString("yyyyMMdd"); } }
        /// <summary>
        /// Every read samples the clock again, so a name built from DateJour and then HeureDuJour
        /// uses two instants. yyyyMMdd gives eight digits, and HHmmss gives six digits in 24-hour
        /// time.
        /// </summary>
        public static string HeureDuJour { get { return DateTime.Now.ToString("HHmmss"); } }

        /// <summary>
        /// Vrai si la période sélectionnée est celle du flux S (séjours complets).
        /// </summary>
        public static bool FullSej;

        /// <summary>
        /// Les tables HospPmsi de l'archive et de la mise à jour filtrée.
        /// </summary>
        public static string NomTableArchive = Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.Tables.HospPmsi;
        /// <summary>
        /// Both table names come from paramSQLite: the archive table and the filtered-update table.
        /// </summary>
        public static string NomTableFiltre = Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.Tables.HospPmsiInterface;

        /// <summary>
        /// Le nom du fichier zip de la signature Datim.
        /// </summary>
        public static string FichierSgnDatim = "Signature.zip";
        #endregion

        #region Méthodes

        /// <summary>
        /// Constructeur vide obligatoire pour l'IHM par defaut
        /// </summary>
        public Moteur()
        {
        }

        /// <summary>
        /// Constructeur par defaut
        /// </summary>
        public Moteur(string leFiness, ProgressBar progressBar, Label msgLabel)
        {
            // Affectation du paramètre général final
            ChaineNoFiness = leFiness;

            // Initialisation des attributs statiques de la classe Suivi
            Suivi.ProgressBarMainForm = progressBar;
            // The Suivi fields are static. Each new Moteur replaces the progress bar and label for
            // every user of Suivi. The FINESS passed in becomes the shared ChaineNoFiness.
            Suivi.MsgLabel = msgLabel;
        }

        /// <summary>
        /// Initialise les repertoires de travail pour la sauvegarde.
        /// </summary>
        /// <returns></returns>
        public static bool InitialiseRepTravailSvg()
        {
            // Resolves the work and backup folders with this precedence: the shortcut file in the
            // start folder, then the per-user ini, then the defaults. An empty backup folder value
            // selects the one-argument overload. This must run before InitialiserMoteur, which
            // opens FichierConfigLamdaHad. Any exception is shown to the user and returns false.
            try
            {
                if (File.Exists(Fic.allUsers))
                {
                    string repTravail = string.Empty;
                    string repSauvegarde = string.Empty;
                    repTravail = GestionIni.Appli.Lit(Fic.allUsers, Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.US_VARIABLE_CHEMIN, Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.US_VALEUR_CHEMIN);
                    repSauvegarde = GestionIni.Appli.Lit(Fic.allUsers, Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.DS_VARIABLE_CHEMIN, Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.DS_VALEUR_CHEMIN);
                    if (repSauvegarde == string.Empty)
                    {
                        PathRegistry.RecalculeRepertoire(repTravail);
                    }
                    else
                    {
                        PathRegistry.RecalculeRepertoire(repTravail, repSauvegarde);
                    }
                }
                else if (File.Exists(Fic.user))
                {
                    string repTravail = string.Empty;
                    string repSauvegarde = string.Empty;
                    repTravail = GestionIni.Appli.Lit(Fic.user, Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.US_VARIABLE_CHEMIN, Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.US_VALEUR_CHEMIN);
                    repSauvegarde = GestionIni.Appli.Lit(Fic.user, Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.DS_VARIABLE_CHEMIN, Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.DS_VALEUR_CHEMIN);
                    if (repSauvegarde == string.Empty)
                    {
                        PathRegistry.RecalculeRepertoire(repTravail);
                    }
                    else
                    {
                        PathRegistry.RecalculeRepertoire(repTravail, repSauvegarde);
                    }
                }
                else
                {
                    PathRegistry.RecalculeRepertoire();
                }
                                
                // On vérifie si le repertoire de sauvegarde existe
                if (!Directory.Exists(PathRegistry.RepTravail))
                {
                    // Created after RecalculeRepertoire, so it uses the folder just resolved; the
                    // configuration file below is written into it.
                    Directory.CreateDirectory(PathRegistry.RepTravail);
                }

                // Le fichier de configuration
                FichierConfigLamdaHad = PathRegistry.RepTravail + "Lamdaconfig.ini";

                // On vérifie si le fichier de configuration existe
				if (!File.Exists(FichierConfigLamdaHad))
				{
					// Writes an empty configuration file only when none exists, so later IniFile
					// reads and writes find a file. An existing file is never overwritten here.
					StreamWriter sw = new StreamWriter(FichierConfigLamdaHad, false, Encoding.Default);
					sw.Close();
				}

                return true;
            }
            catch (Exception ex)
            {
                string msg = "Impossible d'accèder au répertoire de sauvegarde.";
                msg += "\nVeuillez contacter l'QUATEVIA.";
                msg = msg + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(msg, "Initialisation Sauvegarde.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

		/// <summary>
		/// Initialiser variables.
		/// </summary>
        /// <returns></returns>
        public static bool InitialiserMoteur()
        {

            // Attribution de l'objet d'Inifile
            IniFile iniParam = new IniFile(FichierConfigLamdaHad);

            // L'initialisation du booleen final de traitement
            BooleenTraitementReussi = false;
            // Initialisation du booleen sur l'existence de la table de
            // comparaison des fichiers médicaments
            BooleenTableMedComparaisonExiste = false;
			// Compteur de reindexation Rpss
			CompteurReindexationRapss = 0;

            // On recupère les parametres
            if (!LireParametrage())
            {
                // The flags above are already reset when this fails, so a failed start leaves them
                // false and the counter at 0.
                string msg = "Impossible de récupérer la configuration.";
                MessageBox.Show(msg, "Initialisation configuration.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
			// Le nom du fichier Lamda qui est la racine du nom de tous les
			// fichiers du traitement, c'est le No Finess
			ChaineRacineNomfichier = ChaineNoFiness + "N001T002";
			// Le Nom de la racine est construit a partir
			// du finess plus "N001T002" plus l'année plus la periode.
			ChaineRacineNomTraitement = ChaineNoFiness + "N001T002" + ChaineAnnee + ChainePeriode;

            // The steps run in a fixed order. The configuration is read first, because year and
            // period go into the root names. The root names are built before InitFichiers, which
            // derives every path from them. Each step that returns false stops the start-up.
            if (!InitialiseRepertoires())
            {
                return false;
            }

            if (!InitFichiers())
            {
                return false;
            }

            // La base de données
            Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.RepTravail = PathRegistry.RepTravail;
			// paramSQLite.RepTravail must be set on the line before, because the database path is
			// computed from it.
			string cheminBase = Quatevia.Pmsi.LamdaHad.Donnees.paramSQLite.RecalculeCheminBase();

            // Le répertoire des systèmes
            if (!Directory.Exists(PathRegistry.SystemFolder))
                Directory.CreateDirectory(PathRegistry.SystemFolder);

            // Le répertoire des bases
            if (!Directory.Exists(PathRegistry.DatabaseFolder))
                Directory.CreateDirectory(PathRegistry.DatabaseFolder);

            // Suppression de l'ancienne base
			if (File.Exists(cheminBase))
				File.Delete(cheminBase);

			// The previous database file was deleted just above, so every start builds a new
			// database with nothing left from an earlier run.
			if (!GestionBase.CreationBase())
				return false;

			// Recupère les version des import de fichier de référence
			if (!Util.RecupFichierBasePaprica())
				return false;

			FileInfo infoBiblio = new FileInfo(PathRegistry.Tables + "sys_base_biblio\\");

			if (!infoBiblio.Exists)
			{
				// Recupère la base bibliothèque qui est la racine de nombreuses tables
				Util.CopyDir(PathRegistry.Demarrage + "dbCollections", PathRegistry.Tables);
			}

			// Recupère les Finess pour calculer le 5%
			if (!CinqPourCent.RecupFiness())
				return false;

            // Reached only when every step above succeeded.
            return true;
        }

        /// <summary>
        /// Initialise tous les répertoires nécessaires au fonctionnement
        /// du module IHM.
        /// </summary>
        /// <returns></returns>
        static bool InitialiseRepertoires()
        {
            // Each folder is created if missing and otherwise emptied through
            // Dossier.SupprimeFichiers, so the previous run's files in these folders are gone once
            // this returns. Tables and Sauvegarde are only created, never emptied, so their
            // content survives restarts. Any exception is shown to the user and returns false.
            try
            {
                // Creation et initialisation du répertoire des Archives-IN
                if (!Directory.Exists(PathRegistry.SauvInArchive))
                    Directory.CreateDirectory(PathRegistry.SauvInArchive);
                else
                    Dossier.SupprimeFichiers(PathRegistry.SauvInArchive);

                // Creation et initialisation du répertoire des Archives-OUT
                if (!Directory.Exists(PathRegistry.SauvOutArchive))
                    Directory.CreateDirectory(PathRegistry.SauvOutArchive);
                else
                    Dossier.SupprimeFichiers(PathRegistry.SauvOutArchive);

                // Creation et initialisation du répertoire de travail
                if (!Directory.Exists(PathRegistry.WorkspaceFolder))
                    Directory.CreateDirectory(PathRegistry.WorkspaceFolder);
                else
                    Dossier.SupprimeFichiers(PathRegistry.WorkspaceFolder);

                // Creation et initialisation du répertoire des fichiers de comparaison
                if (!Directory.Exists(PathRegistry.FichCompOut))
                    Directory.CreateDirectory(PathRegistry.FichCompOut);
                else
                    Dossier.SupprimeFichiers(PathRegistry.FichCompOut);

                // Creation et initialisation du répertoire des fichiers log
                if (!Directory.Exists(PathRegistry.Log))
                    Directory.CreateDirectory(PathRegistry.Log);
                else
                    Dossier.SupprimeFichiers(PathRegistry.Log);

                // Creation du répertoire des fichiers de Table
                if (!Directory.Exists(PathRegistry.Tables))
                    Directory.CreateDirectory(PathRegistry.Tables);

                // Creation et initialisation du répertoire des fichiers de sauvegarde en entree
                if (!Directory.Exists(PathRegistry.BackupInPath))
                    Directory.CreateDirectory(PathRegistry.BackupInPath);
                else
                    Dossier.SupprimeFichiers(PathRegistry.BackupInPath);

                // Creation et initialisation du répertoire des fichiers de sauvegarde en sortie
                if (!Directory.Exists(PathRegistry.SauvOut))
                    Directory.CreateDirectory(PathRegistry.SauvOut);
                else
                    Dossier.SupprimeFichiers(PathRegistry.SauvOut);

                // Creation et initialisation du répertoire du fichier export
                if (!Directory.Exists(PathRegistry.Export))
                    Directory.CreateDirectory(PathRegistry.Export);
                else
                    Dossier.SupprimeFichiers(PathRegistry.Export);

                // Creation et initialisation du répertoire de la signature
                if (!Directory.Exists(PathRegistry.Exporter))
                    Directory.CreateDirectory(PathRegistry.Exporter);
                else
                    Dossier.SupprimeFichiers(PathRegistry.Exporter);

				// Creation du répertoire de sauvegarde
				if (!Directory.Exists(PathRegistry.Sauvegarde))
                    Directory.CreateDirectory(PathRegistry.Sauvegarde);

                return true;
            }
            catch (Exception ex)
            {
                string msg = "Impossible d'accèder au répertoire de travail.";
                msg += "\nVeuillez contacter l'QUATEVIA.";
                msg = string.Format(msg + "{0}{0}{1}", Environment.NewLine, ex.Message);
                MessageBox.Show(msg, "Initialisation Applicative.", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
        }

        /// <summary>
        /// Initialiser les noms de fichiers.
        /// </summary>
        /// <returns></returns>
        public static bool InitFichiers()
        {
			// Fichiers de travail de l'application
			FichierDiff					= PathRegistry.WorkspaceFolder + "Diff.log";
            // This method only builds names: nothing is created on disk and it always returns
            // true. It reads ChaineRacineNomfichier and ChaineRacineNomTraitement, so those must
            // be set first. With empty roots the names collapse to their suffixes, such as
            // _NOUVEAUX.tmp.
            FichierLog                  = PathRegistry.WorkspaceFolder + "TO-FA.log";
            FichierErrBloq              = PathRegistry.WorkspaceFolder + "Lamda.fde";
            FichierErrNonBloq           = PathRegistry.WorkspaceFolder + "Lamda.fdenb";
			FichierEhpaJoursSuppr		= PathRegistry.WorkspaceFolder + "RPSS-EHPAIntervSupp.log";

			// RPSS
			FichierRpssArchiveDecoup	= PathRegistry.WorkspaceFolder + "Rpss_Archive_Decoup\\";
			// Cleared here and set again further down; only the later value is kept.
			FichierRapssInterface		= string.Empty;

			// ANOHOSP
			FichierAnoInterface			= PathRegistry.WorkspaceFolder + "_AnoInter.cor";

			// HOSPPMSI
			FichierHospPmsiFiltre		= PathRegistry.WorkspaceFolder + "_HospPmsiFiltre.tmp";
			// Overwritten further down with the SauvInMiseAjour path.
			FichierHospPmsiFiltreTrie	= PathRegistry.WorkspaceFolder + "_HospPmsiFiltreTrie.tmp";
			FichierAnoHospFiltre		= PathRegistry.WorkspaceFolder + "_AnoHospFiltre.tmp";

			// RAPSS
			FichierRpssNouveaux			= PathRegistry.WorkspaceFolder + ChaineRacineNomTraitement + "_NOUVEAUX.tmp";
			FichierRpssModifies			= PathRegistry.WorkspaceFolder + ChaineRacineNomTraitement + "_MODIFIES.tmp";
			FichierRapssNouveaux		= PathRegistry.WorkspaceFolder + ChaineRacineNomTraitement + "_NOUVEAUX.rel";
			FichierRapssModifies		= PathRegistry.WorkspaceFolder + ChaineRacineNomTraitement + "_MODIFIES.rel";

			// Interface RPSS
			FichierRpssFiltreTrie		= PathRegistry.SauvInMiseAjour + ChaineRacineNomfichier + "_RpssInterfaceTrie.tmp";
			FichierAnoHospInterface		= PathRegistry.SauvInMiseAjour + ChaineRacineNomfichier + "_ANOHOSPINTER.cor";
			FichierHospPmsiFiltreTrie	= PathRegistry.SauvInMiseAjour + ChaineRacineNomfichier + "_HospPmsiInter.tmp";

			// Fichiers generes pour l'interface
			FichierRapssInterface		= PathRegistry.SauvOutMiseAjour + ChaineRacineNomfichier + ".cor";
			FichierLegInterface			= PathRegistry.SauvOutMiseAjour + ChaineRacineNomfichier + "_Leg.cor";
			FichierStaInterface			= PathRegistry.SauvOutMiseAjour + ChaineRacineNomfichier + "_STACostea.cor";
			FichierTraInterface			= PathRegistry.SauvOutMiseAjour + ChaineRacineNomfichier + "_TRA.cor";
			// Second assignment of FichierAnoInterface; it replaces the workspace path set above.
			FichierAnoInterface			= PathRegistry.SauvOutMiseAjour + ChaineRacineNomfichier + "_AnoInter.cor";
			FichierEhpaInterface		= PathRegistry.SauvOutMiseAjour + ChaineRacineNomfichier + "_EHPAINTER.cor";
			FichierMedInterfaceAnonymise	= PathRegistry.SauvOutMiseAjour + ChaineRacineNomfichier + "_MEDANOINTER.cor";

			// Archive pour les sources
			FichierRpssArchiveFiltreTrie= PathRegistry.SauvInArchive + ChaineRacineNomfichier + "_RPSSINTER.rea";
			FichierAnoHospArchive		= PathRegistry.SauvInArchive + ChaineRacineNomfichier + "_ANOHOSPINTER.rea";
			FichierHospPmsiArchive		= PathRegistry.SauvInArchive + ChaineRacineNomfichier + "_HospPmsiInter.hpm";

			// Archive des fichiers generes
			FichierRapssArchive			= PathRegistry.SauvOutArchive + ChaineRacineNomfichier + ".reb";
			// With root 123456789N001T002, the archives become 123456789N001T002.reb,
			// 123456789N001T002_Leg.reb and so on, all in SauvOutArchive.
			FichierLegArchive			= PathRegistry.SauvOutArchive + ChaineRacineNomfichier + "_Leg.reb";
			FichierStaArchive			= PathRegistry.SauvOutArchive + ChaineRacineNomfichier + "_STACostea.reb";
			FichierTraArchive			= PathRegistry.SauvOutArchive + ChaineRacineNomfichier + "_TRA.reb";
			FichierAnoArchive			= PathRegistry.SauvOutArchive + ChaineRacineNomfichier + "_AnoInter.reb";
			FichierEhpaArchive			= PathRegistry.SauvOutArchive + ChaineRacineNomfichier + "_EHPAINTER.reb";
			FichierMedArchive			= PathRegistry.SauvOutArchive + ChaineRacineNomfichier + "_MEDANOINTER.reb";

			// Signature Datim
			FichierSignatureDatim		= PathRegistry.Exporter + ChaineRacineNomTraitement + "_SignatureDATIM.dto";

			// Automate
            FichierRapssAfter           = PathRegistry.SauvOut + ChaineRacineNomTraitement + "_RPSSAfter.tmp";
            FichierStaAfter             = PathRegistry.SauvOut + ChaineRacineNomTraitement + "_STAAfter.tmp";
            FichierLegAfter             = PathRegistry.SauvOut + ChaineRacineNomTraitement + "_LEGAfter.tmp";
            FichierAnoAfter             = PathRegistry.SauvOut + ChaineRacineNomTraitement + "_ANOAfter.tmp";
            FichierEhpaAfter            = PathRegistry.SauvOut + ChaineRacineNomTraitement + "_EHPAAfter.tmp";
            FichierMedAfter             = PathRegistry.SauvOut + ChaineRacineNomTraitement + "_MEDAfter.tmp";
            FichierRapssBefore          = PathRegistry.SauvOut + ChaineRacineNomTraitement + "_RPSSBefore.tmp";
            FichierStaBefore            = PathRegistry.SauvOut + ChaineRacineNomTraitement + "_STABefore.tmp";
            FichierLegBefore            = PathRegistry.SauvOut + ChaineRacineNomTraitement + "_LEGBefore.tmp";
            FichierAnoBefore            = PathRegistry.SauvOut + ChaineRacineNomTraitement + "_ANOBefore.tmp";
            FichierEhpaBefore           = PathRegistry.SauvOut + ChaineRacineNomTraitement + "_EHPABefore.tmp";
            FichierMedBefore            = PathRegistry.SauvOut + ChaineRacineNomTraitement + "_MEDBefore.tmp";
            FichierRapssIndexAfter      = PathRegistry.SauvOut + ChaineRacineNomTraitement + "_RPSS_INDEX_AFTER.tmp";
            FichierRapssIndexBefore     = PathRegistry.SauvOut + ChaineRacineNomTraitement + "_RPSS_INDEX_BEFORE.tmp";

			// Fichiers Lamda modifié
            FichierLamdaModif           = PathRegistry.SauvOut + ChaineRacineNomTraitement + "_LamdaLaVersion.tmp";
            FichierLamdaModifLog           = PathRegistry.SauvOut + ChaineRacineNomTraitement + "_LamdaLaVersionLog.tmp";

			// Repertoire Export pour datim
			FichierExport = PathRegistry.Export + ChaineRacineNomTraitement + "_" + "HAD_INTER.CSV";

			return true;
        }

        /// <summary>
        /// Lire le fichier de configuration.
        /// </summary>
        /// <returns></returns>
        public static bool LireParametrage()
        {
            // Reads five keys into static properties. ChaineAnnee and ChainePeriode feed the root
            // names, so this has to run before those are built. ArchiveEpmsi comes from the
            // DossierFichiers section and the other keys from AppParams. Any exception is shown to
            // the user and returns false.
            try
            {
                // Initialisation et lecture du fichier Ini.
                IniFile iniParam = new IniFile(FichierConfigLamdaHad);

                ChaineIntitulePeriode = iniParam.Lit("AppParams", "IntituleMoisEnCours");

                ChaineAnnee = iniParam.Lit("AppParams", "AnneeEnCours");

                ChainePeriode = iniParam.Lit("AppParams", "MoisEnCours");

                DossSauvPaprica = iniParam.Lit("AppParams", "DossierSauvegardePaprica");

                FichierSignatureArchiveEpmsi = iniParam.Lit("DossierFichiers", "ArchiveEpmsi");

                return true;
            }
            catch (Exception ex)
            {
                string msg = "LamdaHad - Récupération Configuration";
                msg += "\nErreur : lors de l'accès aux informations liées a la présente application.";
                msg = msg + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(msg, "Récupération configuration.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Rechercher le No finess dans le fichier Rpss.
        /// </summary>
        /// <param name="ficRPSS"></param>
        /// <returns></returns>
		public static bool RechercheFinessFichierRPSS(string ficRPSS)
		{
			// Only the first line is read, and the FINESS is cut from it at numeroFinessPos for
			// numeroFinessLng characters. An empty file, which yields a null line, or a shorter
			// line throws. The catch turns that into a message and a false result.
			try
			{
				// Initialisation et lecture du fichier Ini.
				IniFile iniParam = new IniFile(FichierConfigLamdaHad);

				// Rechercher le No Finess dans le Rpss
				Regex rxFiness = new Regex(@"^[0-9]{9}$");
				using (StreamReader fichierSource = new StreamReader(ficRPSS, Encoding.Default))
				{
					string ligneRpss = fichierSource.ReadLine();
					// The value is stored and written to the PARAMETRE/NOFINESS key before the
					// nine-digit check. A false result from that check therefore leaves the
					// rejected value in both places.
					ChaineNoFiness = ligneRpss.Substring(Constants.FormatRPSS.numeroFinessPos, Constants.FormatRPSS.numeroFinessLng);

					// MAJ Ini.
					iniParam.Ecrit("PARAMETRE", "NOFINESS", ChaineNoFiness);
				}

				// True only for exactly nine ASCII digits. Anything else returns false without a
				// message.
				return rxFiness.IsMatch(ChaineNoFiness);
			}
			catch (Exception ex)
			{
				string msg = "LamdaHad - Analyse Sanitaire";
				msg += "\nErreur : impossible de récupérer l'identifiant FINESS.";
				msg = msg + Environment.NewLine + Environment.NewLine + ex.Message;

				MessageBox.Show(msg, "Traitement en cours", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
		}

        /// <summary>
        /// Vérifier la saisie.
        /// </summary>
        /// <returns></returns>
        public static bool VerifierSaisie()
        {
            // Checks that the FINESS is present and valid, then checks the save folder. The folder
            // is never created here. When the setting is empty it defaults to a fixed path, and
            // that path must already exist or the result is false.
            try
            {
                string msg = string.Empty;

                // Vérifier si l'ensemble des champs nécessaires sont remplis.
                if (ChaineNoFiness != string.Empty)
                {
                    // Pré requis A - Authentifier le Finess saisi
                    if (!Controle.Finess(ChaineNoFiness))
                    {
                        msg = "Numéro FINESS Géographique incorrect." + Environment.NewLine + Environment.NewLine;
                        msg += "Veuillez vérifier s'il vous plaît.";

                        MessageBox.Show(msg, "Identifiant FINESS.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
                else
                {
                    msg = "Numéro FINESS non renseigné." + Environment.NewLine + Environment.NewLine;
                    msg += "Veuillez vérifier s'il vous plaît.";

                    MessageBox.Show(msg, "Identifiant FINESS.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                if (string.IsNullOrEmpty(DossSauvPaprica))
                {
                    // Default folder; the check below still requires it to exist.
                    DossSauvPaprica = @"C:\temp_lamdahad\";
                }

                if ((!string.IsNullOrEmpty(DossSauvPaprica)) && (!Directory.Exists(DossSauvPaprica)))
                {
                    msg = "Le répertoire o optez pour la sauvegarde de l'encours n'existe pas.";
                    msg += Environment.NewLine + Environment.NewLine;
                    msg += "Veuillez vérifier s'il vous plaît.";
                    MessageBox.Show(msg, "Sauvegarde", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }


                return true;
            }
            catch (Exception ex)
            {
                string msg = "LamdaHad - Analyse Sanitaire";
                msg += "\nErreur : saisie invalide.";
                msg = msg + Environment.NewLine + Environment.NewLine;
                msg += ex.Message;

                MessageBox.Show(msg, "Analyse Sanitaire.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        /// <summary>
        /// Initialiser le nom de base racine du traitement.
        /// </summary>
        public static void InitialiseRacineNomTraitement()
        {
            // Le Nom de la racine est construit a partir
            // du finess plus "N001T002" plus l'année plus la periode.
            ChaineRacineNomTraitement = ChaineNoFiness + "N001T002" + ChaineAnnee + ChainePeriode;
        }

        /// <summary>
        /// Lance le traitement.
        /// </summary>
        /// <returns></returns>
        public static bool Lancer()
        {
            // GestionSignaturePaprica must succeed before the update is fetched, because it
            // recovers the archive into SauvInArchive and SauvOutArchive. Once both steps pass,
            // Lancer returns true. The comparison outcome only lands in
            // BooleenRechercheDifferencesOK.
            if (!GestionSignaturePaprica())
                return false;

            if (!TraitementPaprica.RecuperationMiseAjour())
                return false;

            BooleenRechercheDifferencesOK = RechercherDifferences();

            return true;
        }

        /// <summary>
        /// Gestion des Signatures du Produit
        /// </summary>
        public static bool GestionSignaturePaprica()
        {
			// Récuperation de la signature du fichier RPS-A de l'établissement

			if (string.IsNullOrEmpty(FichierSignatureArchiveEpmsi))
			{
				// With no signature file configured, the signature is requested from e-PMSI as an
				// ANO file, and the result arrives in ChaineSignatureArchiveEpmsi.
				if (!GestionSignature.RecupererSignature(FichierFiltreLamdaHad.RPS_A))
					return false;
			}
			else
			{
				// A configured signature file takes precedence over the e-PMSI request.
				ChaineSignatureArchiveEpmsi = Versionnalisation.FichierSignature.Recupere(FichierSignatureArchiveEpmsi);
			}

			IniFile iniParam = new IniFile(FichierConfigLamdaHad);

			// Le répertoire de sauvegarde, pour sauvegarder en cas de rejet
			string dossSauvegarde = DossSauvPaprica;

			// Vérifie l'existence et établir le répertoire de sauvegarde.
			if (!string.IsNullOrEmpty(dossSauvegarde))
			{
				// A configured but missing folder is not an error: DossierSauvegardeRecherche
				// keeps its previous value and processing continues. Only an empty setting stops
				// here.
				if (Directory.Exists(dossSauvegarde))
				{
					DossierSauvegardeRecherche = dossSauvegarde;
				}
			}
			else
			{
				string msg = "Vous n'avez pas préciser le répertoire de"
					+ " sauvegarde de PAPRICA.";
				MessageBox.Show(msg, "Fichier Signature en cours",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}

			// Taken after either branch above has filled ChaineSignatureArchiveEpmsi.
			ChaineSignatureArchiveEpmsiRecherche = ChaineSignatureArchiveEpmsi;

			// Récupération de l'archive
			if (!Archive.RecupArchive.RecuperationArchive(PathRegistry.SauvInArchive, PathRegistry.SauvOutArchive))
				return false;

            return true;
        }

        /// <summary>
        /// Calcul différence entre les fichiers éditables.
        /// </summary>
        /// <returns>Le resultat.</returns>
		public static bool RechercherDifferences()
		{
			// Fixed sequence: comparison files, medicine archive check, import, medicine import,
			// database set-up, medicine tables, then re-export. Each progress step is reported
			// before the work it names. The first false stops the chain. Only a re-export failure
			// also clears BooleenRechercheDifferencesOK here.
			Suivi.Renseigne((int)AppBootstrap.EtapeMoteur.RechercherDifferences, AppBootstrap.ConstantStrings.MessageGenerationComparaison);

			if (!Differences.FichiersComparaison.Generer())
				return false;

			if (!MedicamentArchiveChecks.VerifyMedicamentArchive())
				return false;

			Suivi.Renseigne((int)AppBootstrap.EtapeMoteur.ImportFichiers, AppBootstrap.ConstantStrings.MessageImportComparaison);
			if (!Differences.ImportFichiers.Importer())
				return false;

			if (!MedicineFileImporter.TryImportMedicineFiles())
				return false;

            Suivi.Renseigne((int)AppBootstrap.EtapeMoteur.AnonymiserMedicaments, AppBootstrap.ConstantStrings.MessageComparaison);
			if (!DatabaseSetup.DatabaseInitializer.SetUpDatabase())
				return false;

			if (!DatabaseInstaller.EnsureMedicamentTables())
				return false;

            // On genere les fichiers, le rapport et la sauvegarde
            if (!ReExportEtRapport())
            {
                BooleenRechercheDifferencesOK = false;
                return false;
            }


			return true;
		}

        /// <summary>
        /// Re export et rapport.
        /// </summary>
        public static bool ReExportEtRapport ()
        {
            // Order: database initialisation, reindexing, threshold update, final report, backup,
            // then export. The 5% flag is checked only after backup and export, so those outputs
            // exist even when this returns false.
            Suivi.Renseigne((int)AppBootstrap.EtapeMoteur.AnonymiserRpss, AppBootstrap.ConstantStrings.MessageAnonymisation);
            if (!DatabaseSetup.DatabaseInitializer.InitializeDatabases())
                return false;

            if (!FileReindexer.RunMigration())
                return false;

            if (!RpssModificationChecker.TryUpdateRpssThreshold())
                return false;

            Suivi.Renseigne((int)AppBootstrap.EtapeMoteur.Rapport, AppBootstrap.ConstantStrings.MessageRapports);
            if (!Rapport.GenerationRapport.GenererRapportFinal())
                return false;

            // Sauvegarde Paprica
            Suivi.Renseigne((int)AppBootstrap.EtapeMoteur.Sauvegarde, AppBootstrap.ConstantStrings.MessageSauvegarde);
            if (!Sauvegarde.CreerSauvegarde())
                return false;

			// L'export pour le datim
			if (!ExportStarter.PrepareAndExport())
				return false;

			// On calcule le temps passé en minutes
			CalculTemps = System.Environment.TickCount / 1000 - CalculTemps;
			// The line above needs CalculTemps to hold the start time in seconds, and it turns
			// that into elapsed seconds; this line turns those into whole minutes. Example: a
			// start of 1000 and a current value of 1750 give 750 seconds, and 750 / 60 gives 12
			// minutes, with the integer division dropping the remainder.
			CalculTemps = CalculTemps / 60;

			// Si le booleen NB-Modifs est a True, on arrete le traitement
			if (BooleenNbRPSSModifSup5Pourcent)
			{
				// Threshold stop: both success flags are forced to false after the report, backup
				// and export have already run.
				string msg = "Le traitement s'est arrété car le seuil autorisé des"
					+ "\nlignes RPS modifiées dépasse 5% des lignes RPS importées";
				MessageBox.Show(msg, "Traitement",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				BooleenTraitementOK = false;
				BooleenTraitementReussi = false;
				return false;
			}

            return true;
        }
        #endregion
    }
}
