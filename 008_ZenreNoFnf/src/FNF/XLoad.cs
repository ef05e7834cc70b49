/*
 * Reads a load's type id and case id, an optional coordinate-system id from item 7 and optional
 * mask text from item 8, then keeps each later VAL data line as an XLoadVal.
 */
using System.Collections.Generic;

namespace ZenreNo.Fnf.FNF
{
	class XLoad
	{
		internal List<XLoadVal> ValueDataList;
		internal int Id { get; private set; }
		internal int TypeId { get; private set; }
		internal int CaseId { get; private set; }
		internal int CSysId { get; set; }
		internal bool[] Mask { get; private set; }

		internal XLoad() {
			Id = LineAnalyzer.ObjectId;
			TypeId = LineAnalyzer.IntAt(3);
			CaseId = LineAnalyzer.IntAt(4);
			if (LineAnalyzer.NumDataItems > 7)
				CSysId = LineAnalyzer.IntOrZeroAt(7);
			else
				CSysId = 0;

			Mask = new bool[] { false, false, false, false, false, false };
			// Each mask character sets its slot: "1" gives true and anything else false, so "101"
			// gives true, false, true and leaves the rest false; text longer than six characters
			// would index past the array.
			if(LineAnalyzer.NumDataItems > 8) {
				string mask = LineAnalyzer.StrAt(8);
				for (int i = 0; i < mask.Length; i++)
					Mask[i] = ((mask.Substring(i, 1) == "1") ? true : false);
			}

			ValueDataList = new List<XLoadVal>();
		}

		internal void DodajPodatek() {
			if (LineAnalyzer.ObjectHead == "VAL")
				ValueDataList.Add(new XLoadVal());
		}


	}
}
