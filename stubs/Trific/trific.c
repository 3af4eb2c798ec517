/*
 * Trific : remplaçant simple de la bibliothèque native Trific.dll, le trieur de
 * fichiers texte que FileExport.ExportValidator appelle par
 *     [DllImport("Trific.dll", EntryPoint = "trific")]
 *     int trific(string scriptPath, out ulong fileSize, out ulong errorSize);
 *
 * Il lit le script de tri écrit par ExportValidator, trie les lignes du fichier
 * d'entrée (enregistrements à positions fixes) sur les clés nommées, écrit le
 * fichier trié et rend la taille du fichier trié et celle du fichier des rejets.
 * Un fichier des rejets non vide signale une erreur à l'appelant.
 *
 * Le script, une instruction par ligne :
 *     INFILE = "chemin du fichier à trier"
 *     OUTFILE = "chemin du fichier trié"
 *     (TYPE, ERRFILE) = ("TEXT", "Rejet.txt")
 *     KEY (POS, LEN) = 9, 5
 *     KEY (POS, LEN) = 14, 4
 *   - les clés sont prises dans l'ordre du script ; POS est compté depuis 0,
 *     en caractères, comme String.Substring ; LEN est la longueur de la clé ;
 *   - les clés se comparent octet par octet, en ordre croissant ; le tri est
 *     stable (à clés égales, l'ordre du fichier d'entrée est gardé) ;
 *   - TYPE "TEXT" : une ligne par enregistrement, terminée par CR LF ou LF ;
 *   - ERRFILE : fichier des rejets (chemin relatif au dossier du script,
 *     "Rejet.txt" s'il n'est pas donné). Il est vidé à chaque appel ; il reçoit
 *     les lignes trop courtes pour une clé (elles ne vont pas dans le fichier
 *     trié) et les erreurs de script ou de fichier ;
 *   - une ligne vide ou commençant par # est ignorée ; les chemins peuvent
 *     employer \ ou / ;
 *   - une marque d'ordre des octets UTF-8 en tête du script ou du fichier à
 *     trier est ignorée (elle est recopiée en tête du fichier trié).
 *
 * Valeur rendue : 0 si tout va bien, 1 script illisible ou incomplet,
 * 2 fichier d'entrée illisible, 3 fichier trié impossible à écrire,
 * 4 lignes rejetées.
 *
 * Construction (bibliothèque partagée posée à côté de l'exécutable) :
 *     gcc -shared -fPIC -O2 -Wall -o libTrific.so trific.c
 * Essai en ligne de commande :
 *     gcc -DTRIFIC_MAIN -O2 -Wall -o trific trific.c && ./trific script.txt
 */

#include <ctype.h>
#include <errno.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#ifdef _WIN32
#define TRIFIC_EXPORT __declspec(dllexport)
#define TRIFIC_CALL __cdecl
#define SEPARATEUR '\\'
#else
#include <dirent.h>
#include <strings.h>
#include <sys/stat.h>
#define TRIFIC_EXPORT __attribute__((visibility("default")))
#define TRIFIC_CALL
#define SEPARATEUR '/'
#endif

#define MAX_CLES 8
#define MAX_CHEMIN 4096

typedef struct
{
    long position;
    long longueur;
} Cle;

typedef struct
{
    char entree[MAX_CHEMIN];
    char sortie[MAX_CHEMIN];
    char rejets[MAX_CHEMIN];
    char type[32];
    Cle cles[MAX_CLES];
    int nbCles;
} Script;

typedef struct
{
    char *texte;        /* la ligne, sans sa fin de ligne */
    size_t longueur;    /* en octets */
    size_t rang;        /* rang dans le fichier d'entrée, pour un tri stable */
    const char *cle[MAX_CLES];        /* début de chaque clé dans la ligne */
    size_t longueurCle[MAX_CLES];     /* longueur de chaque clé, en octets */
} Ligne;

static const Script *scriptCourant = NULL;

/* Messages du fichier des rejets, gardés en mémoire jusqu'à la fin de l'appel */
static char *rejets = NULL;
static size_t tailleRejets = 0;
static size_t capaciteRejets = 0;
static int rejetsPerdus = 0;

/* ---------------------------------------------------------------- rejets */

