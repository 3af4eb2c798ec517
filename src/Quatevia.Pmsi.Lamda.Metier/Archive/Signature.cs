/*
 * Computes and checks file signatures made from MD5 hashes written in a 32-symbol alphabet. Each
 * hash byte becomes a 10-digit binary string (base32), which is cut into 5-bit groups and mapped
 * to characters (Conv2, Conv32), giving two characters per byte and 32 per MD5. CalculVersion
 * signs a list of files by writing their signatures, one per line, to a temporary file and signing
 * that file. VerifSignList and VerifSignature compare a computed value with a reference.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.CodeDom.Compiler;
using UtilPOP;
namespace Quatevia.Pmsi.Lamda.Metier.Archive
{
	/// <summary>
	/// Description résumée de Signature.
	/// </summary>
	public class Signature
	{
		/// <summary>
		/// Lookup table from a 5-bit value (0 to 31) to its output character; it is filled by the
		/// constructor, so Conv32 needs an instance.
		/// </summary>
		char[] characteres;
		public Signature()
		{
			characteres = new char[]{'0','1','2','3','4','5','6','7','8','9','A','B','C','D','E','F','G','H','I','J','K','L','M','N','O','P','Q','R','S','T','U','V'};
		}

		/// <summary>
		/// Only the first line of the reference file, read with the system default encoding, is
		/// compared, and an empty reference file gives false.
		/// </summary>
		public bool VerifSignature(string sNomFic, string sNomFicSignRef)
		{
			if(sNomFic == null)
			{ throw new ArgumentNullException(sNomFic,"Le fichier a signé : "+sNomFic+" est Null ! !"); }
			if(sNomFicSignRef == null)
			{ throw new ArgumentNullException(sNomFicSignRef,"Le fichier de signature : "+sNomFicSignRef+" est Null ! !"); }
			
			StreamReader srSignRef = new StreamReader(sNomFicSignRef,Encoding.Default);
			string lSignRef = srSignRef.ReadLine();
			if(lSignRef == null)
			{ return false; }
			srSignRef.Close();
			return lSignRef == CalculMD5(sNomFic);
		}

		public bool VerifSignList(string[] sListFic, string sNomSignRef)
		{
			if(sListFic == null)
			{ throw new ArgumentNullException("Le tableau de fichier passe en argument est null ! !"); }
			// The reference must have exactly 32 characters, the length CalculVersion produces
			// from a 16-byte MD5.
			if(sNomSignRef == null || sNomSignRef.Length!=32)
			{ throw new ArgumentNullException(sNomSignRef,"Le hash passé en argument est null ou de taille différente de 32 ! !"); }
			
			string sHashCalcul = CalculVersion(sListFic);
			return sNomSignRef == sHashCalcul;
		}

		public string RecupFileInDir(string sDossier,string sNomFic)
		{
			string[] sListFic;
			string sFicSelect = null;

			if(sDossier == null)
			{ throw new ArgumentNullException(sDossier,"Le dossier en paramètre : "+sDossier+" est Null !"); }

			// Entries are compared to sDossier + sNomFic as exact strings, so sDossier needs its
			// trailing separator; when nothing matches, a NullReferenceException is thrown rather
			// than null returned.
			sListFic = Directory.GetFiles(sDossier);
			for(int indice = 0; indice<sListFic.Length;indice++)
				if(sListFic[indice].Equals(sDossier+sNomFic))
					sFicSelect = sListFic[indice];
					
			if (sFicSelect == null)
			{
				throw new NullReferenceException("Le fichier : "+sDossier+sNomFic+" n'existe pas..."); 
			}
			return sFicSelect;
		}

        private string CalculMD5(string sNomFichier)
        {
            string sResult="";
	
            if(sNomFichier == null)
            { throw new ArgumentNullException(sNomFichier,"Le fichier : "+sNomFichier+" est Null ! !"); }
		

            FileStream fsLecture = new FileStream(sNomFichier, FileMode.Open, FileAccess.Read);
           
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] hash = md5.ComputeHash(fsLecture);

            fsLecture.Close();
            // Each byte gives two characters; for example, byte 200 gives "0011001000", which
            // splits into 00110 and 01000, that is 6 and 8, so "68".
            for(int iBle = 0;iBle<hash.Length;iBle++)
                sResult+=Conv32(base32(Convert.ToInt32(hash[iBle]),10));
            
            return sResult;
        }
		
        /////////////////////////////////////////////////////////////////////
        /// Nom          : Calcul_version
        /// Synopsis     : Calcul la signature des fichiers de la liste passée en argument et
        ///                rend le résultat du calcul sous la forme d'une chaine de caractères
        /// 
        /// Inputs       : string[] : liste des fichiers dont on veut calculer la signature
        /// Outputs     : -
        /// 
        /// Returns      : string : signature 
        /// 
        /////////////////////////////////////////////////////////////////////
		
		public string CalculVersion(string[] saLstFic)
		{
			string sResult = "";
			// The bytes of the temp file decide the result: UTF-8 with its byte order mark, one
			// signature per line in the order of saLstFic, so the same files in another order give
			// another value.
			TempFileCollection sTempColl = new TempFileCollection();
			sTempColl.AddFile(sTempColl.BasePath + "_temsign" , false);
			StreamWriter swTemp = new StreamWriter(sTempColl.BasePath + "_temsign", false, System.Text.Encoding.UTF8);

			for(int iBo=0;iBo<saLstFic.Length;iBo++)
				swTemp.WriteLine(CalculMD5(saLstFic[iBo]));
			swTemp.Close();

			sResult = CalculMD5(sTempColl.BasePath + "_temsign");
			// Deleting the collection removes the temp file because it was added with keepFile set
			// to false.
			sTempColl.Delete();

			return sResult;
		}

		/// <summary>
		/// Despite the name, returns the binary digits of decimale left-padded with zeros to
		/// puissance digits; each recursion level appends one low bit and lowers the width by one.
		/// Example: base32(200,10) returns "0011001000".
		/// </summary>
		private string base32(int decimale,int puissance)       //base32 est la méthode permettant la conversion de la notation décimale d'un nombre sur 8 bits en notation 32 exprimé sur 10 chiffres
		{
			if (decimale<0)
			{
				throw new ArgumentOutOfRangeException(decimale.ToString());
			}
			if ((decimale/2)==0)
				
			{
				return Convert.ToString(decimale%2).PadLeft(puissance,'0');
			}
			else
			{
				string test = base32(decimale/2,puissance-1)+Convert.ToString(decimale%2);
				return test;}
		}

		private int Conv2(string symbole)        //Conv2 permet la traduction d'un chiffre exprimé en base 2 en chiffre décimale
		{
			// Reads the string as base 2, most significant digit first; any character other than 0
			// or 1 throws ArgumentException.
			int valeur = 0;
			for (int i=0;i<symbole.Length;i++)
			{
				if ((!symbole.Substring(i,1).Equals("1")) && (!symbole.Substring(i,1).Equals("0")))
				{
					throw new ArgumentException("Le chiffre en base 2 contient des chiffre différents de 0 et de 1 ! !", symbole);
				}
				valeur = ((Convert.ToInt32(symbole.Substring(i,1)))) + ((2*valeur));
			}
			if (valeur<0)
			{
				throw new ArgumentOutOfRangeException(symbole);
			}
			return valeur;
		}
		
		private string Conv32(string symbole)        //Conv32 permet la traduction du numéro en base 32 par un sembole alphabetique (A-V) ou numerique (0-9)
		
		{
			int longueur;
			string valeur2 = "";
			string valeur = "";
			longueur = symbole.Length;
			// Pads the bit string on the left to a multiple of 5 and maps each 5-bit group to one
			// character, so a 10-digit input gives exactly two characters.
			if ((longueur%5)!=0)
			{
				longueur = ((longueur/5)+1)*5;
			}			
		
			valeur = symbole.PadLeft(longueur,'0');
			for(int j = 0; j < longueur/5; j++)
			{
				valeur2 = valeur2 + characteres[Conv2(valeur.Substring(5*j,5))];
			}
			return valeur2;
		}
	}
}
