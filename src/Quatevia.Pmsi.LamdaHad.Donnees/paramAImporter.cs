/*
 * Gathers, as string constants, the SQLite table and column names used by the PMSI imports,
 * grouped into chaining, RAPSS, ANO, medication and column regions. Several of these names also
 * appear as literal text inside the SQL held by StringTable, so renaming one here does not change
 * that SQL.
 */
namespace Quatevia.Pmsi.LamdaHad.Donnees
{
    /// <summary>
    /// Noms des tables et des colonnes alimentées par les imports de GestionBase
    /// </summary>
    public class paramAImporter
    {
        #region Tables de chaînage

        /// <summary>
        /// The value is NoRpssNoLigne, not Tra. That table gives the lowest RssNo per NumSejTra
        /// when TraInterface is built.
        /// </summary>
        public const string NOM_TABLE_TRA = "NoRpssNoLigne";
        public const string NOM_TABLE_TRA_NAME = "Tra";
        public const string NOM_TABLE_TRA_ARCHIVE_COMP_NAME = "TraArchiveComp";
        public const string NOM_TABLE_TRA_INTERFACE_COMP_NAME = "TraInterfaceComp";
        public const string NOM_TABLE_TRA_ANO_ARCHIVE_COMP_NAME = "TraAnoArchiveComp";
        public const string NOM_TABLE_TRA_ANO_INTERFACE_COMP_NAME = "TraAnoInterfaceComp";
        public const string NOM_TABLE_LEG = "Leg";

        #endregion

        #region Tables RAPSS

        public const string NOM_TABLE_TRA_RAPSS_ARCHIVE = "RapssArchive";
        public const string NOM_TABLE_TRA_RAPSS_INTERFACE = "RapssInterface";
        /// <summary>
        /// These two comp tables are the rows that get grouped by CleRpss into TraArchive and
        /// TraInterface. RapssInterfaceComp is then joined again to find modified and deleted RPSS.
        /// </summary>
        public const string NOM_TABLE_TRA_RAPSS_ARCHIVE_COMP = "RapssArchiveComp";
        public const string NOM_TABLE_TRA_RAPSS_INTERFACE_COMP = "RapssInterfaceComp";

        #endregion

        #region Tables ANO

        public const string NOM_TABLE_ANO_COMP_NAME = "AnoComp";
        public const string NOM_TABLE_ANO_ARCHIVE_COMP = "AnoArchiveComp";
        public const string NOM_TABLE_ANO_INTERFACE_COMP = "AnoInterfaceComp";
        public const string NOM_TABLE_ANO_ARCHIVE_COMP_TEMP = "AnoArchiveCompTemp";
        public const string NOM_TABLE_ANO_INTERFACE_COMP_TEMP = "AnoInterfaceCompTemp";

        #endregion

        #region Tables médicaments

        public const string NOM_TABLE_MED_ARCHIVE_TEMP = "MedArchiveTemp";
        public const string NOM_TABLE_MED_INTERFACE_TEMP = "MedInterfaceTemp";
        /// <summary>
        /// Each archive/interface pair in this region holds the same string, so both names point to
        /// one table.
        /// </summary>
        public const string NOM_TABLE_TRA_RAPSS_ARCHIVE_COMP_MEDECIN = "MedpmsiSej";
        public const string NOM_TABLE_TRA_RAPSS_INTERFACE_COMP_MEDECIN = "MedpmsiSej";
        public const string NOM_TABLE_MAP_ARCHIVE_COMP_MEDECIN = "MedpmsiMap";
        public const string NOM_TABLE_MAP_INTERFACE_COMP_MEDECIN = "MedpmsiMap";
        public const string NOM_TABLE_MAD_ARCHIVE_COMP_MEDECIN = "MedpmsiMad";
        public const string NOM_TABLE_MAD_INTERFACE_COMP_MEDECIN = "MedpmsiMad";

        #endregion

        #region Colonnes

        /// <summary>
        /// ASI_p1 and DIR_p1, together with NoDuree, are the fields whose trimmed values are
        /// compared between archive and update to mark an RPSS as modified.
        /// </summary>
        public const string NOM_LIGNE_ASI_P1 = "ASI_p1";
        public const string NOM_LIGNE_DIR = "DIR_p1";

        #endregion
    }
}