static void Rejet(const char *format, ...)
{
    char message[MAX_CHEMIN + 512];
    va_list args;
    int n;

    va_start(args, format);
    n = vsnprintf(message, sizeof message, format, args);
    va_end(args);
    if (n < 0)
        return;
    if ((size_t)n >= sizeof message)
        n = (int)sizeof message - 1;
    message[n++] = '\n';

    if (tailleRejets + (size_t)n > capaciteRejets)
    {
        size_t capacite = capaciteRejets == 0 ? 4096 : capaciteRejets;
        char *nouveau;
        while (capacite < tailleRejets + (size_t)n)
            capacite *= 2;
        nouveau = (char *)realloc(rejets, capacite);
        if (nouveau == NULL)
        {
            rejetsPerdus = 1;
            return;
        }
        rejets = nouveau;
        capaciteRejets = capacite;
    }
    memcpy(rejets + tailleRejets, message, (size_t)n);
    tailleRejets += (size_t)n;
}

/* --------------------------------------------------------------- chemins */

/* Remplace les séparateurs \ et / par celui du système */
static void NormaliseChemin(char *chemin)
{
    char *p;
    for (p = chemin; *p; p++)
    {
        if (*p == '\\' || *p == '/')
            *p = SEPARATEUR;
    }
}

static int EstAbsolu(const char *chemin)
{
#ifdef _WIN32
    return chemin[0] == '\\' || chemin[0] == '/' || (chemin[0] != '\0' && chemin[1] == ':');
#else
    return chemin[0] == '/';
#endif
}

/* Chemin relatif au dossier du script */
static void CheminDepuisScript(char *resultat, size_t taille, const char *script, const char *chemin)
{
    const char *fin;
    size_t n;

    if (EstAbsolu(chemin))
    {
        snprintf(resultat, taille, "%s", chemin);
        return;
    }
    fin = strrchr(script, SEPARATEUR);
    if (fin == NULL)
    {
        snprintf(resultat, taille, "%s", chemin);
        return;
    }
    n = (size_t)(fin - script) + 1;
    if (n >= taille)
        n = taille - 1;
    memcpy(resultat, script, n);
    resultat[n] = '\0';
    snprintf(resultat + n, taille - n, "%s", chemin);
}

#ifndef _WIN32
/*
 * Les chemins du programme sont écrits à la manière de Windows, où la casse
 * ne compte pas : si un élément du chemin n'existe pas tel quel, on cherche
 * dans son dossier un nom égal sans tenir compte de la casse.
 */
static void ResoudCasse(char *chemin)
{
    char resolu[MAX_CHEMIN];
    char copie[MAX_CHEMIN];
    char *element;
    char *suite;
    struct stat st;
    size_t lg;

    if (stat(chemin, &st) == 0)
        return;

    snprintf(copie, sizeof copie, "%s", chemin);
    lg = 0;
    resolu[0] = '\0';
    if (copie[0] == '/')
    {
        resolu[lg++] = '/';
        resolu[lg] = '\0';
    }

    for (element = copie; element != NULL && *element != '\0'; element = suite)
    {
        size_t lgElement;
        size_t debut = lg;

        while (*element == '/')
            element++;
        if (*element == '\0')
            break;
        suite = strchr(element, '/');
        if (suite != NULL)
            *suite++ = '\0';

        lgElement = strlen(element);
        if (lg + 1 + lgElement >= sizeof resolu)
            return;   /* chemin trop long : laissé tel quel */
        if (lg > 0 && resolu[lg - 1] != '/')
            resolu[lg++] = '/';
        debut = lg;
        memcpy(resolu + lg, element, lgElement + 1);
        lg += lgElement;

        if (stat(resolu, &st) != 0)
        {
            DIR *dossier;
            struct dirent *entree;

            resolu[debut] = '\0';
            dossier = opendir(debut > 0 ? resolu : ".");
            memcpy(resolu + debut, element, lgElement + 1);
            if (dossier == NULL)
                continue;
            while ((entree = readdir(dossier)) != NULL)
            {
                if (strlen(entree->d_name) == lgElement && strcasecmp(entree->d_name, element) == 0)
                {
                    memcpy(resolu + debut, entree->d_name, lgElement + 1);
                    break;
                }
            }
            closedir(dossier);
        }
    }
    snprintf(chemin, MAX_CHEMIN, "%s", resolu);
}
#else
static void ResoudCasse(char *chemin)
{
    (void)chemin;
}
#endif

