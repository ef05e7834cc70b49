/*
 * Copies the current VAL line's items from item 3 onward, so index 0 here is item 3 there, and
 * converts items to numbers only when asked.
 */
namespace ZenreNo.Fnf.FNF
{
	class XLoadVal
	{
		string[] dataItems;

		internal XLoadVal() {
			dataItems = new string[LineAnalyzer.NumDataItems - 3];
			for (int i = 0; i < dataItems.Length; i++)
				dataItems[i] = LineAnalyzer.StrAt(i + 3);
		}

		internal int Length {
			get { return dataItems.Length; }
		}

		internal string StrAt(int inx) {
			return dataItems[inx];
		}

		internal int IntAt(int inx) {
			return LineAnalyzer.ToInt(dataItems[inx]);
		}

		internal float FltAt(int inx) {
			return LineAnalyzer.ToFlt(dataItems[inx]);
		}

		/// <summary>
		/// Only the last item is tested.
		/// </summary>
		internal bool IsZeroScalar() {
			int inx = dataItems.Length - 1;
			return (LineAnalyzer.ToFlt(dataItems[inx]) == 0);
		}

		/// <summary>
		/// Tests the last three items, e.g. "5 0 0 0" gives true; with fewer than three items the
		/// start index is negative and the array throws.
		/// </summary>
		internal bool IsZeroVector() {
			for (int i = dataItems.Length - 3; i < dataItems.Length; i++)
				if (LineAnalyzer.ToFlt(dataItems[i]) != 0f)
					return false;
			
			return true;
		}
	}
}
