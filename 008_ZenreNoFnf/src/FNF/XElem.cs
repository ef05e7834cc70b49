using System;

namespace ZenreNo.Fnf.FNF
{
	class XElem
	{
		internal int Id { get; private set; }
		internal int TypeId { get; private set; }
		internal int MatId { get; private set; }
		internal int PropId { get; private set; }
		internal int[] Nodes { get; private set; }

		/// <summary>
		/// Field 3 is the type id, 4 the material id and 5 the property id; node ids start at field
		/// 6.
		/// </summary>
		internal XElem() {
			Id = LineAnalyzer.ObjectId;
			TypeId = LineAnalyzer.IntAt(3);
			MatId = LineAnalyzer.IntOrZeroAt(4);

			// U starijim import log fajlovima ne postoji polje za materijal pa se uzima DEFAULT.
			// U novijoj verziji fajl se ne napravi ako materijal nije odabran pa se ovdje mora
			// provjeravati da li za svaki element postoji materijal. To je dobro jer je
			// vjerovatno rezultat takve greske u modelu.
			if (MatId == 0)
				throw new Exception("Missing material definition at element id: " + Id + ".");

			PropId = LineAnalyzer.IntOrZeroAt(5);
			// Node count comes from the field count, so a line with fewer than six fields gives a
			// negative size and throws.
			int numNodes = LineAnalyzer.NumDataItems - 6;

			Nodes = new int[numNodes];
			for (int i = 0; i < numNodes; i++)
				Nodes[i] = LineAnalyzer.IntAt(i + 6);
		}
	}
}