/* ---------------------------------------------------------------- script */

static char *Trim(char *s)
{
    char *fin;
    while (*s && isspace((unsigned char)*s))
        s++;
    fin = s + strlen(s);
    while (fin > s && isspace((unsigned char)fin[-1]))
        *--fin = '\0';
    return s;
}

/* Découpe une liste de valeurs : "a", "b"  ou  ("a", "b")  ou  9, 5 */
static int LitValeurs(char *texte, char valeurs[][MAX_CHEMIN], int max)
{
    int n = 0;
    char *p = Trim(texte);
    size_t lg = strlen(p);

    if (lg >= 2 && p[0] == '(' && p[lg - 1] == ')')
    {
        p[lg - 1] = '\0';
        p++;
    }
    while (*p && n < max)
    {
        size_t i = 0;
        while (*p && isspace((unsigned char)*p))
            p++;
        if (*p == '"')
        {
            p++;
            while (*p && *p != '"')
            {
                if (i < MAX_CHEMIN - 1)
                    valeurs[n][i++] = *p;
                p++;
            }
            if (*p == '"')
                p++;
        }
        else
        {
            while (*p && *p != ',')
            {
                if (i < MAX_CHEMIN - 1)
                    valeurs[n][i++] = *p;
                p++;
            }
            while (i > 0 && isspace((unsigned char)valeurs[n][i - 1]))
                i--;
        }
        valeurs[n][i] = '\0';
        n++;
        while (*p && isspace((unsigned char)*p))
            p++;
        if (*p == ',')
            p++;
        else
            break;
    }
    return n;
}

/* Nom sans espaces, en majuscules : "(TYPE, ERRFILE)" donne "(TYPE,ERRFILE)" */
static void NomCompact(const char *texte, char *nom, size_t taille)
{
    size_t i = 0;
    for (; *texte && i < taille - 1; texte++)
    {
        if (!isspace((unsigned char)*texte))
            nom[i++] = (char)toupper((unsigned char)*texte);
    }
    nom[i] = '\0';
}

static int Affecte(Script *s, const char *nom, const char *valeur, int numLigne)
{
    if (strcmp(nom, "INFILE") == 0)
        snprintf(s->entree, sizeof s->entree, "%s", valeur);
    else if (strcmp(nom, "OUTFILE") == 0)
        snprintf(s->sortie, sizeof s->sortie, "%s", valeur);
    else if (strcmp(nom, "ERRFILE") == 0)
        snprintf(s->rejets, sizeof s->rejets, "%s", valeur);
    else if (strcmp(nom, "TYPE") == 0)
        snprintf(s->type, sizeof s->type, "%s", valeur);
    else
    {
        Rejet("Script, ligne %d : instruction inconnue %s", numLigne, nom);
        return 0;
    }
    return 1;
}

