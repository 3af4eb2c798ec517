namespace StringLookup
{
    public partial class StringTable
    {
        #region Base de réindexation (DatabaseSetup.DatabaseInitializer)

        // Tables lues par InterfaceMigration.FileReindexer : rapss, prestation, passage, anonymisationPrestations,
        // anonymisationfiness, corresptableunique. Elles sont tirées de LignesFichiers, où l'import range chaque ligne
        // des fichiers PMSI (Fichier = RapssInterface, RapssArchive, LegInterface, LegArchive, AnoInterface, AnoArchive,
        // MedInterface, MedArchive ; NoLigne compté depuis 1). Les positions suivent celles de FileReindexer
        // (substr compte depuis 1 : Substring(21, 5) s'écrit substr(Ligne, 22, 5)).

        private static readonly string[] chainesReindexation =
        {
            // InitializeDatabases
            "Échec SQLite : ",
            // CreateMainTables : chaîne de connexion (suivie de paramSQLite.connectionSQLite)
            "Data Source =",
            // Suppression des tables principales
            "DROP TABLE IF EXISTS rapss;DROP TABLE IF EXISTS anonymisationfiness;",
            // Lignes des fichiers PMSI (remplie par l'import : Fichier, NoLigne, Ligne)
            "CREATE TABLE IF NOT EXISTS LignesFichiers (",
            "Fichier, NoLigne INT, Ligne)",
            // Index des lignes par fichier
            "CREATE INDEX IF NOT EXISTS idxLignesFic ON ",
            "LignesFichiers (Fichier)",
            // Lignes vides ou sans fichier
            "DELETE FROM LignesFichiers WHERE Fichier IS",
            " NULL OR length(Ligne) < 10",
            // Correspondance des identifiants : code d'origine -> numéro fictif
            "CREATE TABLE anonymisationfiness (nofinoriginal TEXT PRIMARY KEY, nofinfictif INTEGER NOT NULL UNIQUE, nofiness TEXT, origine TEXT NOT NULL)",
            // Identifiants du RAPSS de la mise à jour (numérotés dans l'ordre des codes)
            "INSERT INTO anonymisationfiness (nofinoriginal,nofinfictif,nofiness,origine) SELECT ",
            "code, n + row_number() OVER (ORDER BY code ASC), finessgeo, 'RapssInterface' FROM (SELECT count(*) AS ",
            "n FROM anonymisationfiness) t, (",
            "SELECT substr(Ligne, 22, 5) AS code, min(substr(",
            "Ligne, 1, 9)) AS finessgeo FROM LignesFichiers",
            " WHERE Fichier = 'RapssInterface' GROUP BY code) WHERE",
            " code NOT IN (SELECT nofinoriginal FROM anonymisationfiness) ORDER BY 2    ",
            // Identifiants du RAPSS de l'archive absents de la mise à jour
            "INSERT INTO anonymisationfiness (nofinoriginal, nofinfictif, nofiness, origine)   ",
            "SELECT code, n + rank() OVER (ORDER BY code), finessgeo, 'RapssArchive' FROM (SELECT count(*) n FROM  ",
            "anonymisationfiness) t, (SELECT ",
            "substr(Ligne, 22, 5) AS code, min(substr(Ligne, ",
            "1, 9)) AS finessgeo FROM LignesFichiers WHERE ",
            "Fichier = 'RapssArchive' AND length(Ligne) > 115 GROUP",
            " BY code) WHERE code NOT IN (SELECT nofinoriginal FROM anonymisationfiness)",
            // Médicaments : identifiants du fichier MED de la mise à jour
            "INSERT INTO anonymisationfiness (nofinoriginal, nofinfictif, origine) SELECT code,",
            " n + rank() OVER (ORDER BY code ASC), 'MedInterface' FROM (SELECT count(*) n FROM anonymisationfiness)",
            " AS t, (SELECT DISTINCT substr(",
            "Ligne, 18, 5) AS code FROM LignesFichiers WHERE",
            " Fichier = 'MedInterface' AND length(Ligne) >",
            " 21) AS c WHERE code NOT IN (SELECT nofinoriginal FROM anonymisationfiness)",
            // Médicaments : identifiants du fichier MED de l'archive
            "INSERT INTO anonymisationfiness (nofinoriginal, nofinfictif, origine) SELECT code,",
            " n + row_number() OVER (ORDER BY code), 'MedArchive' FROM (SELECT count(*) n FROM anonymisationfiness)",
            " AS t, (SELECT DISTINCT substr(",
            "Ligne, 18, 5) AS code FROM LignesFichiers WHERE",
            " Fichier = 'MedArchive' AND length(Ligne) >= ",
            "22) AS c WHERE code NOT IN (SELECT nofinoriginal FROM anonymisationfiness) ",
            // Médicaments : lignes MED et leur clé anonymisée (RepMedFic)
            "INSERT OR REPLACE INTO RepMedFic (IdeEnrgMed, egaActeOrigine, egaActeSum) SELECT  ",
            "l.rowid, substr(l.Ligne, 18, 13), printf('%05d',a.nofinfictif) || substr(l.Ligne, 23, 8) FROM ",
            "LignesFichiers AS l INNER JOIN",
            " anonymisationfiness AS a ON a.nofinoriginal =",
            " substr(l.Ligne, 18, 5) WHERE l.Fichier IN (",
            "'MedInterface', 'MedArchive') AND length(l.Ligne) >= 30 ORDER BY 1, 2",
            // Lignes RAPSS de la mise à jour (compteur = numéro de ligne, sans type pour garder la comparaison compteur <> norum en texte)
            "CREATE TABLE rapss (compteur, finessgeo TEXT, nofiness TEXT, nolisterss TEXT, norum TEXT, moi CHAR(2), annee TEXT, numbenef INTEGER NOT NULL)",
            // Remplissage de rapss
            "INSERT INTO rapss (compteur,finessgeo,nofiness,nolisterss,norum,moi,annee,numbenef)  ",
            "SELECT l.NoLigne AS compteur, substr(l.Ligne,1,9), printf('%05d',a.nofinfictif), substr(l.Ligne, 22, 5), substr(l.Ligne, 63, 4),",
            " substr(l.Ligne,111,2), substr(l.Ligne,",
            "113,4), a.nofinfictif AS numbenef FROM LignesFichiers l",
            " INNER JOIN anonymisationfiness a ON a.nofinoriginal = substr(l.Ligne, 22, ",
            "5) WHERE l.Fichier = 'RapssInterface' AND length(l.Ligne) >= 116 ORDER BY 1",
            // Index de rapss
            "CREATE INDEX idxRapssCompteur ON rapss (compteur);CREATE INDEX idxRapssCleLigne ON rapss (nolisterss, norum, annee)",
            // Index des clés LEG et remise à 00 des mois invalides
            "CREATE INDEX IF NOT EXISTS idxLegCles ON LignesFichiers",
            " (Fichier, substr(Ligne, 19, 15));UPDATE rapss SET ",
            "moi = '00' WHERE NOT (CAST(",
            "moi AS INT) BETWEEN 1 AND 12); ",
            // Suppression des tables de référence, index de rapss par identifiant
            "DROP TABLE IF EXISTS anonymisationPrestations; DROP TABLE IF EXISTS corresptableunique; CREATE INDEX idxRapssNofiness ON rapss (nofiness, annee, moi, compteur);",
            // Identifiants des fichiers LEG et ANO de la mise à jour encore absents
            "INSERT INTO anonymisationfiness (nofinoriginal, nofinfictif, origine) SELECT code, n + rank()  ",
            "OVER (ORDER BY min(ordre), code), iif(min(ordre) = 1, 'LegInterface', 'AnoInterface') AS origine FROM (SELECT count(*) AS n FROM anonymisationfiness), (SELECT substr(Ligne, 19, 5) AS code, 1 AS ordre ",
            "FROM LignesFichiers WHERE Fichier = 'LegInterface'",
            " AND length(Ligne) > 22 UNION ALL SELECT substr(Ligne, 60, 5), 2  ",
            "FROM LignesFichiers WHERE Fichier = 'AnoInterface') WHERE code NOT IN (SELECT nofinoriginal FROM anonymisationfiness) GROUP BY code",
            // Message d'erreur des tables principales
            "Impossible de créer les tables principales de réindexation (tables rapss et anonymisationfiness) dans SQLite. ",
            "Le traitement HAD s'arrête.",
            "Réindexation : échec de la création des tables principales",
            // CreateSupportTables
            "Data Source =",
            // Prestations LEG (type 390 ; typestjcour A si la ligne est dans l'archive, sinon N)
            "DROP TABLE IF EXISTS prestation;CREATE TABLE prestation (nofiness TEXT NOT NULL, nofhs TEXT, nolist TEXT, noluc TEXT, type INT, typestjcour TEXT, noligne INT)",
            // Remplissage de prestation
            "INSERT INTO prestation (nofiness, nofhs, nolist, noluc, type, typestjcour, noligne) SELECT   ",
            "printf('%05d', a.nofinfictif), substr(l.Ligne, 19, 5), substr(l.Ligne, 25, 4), substr(l.Ligne, 30, 4), 390, iif(EXISTS(SELECT 1 FROM LignesFichiers ",
            "x WHERE x.Fichier = 'LegArchive' ",
            "AND substr(x.Ligne, 19, 15) = substr(l.Ligne, 19,",
            " 15)), 'A', 'N'), l.NoLigne FROM LignesFichiers",
            " l INNER JOIN anonymisationfiness a ON a.nofinoriginal ",
            "= substr(l.Ligne, 19, 5) AND Fichier",
            " = 'LegInterface' WHERE length(l.Ligne) >= 33 ORDER BY l.NoLigne ASC ",
            // Index de prestation
            "CREATE INDEX idxPrestationCleLigne ON prestation (type, nofiness, nofhs, nolist, noluc, noligne)",
            // Passages par identifiant (moislentgrave = dernier mois MMAAAA, 000000 sans passage RAPSS)
            "DROP TABLE IF EXISTS passage; CREATE TABLE passage (nofinesslegal TEXT PRIMARY KEY, moislentgrave TEXT NOT NULL, moisdebut TEXT, nbrapss INTEGER, nbprest INTEGER);",
            // Index de prestation et de passage
            "CREATE INDEX idxPrest ON prestation (nofiness, ",
            "type); CREATE INDEX idxPassages ON passage ",
            "(moislentgrave)",
            // Remplissage de passage
            "INSERT INTO passage(nofinesslegal, moislentgrave, moisdebut, nbrapss, nbprest) SELECT f.nofiness,",
            " ifnull(substr(max(r.am), 5, 2) || substr(max(r.am), 1, 4), '000000'), ifnull(substr(min(r.am), 5, 2) || substr(min(r.am), 1, 4), '000000'), (SELECT",
            " count(*) FROM rapss AS x WHERE x.nofiness = f.nofiness), ",
            "(SELECT count(*) FROM prestation WHERE type =  ",
            "390 AND nofiness = f.nofiness) FROM (SELECT  ",
            "nofiness FROM prestation UNION SELECT nofiness FROM  ",
            "rapss) f LEFT JOIN (SELECT nofiness, annee || moi AS am FROM",
            " rapss WHERE moi <> '00') AS r ON r.nofiness = f.nofiness GROUP BY f.nofiness ",
            // Message d'erreur des tables de support
            "Impossible de créer les tables de support de la réindexation (tables prestation et passage) en base SQLite. ",
            "Le traitement HAD s'arrête.",
            "Réindexation : création des tables de support impossible",
            // CreateReferenceTables
            "Data Source =",
            // Libellés des codes employés par la réindexation
            "CREATE TABLE IF NOT EXISTS referentielcodes (code TEXT UNIQUE, libelle);",
            "INSERT OR IGNORE INTO referentielcodes VALUES (",
            "'390', 'Ligne du fichier LEG')",
            "INSERT OR IGNORE INTO referentielcodes VALUES (",
            "'SECVAR', 'Clé ANO de la mise à jour')",
            "INSERT OR IGNORE INTO referentielcodes VALUES (",
            "'securite', 'Clé ANO de l''archive seule')",
            "INSERT OR IGNORE INTO referentielcodes VALUES (",
            "'000000', 'Identifiant sans mois de passage')",
            // Correspondances d'origine et fictives de toutes les clés (table unique)
            "INSERT OR IGNORE INTO referentielcodes VALUES (",
            "'N', 'Ligne LEG absente de l''archive, sinon A')",
            // Index de corresptableunique
            "CREATE TABLE corresptableunique (cle INTEGER, correspfictive TEXT, nofhsfictif TEXT, nolistfictif, nolucfictif, annee, nofs TEXT, canonoriginal TEXT, UNIQUE (nofs, canonoriginal));",
            "CREATE INDEX idxCorrespCleFict ON corresptableunique (cle)",
            // Clés ANO
            "CREATE INDEX idxCorrespFichier ON corresptableunique (nofs, cle)",
            // Clés ANO de la mise à jour : SECVAR
            "CREATE TABLE anonymisationPrestations (compteur INT, CleAno TEXT, NumAnon TEXT, reference);",
            // Clés ANO seulement dans l'archive : securite (la clé d'origine est gardée)
            "INSERT INTO anonymisationPrestations (compteur,CleAno,NumAnon,reference) SELECT row_number() OVER(ORDER ",
            "BY min(l.NoLigne)), printf('%05d',nofinfictif), nofinoriginal, 'SECVAR' FROM LignesFichiers l JOIN anonymisationfiness a ON nofinoriginal = substr(l.Ligne,60,5) WHERE l.Fichier = 'AnoInterface' ",
            "GROUP BY nofinoriginal ORDER BY 1 ASC",
            // Correspondances LEG
            "INSERT INTO anonymisationPrestations (compteur, CleAno, NumAnon, reference) SELECT n + row_number() OVER",
            " (ORDER BY debut), code, code, 'securite' FROM (SELECT count(*) AS n FROM anonymisationPrestations), (SELECT substr(Ligne,60,5) AS code, min(NoLigne) AS debut FROM LignesFichiers WHERE Fichier = 'AnoArchive' AND length(Ligne) >= 64 GROUP BY 1) WHERE code NOT ",
            "IN (SELECT NumAnon FROM ",
            "anonymisationPrestations) ORDER BY 1 ASC",
            // Correspondances MED
            "INSERT OR IGNORE INTO corresptableunique (cle,correspfictive,nofhsfictif,nolistfictif,nolucfictif,annee,",
            "nofs,canonoriginal) SELECT a.nofinfictif AS cle, printf('%05d',a.nofinfictif) || substr(l.Ligne,25,4) || substr(l.Ligne,30,4), printf('%05d',a.nofinfictif), substr(l.Ligne,25,4), substr(l.Ligne,",
            "30,4), ifnull(substr(p.moislentgrave,3),''), l.Fichier, substr(l.Ligne,19,",
            "5) || substr(l.Ligne,25,4) || substr(l.Ligne,30,4) FROM ",
            "LignesFichiers l INNER JOIN anonymisationfiness a ",
            "ON a.nofinoriginal = substr(l.Ligne,19,5) LEFT OUTER JOIN ",
            "passage AS p ON p.nofinesslegal = printf('%05d',a.nofinfictif) WHERE l.Fichier IN (",
            "'LegInterface','LegArchive') ORDER BY ",
            "a.nofinfictif, l.Fichier, l.NoLigne",
            // Correspondances RAPSS
            "INSERT OR IGNORE INTO corresptableunique (cle,correspfictive,nofhsfictif,nolistfictif,nolucfictif,annee,",
            "nofs,canonoriginal) SELECT a.nofinfictif AS cle, printf('%05d',a.nofinfictif) || substr(l.Ligne,23,4) || substr(l.Ligne,27,4), printf('%05d',a.nofinfictif), substr(l.Ligne,23,4), substr(l.Ligne,",
            "27,4), ifnull(substr(p.moislentgrave,3), ''), l.Fichier, substr(l.Ligne,18,13)",
            " AS canonoriginal FROM LignesFichiers l INNER JOIN anonymisationfiness AS a ON ",
            "a.nofinoriginal = substr(l.Ligne,18,5)",
            " LEFT OUTER JOIN passage AS p ON ",
            "p.nofinesslegal = printf('%05d',a.nofinfictif) WHERE l.Fichier IN ('MedInterface', 'MedArchive') AND length(l.Ligne) >= 30 ORDER BY l.NoLigne ",
            // Correspondances ANO
            "INSERT OR IGNORE INTO corresptableunique (cle,correspfictive,nofhsfictif,nolistfictif,nolucfictif,annee,",
            "nofs,canonoriginal) SELECT DISTINCT a.nofinfictif AS cle, printf('%05d',a.nofinfictif) || substr(l.Ligne,63,4) || substr(l.Ligne,113,4), printf('%05d',a.nofinfictif), substr(l.Ligne,63,4),      ",
            "substr(l.Ligne,113,4), substr(l.Ligne,113,4), l.Fichier, substr(l.Ligne,22,5) ",
            "|| substr(l.Ligne,63,4) || substr(l.Ligne,113,4) FROM LignesFichiers AS l ",
            "INNER JOIN anonymisationfiness AS a ON",
            " a.nofinoriginal = substr(l.Ligne,22,5) WHERE l.Fichier IN ('RapssInterface','RapssArchive') AND length(l.Ligne) >= 116 ORDER BY l.NoLigne ASC",
            "INSERT OR IGNORE INTO corresptableunique (cle,correspfictive,nofhsfictif,nolistfictif,nolucfictif,annee,",
            "nofs,canonoriginal) SELECT a.nofinfictif, printf('%05d',a.nofinfictif), printf('%05d',a.nofinfictif), NULL, NULL, substr(p.moislentgrave,3), l.Fichier, substr(l.Ligne,60,5) FROM     ",
            "LignesFichiers l JOIN anonymisationfiness a ON a.nofinoriginal = substr(l.Ligne,60,",
            "5) LEFT OUTER JOIN passage p ON p.nofinesslegal = printf('%05d',a.nofinfictif) ",
            " WHERE l.Fichier IN ('AnoInterface', ",
            "'AnoArchive') AND length(l.Ligne)",
            " > 63 AND a.nofinoriginal IN (SELECT",
            " s.NumAnon FROM anonymisationPrestations s) GROUP BY l.Fichier, substr(l.Ligne,60,5)  ",
            // Message d'erreur des tables de référence
            "Impossible de créer les tables de référence (anonymisationPrestations, corresptableunique) en base SQLite. ",
            "Le traitement HAD s'arrête.",
            "Réindexation : échec de la création des tables de référence"
        };

        #endregion
    }
}
