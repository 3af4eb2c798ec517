/*
 * Holds the SQLite text for comparing the ePMSI archive with the PAPRICA update. Each group of
 * strings opens with the two halves of a connection string, then gives its SQL pieces, an error
 * format and a caption. The groups depend on each other's tables. RpssModifies needs TraArchive.
 * The hospital group needs TraArchive, TraInterface and RpssModifies. The anonymous-number group
 * needs AnoModifies, which the hospital group creates.
 */
namespace StringLookup
{
    public partial class StringTable
    {
        #region Base de l'archive (DatabaseSetup.DatabaseInitializer)

        /// <summary>
        /// TraArchive and TraInterface keep one row per RPSS, keyed by HashNumSej and NumSejTra
        /// joined with ' - ' and unique-indexed on that key. For example, archive rows with rowids
        /// 4, 7 and 9 that share one key give a single row with NoLigne 4 and NbLignes 3. Rows with
        /// a null NumSejTra are left out. Etat becomes 'M' when the trimmed ASI_p1, DIR_p1 or
        /// NoDuree differs; IS NOT treats two NULLs as equal. Etat becomes 'S' when no update row
        /// has the same pair. AnoModifies keeps one row per non-null NumSej whose hash differs.
        /// </summary>
        private static readonly string[] chainesBaseArchive =
        {
            // CreateArchiveSchema : table TraArchive des RPSS de l'archive (depuis RapssArchiveComp et HospPmsi)
            "Data Source=",
            ";Version=3;New=False;Compress=True;",
            "CREATE INDEX IF NOT EXISTS idxHospPmsiHashSej ON HospPmsi (HashNumSej, NumSej); DROP TABLE IF EXISTS TraArchive",
            "CREATE TABLE TraArchive AS SELECT r.ASI_p1, r.DIR_p1, r.NoDuree, ",
            "ifnull(r.HashNumSej, '') || ' - ' || ifnull(r.NumSejTra, '') AS CleRpss, r.HashNumSej, r.NumSejTra, min(r.rowid) AS NoLigne, count(*) AS NbLignes,",
            " (SELECT min(rtrim(NumSej)) FROM HospPmsi h WHERE h.HashNumSej",
            " = r.HashNumSej) AS NumSej, CAST(NULL AS integer) AS RssNo, ",
            "'' AS Etat FROM RapssArchiveComp r WHERE r.NumSejTra IS NOT NULL",
            " GROUP BY CleRpss ORDER BY NoLigne; CREATE INDEX idxTraArchiveNumSej ON ",
            "TraArchive (NumSej);  CREATE UNIQUE INDEX ",
            "idxTraArchiveCle ON TraArchive (CleRpss)",
            "; CREATE INDEX idxEtat ON TraArchive (Etat);",
            "Erreur lors de la création de la table TraArchive (RPSS de l'archive) dans la base SQLite :{0}{0}{1}",
            "Création des tables de l'archive ePMSI",

            // SyncSejourCounter : table RpssModifies, compteur des RPSS modifiés, état 'M' / 'S' de TraArchive
            "Data Source=",
            ";Version=3;New=False;Compress=True;",
            "DROP TABLE IF EXISTS RpssModifies; CREATE INDEX idxRapssIntComp ON RapssInterfaceComp (HashNumSej, NumSejTra);",
            "CREATE TABLE RpssModifies AS SELECT a.NoLigne, a.NumSej, a.RssNo,",
            " a.CleRpss, a.NumSejTra, a.HashNumSej, 'M' AS Etat, a.ASI_p1 AS ASI_p1Archive, i.ASI_p1 AS ASI_p1, a.DIR_p1 AS DIR_p1Archive, i.DIR_p1 AS DIR_p1, ",
            "a.NoDuree AS NoDureeArchive, i.NoDuree AS NoDuree ",
            "FROM TraArchive a INNER JOIN RapssInterfaceComp i ON (i.HashNumSej",
            " = a.HashNumSej AND i.NumSejTra = a.NumSejTra) WHERE a.Etat IN (",
            "'', 'M') AND (trim(a.ASI_p1) IS NOT trim(i.ASI_p1) OR trim(a.DIR_p1) IS ",
            "NOT trim(i.DIR_p1) OR trim(a.NoDuree) IS NOT trim(i.NoDuree)) GROUP BY a.CleRpss",
            "SELECT COUNT(*) FROM RpssModifies",
            "UPDATE TraArchive SET Etat = 'M' WHERE ifnull(Etat, '') <> 'M' AND CleRpss IN (SELECT CleRpss FROM RpssModifies)",
            "UPDATE TraArchive SET Etat = 'S' WHERE NOT EXISTS (SELECT 1 FROM ",
            "RapssInterfaceComp AS i WHERE i.HashNumSej = TraArchive.HashNumSej AND i.NumSejTra = TraArchive.NumSejTra LIMIT 1);",
            "Erreur lors de la recherche des RPSS modifiés entre l'archive et la mise à jour PAPRICA :",
            "Recherche des RPSS modifiés - LAMDA-HAD",

            // CreateInterfaceSchema : table TraInterface des RPSS de la mise à jour (RapssInterfaceComp, HospPmsiInterface, NoRpssNoLigne)
            "Data Source=",
            ";Version=3;New=False;Compress=True;",
            "CREATE INDEX IF NOT EXISTS idxNoRpssLigne ON NoRpssNoLigne (NumSejTra, RssNo); DROP TABLE IF EXISTS TraInterface",
            "CREATE TABLE TraInterface AS SELECT r.ASI_p1, r.DIR_p1, r.NoDuree,",
            " ifnull(r.HashNumSej, '') || ' - ' || ifnull(r.NumSejTra, '') AS CleRpss, r.HashNumSej, r.NumSejTra, min(r._rowid_) AS NoLigne, h.NumSej, ",
            "count(*) AS NbLignes, (SELECT min(n.RssNo) FROM NoRpssNoLigne ",
            "n WHERE n.NumSejTra = r.NumSejTra) AS RssNo, '' AS Etat FROM",
            " RapssInterfaceComp r LEFT JOIN (SELECT p.HashNumSej, min(rtrim(",
            "p.NumSej)) AS NumSej FROM HospPmsiInterface p GROUP BY p.HashNumSej) h  ",
            "USING (HashNumSej) WHERE r.NumSejTra IS NOT ",
            "NULL GROUP BY CleRpss; CREATE UNIQUE INDEX",
            " idxTraInterfaceCle ON TraInterface (CleRpss);",
            "Erreur lors de la création de la table TraInterface des RPSS de la mise à jour par PAPRICA :{0}{0}{1}",
            "Création des tables - Mise à jour (HAD)",

            // CreateHospitalSchema : tables RpssSupprimes, RpssNouveaux et AnoModifies
            "Data Source=",
            ";Version=3;New=False;Compress=True;",
            "DROP TABLE IF EXISTS AnoModifies; DROP TABLE IF EXISTS AnoModifiesComp;",
            "CREATE TABLE RpssSupprimes AS SELECT *",
            " FROM TraArchive WHERE Etat = 'S' ORDER BY ",
            "NoLigne;  UPDATE TraInterface SET Etat = 'N' WHERE ",
            "CleRpss NOT IN (SELECT CleRpss FROM TraArchive); CREATE ",
            "TABLE RpssNouveaux AS SELECT * FROM TraInterface t WHERE t.Etat = 'N'",
            "UPDATE RpssModifies AS m SET NumSej = ",
            "ifnull(m.NumSej, t.NumSej), RssNo = t.RssNo",
            " FROM TraInterface t WHERE t.CleRpss = m.CleRpss; UPDATE",
            " TraInterface SET Etat = 'M' WHERE Etat = '' AND CleRpss",
            " IN (SELECT CleRpss FROM RpssModifies m);",
            "CREATE TABLE AnoModifies",
            " AS SELECT rtrim(i.NumSej) AS Num",
            "Sej, a.HashNumSej AS HashArchive, i.HashNumSej AS",
            " HashInterface FROM HospPmsiI",
            "nterface i JOIN HospPmsi a ON a.NumSej = i.NumSej WHER",
            "E a.HashNumSej <> i.HashNumSej ORDER BY 1;",
            "DELETE FROM AnoModifies WHERE N",
            "umSej NOT IN (SELECT NumSej FROM (SELECT Nu",
            "mSej FROM TraInterface ",
            "UNION SELECT NumSej FROM TraArchive) WHERE NumSej IS NOT NULL)",
            "Erreur lors de la recherche des RPSS supprimés et des RPSS ajoutés :{0}{0}{1}",
            "Recherche des RPSS supprimés/nouveaux",

            // SyncModifiedCounter : compteur des numéros anonymes modifiés, table AnoModifiesComp
            "Data Source=",
            ";Version=3;New=False;Compress=True;",
            "DELETE FROM AnoModifies WHERE rowid NOT IN (SELECT min(rowid) FROM AnoModifies GROUP BY NumSej) OR NumSej IS NULL;",
            "SELECT COUNT(*) FROM AnoModifies",
            "CREATE INDEX IF NOT EXIST",
            "S idxTraInterfaceNumSej ON TraInterface (NumSej)",
            "CREATE TABLE AnoModifiesComp AS SELECT 'Interface' AS Origine, t.No",
            "Ligne, t.NumSej, t.NumSejTra, t.HashNumSej, t.RssNo, m.HashArchive, m.HashInterface FROM ",
            "AnoModifies m JOIN TraInterfa",
            "ce t ON t.NumSej = m.NumSej ORDER BY NoLigne",
            "INSERT INTO AnoModifiesComp SELECT 'Archive', a.NoLigne, a.NumSe",
            "j, a.NumSejTra, a.HashNumSej, a.RssNo, m.HashArchive, m.HashInterface FROM AnoModifies m JOIN TraArchive a ON",
            " a.NumSej = m.NumSej",
            "Erreur lors de la recherche des numéros anonymes différents entre l'archive e-PMSI et la mise à jour",
            " de PAPRICA (AnoModifies) :",
            "Recherche des numéros anonymes modifiés",
        };

        #endregion
    }
}