static int LitScript(const char *chemin, Script *s, char *texteErreur, size_t tailleErreur)
{
    FILE *f;
    char ligne[MAX_CHEMIN * 2];
    int numLigne = 0;
    int ok = 1;

    memset(s, 0, sizeof *s);
    snprintf(s->rejets, sizeof s->rejets, "Rejet.txt");
    snprintf(s->type, sizeof s->type, "TEXT");

    f = fopen(chemin, "rb");
    if (f == NULL)
    {
        snprintf(texteErreur, tailleErreur, "Script de tri illisible : %s (%s)", chemin, strerror(errno));
        return 0;
    }

    while (fgets(ligne, sizeof ligne, f) != NULL)
    {
        char *p = ligne;
        char *egal;
        char nom[256];
        char valeurs[8][MAX_CHEMIN];
        int nbValeurs;

        numLigne++;
        if (numLigne == 1 && (unsigned char)p[0] == 0xEF && (unsigned char)p[1] == 0xBB && (unsigned char)p[2] == 0xBF)
            p += 3;   /* marque d'ordre des octets UTF-8 */
        p = Trim(p);
        if (*p == '\0' || *p == '#')
            continue;

        egal = strchr(p, '=');
        if (egal == NULL)
        {
            Rejet("Script, ligne %d : signe = attendu : %s", numLigne, p);
            ok = 0;
            continue;
        }
        *egal = '\0';
        NomCompact(p, nom, sizeof nom);
        nbValeurs = LitValeurs(egal + 1, valeurs, 8);

        if (strncmp(nom, "KEY", 3) == 0)
        {
            char *finPos, *finLg;
            long pos, lg;
            if (nbValeurs != 2 || s->nbCles >= MAX_CLES)
            {
                Rejet("Script, ligne %d : clé attendue sous la forme KEY (POS, LEN) = position, longueur", numLigne);
                ok = 0;
                continue;
            }
            pos = strtol(valeurs[0], &finPos, 10);
            lg = strtol(valeurs[1], &finLg, 10);
            if (*finPos != '\0' || *finLg != '\0' || valeurs[0][0] == '\0' || valeurs[1][0] == '\0' || pos < 0 || lg <= 0)
            {
                Rejet("Script, ligne %d : position ou longueur de clé invalide (%s, %s)", numLigne, valeurs[0], valeurs[1]);
                ok = 0;
                continue;
            }
            s->cles[s->nbCles].position = pos;
            s->cles[s->nbCles].longueur = lg;
            s->nbCles++;
        }
        else if (nom[0] == '(')
        {
            /* plusieurs noms pour plusieurs valeurs : (TYPE,ERRFILE) = ("TEXT", "Rejet.txt") */
            char *noms = nom + 1;
            char *fin = strchr(noms, ')');
            int i = 0;
            char *element;
            if (fin != NULL)
                *fin = '\0';
            for (element = strtok(noms, ","); element != NULL; element = strtok(NULL, ","), i++)
            {
                if (i >= nbValeurs)
                {
                    Rejet("Script, ligne %d : valeur manquante pour %s", numLigne, element);
                    ok = 0;
                    break;
                }
                if (!Affecte(s, element, valeurs[i], numLigne))
                    ok = 0;
            }
        }
        else if (nbValeurs == 1)
        {
            if (!Affecte(s, nom, valeurs[0], numLigne))
                ok = 0;
        }
        else
        {
            Rejet("Script, ligne %d : une seule valeur attendue pour %s", numLigne, nom);
            ok = 0;
        }
    }
    fclose(f);

    NormaliseChemin(s->entree);
    NormaliseChemin(s->sortie);
    NormaliseChemin(s->rejets);
    return ok;
}

/* ---------------------------------------------------------------- tri */

/* Octet où commence le caractère n de la ligne (UTF-8 hors Windows, un octet par caractère sous Windows) */
static size_t DecalageCaractere(const char *texte, size_t longueur, long n)
{
#ifdef _WIN32
    (void)texte;
    return (size_t)n <= longueur ? (size_t)n : longueur + 1;
#else
    size_t i = 0;
    long c = 0;
    while (i < longueur && c < n)
    {
        i++;
        while (i < longueur && ((unsigned char)texte[i] & 0xC0) == 0x80)
            i++;
        c++;
    }
    return c == n ? i : longueur + 1;
#endif
}

static int CompareLignes(const void *a, const void *b)
{
    const Ligne *la = (const Ligne *)a;
    const Ligne *lb = (const Ligne *)b;
    int k;

    for (k = 0; k < scriptCourant->nbCles; k++)
    {
        /* octet par octet ; à préfixe égal, la clé la plus courte en octets passe avant */
        size_t da = la->longueurCle[k];
        size_t db = lb->longueurCle[k];
        int r = memcmp(la->cle[k], lb->cle[k], da < db ? da : db);
        if (r != 0)
            return r;
        if (da != db)
            return da < db ? -1 : 1;
    }
    if (la->rang != lb->rang)
        return la->rang < lb->rang ? -1 : 1;
    return 0;
}

/* Lit tout le fichier en mémoire */
static char *LitFichier(const char *chemin, size_t *taille)
{
    FILE *f = fopen(chemin, "rb");
    char *contenu = NULL;
    size_t capacite = 0;
    size_t lu = 0;

    if (f == NULL)
        return NULL;
    for (;;)
    {
        size_t n;
        if (capacite - lu < 65536)
        {
            char *nouveau;
            capacite = capacite == 0 ? 1 << 20 : capacite * 2;
            nouveau = (char *)realloc(contenu, capacite + 1);
            if (nouveau == NULL)
            {
                free(contenu);
                fclose(f);
                errno = ENOMEM;
                return NULL;
            }
            contenu = nouveau;
        }
        n = fread(contenu + lu, 1, capacite - lu, f);
        lu += n;
        if (n == 0)
            break;
    }
    if (ferror(f))
    {
        free(contenu);
        fclose(f);
        return NULL;
    }
    fclose(f);
    contenu[lu] = '\0';
    *taille = lu;
    return contenu;
}

