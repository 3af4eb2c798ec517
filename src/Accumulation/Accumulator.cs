/*
 * Holds one process-wide set of running totals as static double counters, each read and written
 * through a plain get/set property with no checks. Any code in the process reads and writes the
 * same values, and ResetTotals sets most of them back to zero between runs.
 */
using System.Windows.Forms;
using Quatevia.Common.ePmsiInfo;

namespace Accumulation
{
	internal class Accumulator
	{
		/// <summary>
		/// Every counter is static and nothing synchronizes access to it, so the class keeps a
		/// single set of totals for the whole process, shared by all callers.
		/// </summary>
		private static double nbRpssArchive;

		private static double nbRpssInterface;

		private static double nbRpssNouveaux;

		private static double nbRpssModifies;

		private static double nbRpssSupprimes;

		private static double credit;

		private static double deduction;

		private static double nbAnoModifies;

		private static double nbMedNouveaux;

		private static double nbMedModifies;

		private static double nbMedSupprimes;

		private static double nbLignesRapssReindexees;

		private static double nbRpssModifiesSupprimes;

		/// <summary>
		/// Each property below reads or writes its backing field directly. A value written here
		/// stays until it is overwritten or until ResetTotals clears that field.
		/// </summary>
		public static double NbMedNouveaux
		{
			get
			{
				return nbMedNouveaux;
			}
			set
			{
				nbMedNouveaux = value;
			}
		}

		public static double NbMedModifies
		{
			get
			{
				return nbMedModifies;
			}
			set
			{
				nbMedModifies = value;
			}
		}

		public static double NbMedSupprimes
		{
			get
			{
				return nbMedSupprimes;
			}
			set
			{
				nbMedSupprimes = value;
			}
		}

		public static double NbLignesRapssReindexees
		{
			get
			{
				return nbLignesRapssReindexees;
			}
			set
			{
				nbLignesRapssReindexees = value;
			}
		}

		public static double NbRpssArchive
		{
			get
			{
				return nbRpssArchive;
			}
			set
			{
				nbRpssArchive = value;
			}
		}

		public static double NbRpssInterface
		{
			get
			{
				return nbRpssInterface;
			}
			set
			{
				nbRpssInterface = value;
			}
		}

		public static double NbRpssNouveaux
		{
			get
			{
				return nbRpssNouveaux;
			}
			set
			{
				nbRpssNouveaux = value;
			}
		}

		public static double NbRpssModifies
		{
			get
			{
				return nbRpssModifies;
			}
			set
			{
				nbRpssModifies = value;
			}
		}

		public static double NbRpssSupprimes
		{
			get
			{
				return nbRpssSupprimes;
			}
			set
			{
				nbRpssSupprimes = value;
			}
		}

		public static double NbRpssModifiesSupprimes
		{
			get
			{
				return nbRpssModifiesSupprimes;
			}
			set
			{
				nbRpssModifiesSupprimes = value;
			}
		}

		public static double Credit
		{
			get
			{
				return credit;
			}
			set
			{
				credit = value;
			}
		}

		public static double Deduction
		{
			get
			{
				return deduction;
			}
			set
			{
				deduction = value;
			}
		}

		public static double NbAnoModifies
		{
			get
			{
				return nbAnoModifies;
			}
			set
			{
				nbAnoModifies = value;
			}
		}

		/// <summary>
		/// Sets ten of the thirteen counters to zero. nbMedModifies, nbLignesRapssReindexees and
		/// nbRpssModifiesSupprimes are not assigned here, so they keep their current values unless
		/// a caller sets them through their properties.
		/// </summary>
		public static void ResetTotals()
		{
			nbRpssArchive = 0.0;
			nbRpssInterface = 0.0;
			nbRpssNouveaux = 0.0;
			nbRpssModifies = 0.0;
			nbRpssSupprimes = 0.0;
			credit = 0.0;
			deduction = 0.0;
			nbAnoModifies = 0.0;
			nbMedNouveaux = 0.0;
			nbMedSupprimes = 0.0;
		}
	}
}
