#!/usr/bin/env python3
"""Refait sample/ à partir de sources/ : chaque dossier dont le nom a un point devient le zip de ce nom, les autres
fichiers sont copiés ; puis la signature de l'archive, la réponse e-PMSI et le fichier archive ePMSI sont calculés.
python3 make_sample.py          refait sample/ et affiche la signature
python3 make_sample.py --check  refait l'ensemble dans un dossier temporaire et le compare à sample/"""
import hashlib, os, shutil, sys, tempfile, zipfile

ICI = os.path.dirname(os.path.abspath(__file__))
SOURCES, SAMPLE = os.path.join(ICI, "sources"), os.path.join(ICI, "sample")
FINESS = "310784566"
PAIRE = "sauvegardes_paprica/310784566.sif.sof.20240310143000."  # la paire signée par l'archive ePMSI
AUTRE = "sauvegardes_paprica/310784566.sif.sof.20240209161500."  # une paire plus ancienne, qui ne correspond pas
ARCHIVE_EPMSI = "archive_epmsi/EPMSI_2024_310784566_AN_03_2024_03_10.txt"
UUID = "XEtZeV8xM1ZD"  # la ligne que FichierSignature.VerifieIntegrite ajoute à la signature
NL = "\n"  # Environment.NewLine sous Mono (Linux)
B32 = "0123456789ABCDEFGHIJKLMNOPQRSTUV"


def lit(chemin):
    with open(chemin, "rb") as f:
        return f.read()


def zippe(chemin, entrees):
    os.makedirs(os.path.dirname(chemin), exist_ok=True)
    with zipfile.ZipFile(chemin, "w") as z:
        for nom, donnees in sorted(entrees):
            info = zipfile.ZipInfo(nom, (2024, 3, 15, 10, 30, 0))
            info.create_system = 0
            z.writestr(info, donnees)


def md5_32(donnees):
    """Signature.CalculMD5 : chaque octet du MD5 en deux chiffres de base 32 (3 bits hauts, puis 5 bits bas)"""
    return "".join(B32[o >> 5] + B32[o & 31] for o in hashlib.md5(donnees).digest())


def ecrit(lignes):
    """Ce qu'écrit un StreamWriter en Encoding.UTF8, ou en Encoding.Default sous Mono : BOM, puis WriteLine de chaque ligne"""
    return ("\ufeff" + "".join(ligne + NL for ligne in lignes)).encode()


def signature(paire):
    """Signature.CalculVersion sur APF1.carf1.fi, APF2.carf1.fo, ZIND.inf (dans cet ordre, celui du tri des chemins)"""
    noms = [paire + "IN.zip/APF1.carf1.fi", paire + "OUT.zip/APF2.carf1.fo", paire + "IN.zip/ZIND.inf"]
    return md5_32(ecrit(md5_32(lit(os.path.join(SOURCES, n))) for n in noms))


def construit(sortie):
    for dossier, _, fichiers in os.walk(SOURCES):
        cible = os.path.join(sortie, os.path.relpath(dossier, SOURCES))
        if "." in os.path.basename(dossier):
            zippe(cible, [(f, lit(os.path.join(dossier, f))) for f in fichiers])
        elif fichiers:
            os.makedirs(cible, exist_ok=True)
            for f in fichiers:
                shutil.copyfile(os.path.join(dossier, f), os.path.join(cible, f))
    sig = signature(PAIRE)
    assert sig != signature(AUTRE)
    os.makedirs(os.path.join(sortie, "epmsi"))
    with open(os.path.join(sortie, "epmsi", FINESS + "_ANO.sgn"), "w", newline="") as f:
        f.write(sig + "\r\n")
    manifeste = hashlib.md5(ecrit([sig, UUID])).hexdigest().upper()  # ControlIntegrite.CalculHashFile
    zippe(os.path.join(sortie, ARCHIVE_EPMSI), [("EPMSIInfo_Epmsi/MANIFEST.MF", (manifeste + "\r\n").encode()),
                                                ("EPMSIInfo_Epmsi/SIGNATURE.SGN", (sig + "\r\n#" + UUID + "\r\n").encode())])
    return sig, manifeste


def arbre(racine):
    return {os.path.relpath(os.path.join(d, f), racine): lit(os.path.join(d, f))
            for d, _, fs in os.walk(racine) for f in fs}


if __name__ == "__main__":
    if "--check" in sys.argv:
        with tempfile.TemporaryDirectory() as t:
            construit(t)
            ok = arbre(t) == arbre(SAMPLE)
        print("sample conforme aux sources" if ok else "sample différent des sources")
        sys.exit(0 if ok else 1)
    shutil.rmtree(SAMPLE, ignore_errors=True)
    print("signature %s  manifeste %s" % construit(SAMPLE))