static unsigned long long TailleFichier(const char *chemin)
{
    FILE *f = fopen(chemin, "rb");
    long long taille;
    if (f == NULL)
        return 0;
    if (fseek(f, 0, SEEK_END) != 0)
    {
        fclose(f);
        return 0;
    }
    taille = ftell(f);
    fclose(f);
    return taille > 0 ? (unsigned long long)taille : 0;
}

static int Trie(const Script *s, unsigned long long *tailleSortie)
{
    char entree[MAX_CHEMIN];
    char sortie[MAX_CHEMIN];
    char *contenu;
    size_t taille = 0;
    Ligne *lignes = NULL;
    size_t nbLignes = 0;
    size_t capacite = 0;
    size_t debut = 0;
    size_t rang = 0;
    const char *finDeLigne = NULL;
    FILE *f;
    size_t i;
    int k;
    int rejets = 0;
    int marque = 0;

    snprintf(entree, sizeof entree, "%s", s->entree);
    snprintf(sortie, sizeof sortie, "%s", s->sortie);
    ResoudCasse(entree);
    ResoudCasse(sortie);

    contenu = LitFichier(entree, &taille);
    if (contenu == NULL)
    {
        Rejet("Fichier à trier illisible : %s (%s)", s->entree, strerror(errno));
        return 2;
    }

    /* une marque d'ordre des octets UTF-8 en tête de fichier n'appartient pas à la première ligne :
       elle est remise en tête du fichier trié */
    if (taille >= 3 && (unsigned char)contenu[0] == 0xEF && (unsigned char)contenu[1] == 0xBB && (unsigned char)contenu[2] == 0xBF)
    {
        marque = 1;
        debut = 3;
    }

    /* découpage en lignes */
    while (debut < taille)
    {
        size_t fin = debut;
        size_t longueur;
        while (fin < taille && contenu[fin] != '\n')
            fin++;
        longueur = fin - debut;
        if (longueur > 0 && contenu[debut + longueur - 1] == '\r')
            longueur--;
        if (finDeLigne == NULL && fin < taille)
            finDeLigne = (fin > debut && contenu[fin - 1] == '\r') ? "\r\n" : "\n";
        contenu[debut + longueur] = '\0';
        rang++;

        {
            Ligne l;
            int valide = 1;
            l.texte = contenu + debut;
            l.longueur = longueur;
            l.rang = rang;
            for (k = 0; k < s->nbCles; k++)
            {
                size_t d = DecalageCaractere(l.texte, longueur, s->cles[k].position);
                size_t lgCle = d <= longueur ? DecalageCaractere(l.texte + d, longueur - d, s->cles[k].longueur) : longueur + 1;
                if (d > longueur || lgCle > longueur - d)
                {
                    Rejet("Ligne %lu rejetée, trop courte pour la clé (%ld, %ld) : %s",
                          (unsigned long)rang, s->cles[k].position, s->cles[k].longueur, l.texte);
                    valide = 0;
                    break;
                }
                l.cle[k] = l.texte + d;
                l.longueurCle[k] = lgCle;
            }
            if (valide)
            {
                if (nbLignes == capacite)
                {
                    Ligne *nouveau;
                    capacite = capacite == 0 ? 4096 : capacite * 2;
                    nouveau = (Ligne *)realloc(lignes, capacite * sizeof *lignes);
                    if (nouveau == NULL)
                    {
                        Rejet("Mémoire insuffisante pour trier %s", s->entree);
                        free(lignes);
                        free(contenu);
                        return 2;
                    }
                    lignes = nouveau;
                }
                lignes[nbLignes++] = l;
            }
            else
            {
                rejets++;
            }
        }
        debut = fin + 1;
    }
    if (finDeLigne == NULL)
    {
#ifdef _WIN32
        finDeLigne = "\r\n";
#else
        finDeLigne = "\n";
#endif
    }

    scriptCourant = s;
    if (nbLignes > 1)
        qsort(lignes, nbLignes, sizeof *lignes, CompareLignes);
    scriptCourant = NULL;

    f = fopen(sortie, "wb");
    if (f == NULL)
    {
        Rejet("Fichier trié impossible à créer : %s (%s)", s->sortie, strerror(errno));
        free(lignes);
        free(contenu);
        return 3;
    }
    if (marque)
        fwrite("\xEF\xBB\xBF", 1, 3, f);
    for (i = 0; i < nbLignes; i++)
    {
        fwrite(lignes[i].texte, 1, lignes[i].longueur, f);
        fputs(finDeLigne, f);
    }
    if (fclose(f) != 0)
    {
        Rejet("Écriture du fichier trié impossible : %s (%s)", s->sortie, strerror(errno));
        free(lignes);
        free(contenu);
        return 3;
    }
    free(lignes);
    free(contenu);

    *tailleSortie = TailleFichier(sortie);
    return rejets > 0 ? 4 : 0;
}

