using System.Windows.Forms;
using Quatevia.Common.ePmsiInfo;

namespace Accumulation
{
	internal class Accumulator
	{
		private static double allowance;

		private static double rebate;

		private static double balance;

		private static double bonus;

		private static double penalty;

		private static double credit;

		private static double deduction;

		private static double adjustment;

		private static double subtotal;

		private static double supplement;

		private static double discount;

		private static double surcharge;

		private static double premium;

		public static double Subtotal
		{
			get
			{
				return subtotal;
			}
			set
			{
				subtotal = value;
			}
		}

		public static double Supplement
		{
			get
			{
				return supplement;
			}
			set
			{
				supplement = value;
			}
		}

		public static double Discount
		{
			get
			{
				return discount;
			}
			set
			{
				discount = value;
			}
		}

		public static double Surcharge
		{
			get
			{
				return surcharge;
			}
			set
			{
				surcharge = value;
			}
		}

		public static double Allowance
		{
			get
			{
				return allowance;
			}
			set
			{
				allowance = value;
			}
		}

		public static double Rebate
		{
			get
			{
				return rebate;
			}
			set
			{
				rebate = value;
			}
		}

		public static double Balance
		{
			get
			{
				return balance;
			}
			set
			{
				balance = value;
			}
		}

		public static double Bonus
		{
			get
			{
				return bonus;
			}
			set
			{
				bonus = value;
			}
		}

		public static double Penalty
		{
			get
			{
				return penalty;
			}
			set
			{
				penalty = value;
			}
		}

		public static double Premium
		{
			get
			{
				return premium;
			}
			set
			{
				premium = value;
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

		public static double Adjustment
		{
			get
			{
				return adjustment;
			}
			set
			{
				adjustment = value;
			}
		}

		public static void ResetTotals()
		{
			allowance = 0.0;
			rebate = 0.0;
			balance = 0.0;
			bonus = 0.0;
			penalty = 0.0;
			credit = 0.0;
			deduction = 0.0;
			adjustment = 0.0;
			subtotal = 0.0;
			discount = 0.0;
		}
	}
}
