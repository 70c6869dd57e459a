/*
 * Orders two SERPSpyResult objects by the column index and ascending flag it inherits. Text
 * columns compare as strings, the position compares as a number, and any other index counts as
 * equal.
 */
using System;
using Quavitix.Lib;

namespace Quavitix.SERPSpy.Lib
{
	public class SerpSpyResultComparer:QuavitixListViewItemComparer
	{
		public override int Compare(object x, object y)
		{
			int result = 0;
			SERPSpyResult sr1 = (SERPSpyResult)x;
			SERPSpyResult sr2 = (SERPSpyResult)y;
			switch(column)
			{
				case 0:
					result = sr1.SearchEngine.CompareTo(sr2.SearchEngine);
					break;
				case 1:
					result = sr1.Keyword.CompareTo(sr2.Keyword);
					break;
				case 2:
					// Subtraction puts the lower position first; 3 - 7 = -4, so position 3 sorts
					// before 7.
					result = sr1.Position - sr2.Position;
					break;
				case 3:
					result = sr1.URL.CompareTo(sr2.URL);
					break;
				case 4:
					result = sr1.Title.CompareTo(sr2.Title);
					break;
				case 5:
					result = sr1.Description.CompareTo(sr2.Description);
					break;
				default:
					break;
			}

			// Negating the result reverses the order, so a descending sort needs no separate
			// comparisons.
			if(!ascending)
			{
				return -result;
			}
			return result;
		}

	}
}