/* --------------------------------------------------------------- entrée */

TRIFIC_EXPORT int TRIFIC_CALL trific(const char *scriptPath, unsigned long long *fileSize, unsigned long long *errorSize)
{
    Script script;
    char chemin[MAX_CHEMIN];
    char cheminRejets[MAX_CHEMIN];
    char erreurScript[MAX_CHEMIN + 256];
    int resultat;
    unsigned long long tailleSortie = 0;
    unsigned long long tailleErreurs = 0;
    FILE *f;

    tailleRejets = 0;
    rejetsPerdus = 0;
    erreurScript[0] = '\0';

    if (scriptPath == NULL || scriptPath[0] == '\0')
    {
        if (fileSize != NULL)
            *fileSize = 0;
        if (errorSize != NULL)
            *errorSize = 1;
        return 1;
    }

    snprintf(chemin, sizeof chemin, "%s", scriptPath);
    NormaliseChemin(chemin);
    ResoudCasse(chemin);

    if (!LitScript(chemin, &script, erreurScript, sizeof erreurScript))
    {
        if (erreurScript[0] != '\0')
            Rejet("%s", erreurScript);
        resultat = 1;
    }
    else if (script.entree[0] == '\0' || script.sortie[0] == '\0' || script.nbCles == 0)
    {
        Rejet("Script de tri incomplet : INFILE, OUTFILE et au moins une KEY sont attendus (%s)", scriptPath);
        resultat = 1;
    }
    else
    {
        int i;
        for (i = 0; script.type[i]; i++)
            script.type[i] = (char)toupper((unsigned char)script.type[i]);
        if (strcmp(script.type, "TEXT") != 0)
        {
            Rejet("Type d'enregistrement non pris en charge : %s (seul TEXT est connu)", script.type);
            resultat = 1;
        }
        else
        {
            resultat = Trie(&script, &tailleSortie);
        }
    }

    /* Le fichier des rejets est toujours réécrit : vide quand tout va bien */
    CheminDepuisScript(cheminRejets, sizeof cheminRejets, chemin, script.rejets[0] ? script.rejets : "Rejet.txt");
    ResoudCasse(cheminRejets);
    f = fopen(cheminRejets, "wb");
    if (f != NULL)
    {
        if (tailleRejets > 0)
            fwrite(rejets, 1, tailleRejets, f);
        if (fclose(f) != 0 && tailleRejets == 0)
            tailleErreurs = 1;
    }
    tailleErreurs += tailleRejets;
    if (rejetsPerdus && tailleErreurs == 0)
        tailleErreurs = 1;

    free(rejets);
    rejets = NULL;
    tailleRejets = 0;
    capaciteRejets = 0;

    if (fileSize != NULL)
        *fileSize = tailleSortie;
    if (errorSize != NULL)
        *errorSize = tailleErreurs;
    return resultat;
}

#ifdef TRIFIC_MAIN
int main(int argc, char **argv)
{
    unsigned long long tailleSortie = 0;
    unsigned long long tailleErreurs = 0;
    int resultat;

    if (argc != 2)
    {
        fprintf(stderr, "usage : %s script\n", argv[0]);
        return 64;
    }
    resultat = trific(argv[1], &tailleSortie, &tailleErreurs);
    printf("%d %llu %llu\n", resultat, tailleSortie, tailleErreurs);
    return resultat;
}
#endif
