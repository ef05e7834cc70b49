/*
 * Builds a coordinate system from the current definition line, taking the trimmed name from item 3
 * and mapping the type word in item 4 to 0, 1 or 2. Later data lines fill the three axis vectors
 * or the origin from items 3 to 5, chosen by their head word. An unknown type word is logged and
 * leaves TypeId at its default 0, so it counts as Cartesian.
 */
using System;

namespace ZenreNo.Fnf.FNF
{
	class XCoordSys
	{
		internal int TypeId;
		internal int Id { get; private set; }
		internal string Name { get; private set; }
		internal float[] XVec { get; private set; }
		internal float[] YVec { get; private set; }
		internal float[] ZVec { get; private set; }
		internal float[] Origin { get; private set; }

		internal XCoordSys() {
			Id = LineAnalyzer.ObjectId;
			Name = LineAnalyzer.StrAt(3).Trim();
			string type = LineAnalyzer.StrAt(4);
			if (type == "CARTESIAN")
				TypeId = 0;
			else if (type == "CYLINDRICAL")
				TypeId = 1;
			else if (type == "SPHERICAL")
				TypeId = 2;
			else {
				ImpLog.AddErrorEx("Unknown coordinate system: " + type + ".");
			}

			XVec = new float[3];
			YVec = new float[3];
			ZVec = new float[3];
			Origin = new float[3];
		}

		internal void DodajPodatek() {
			switch (LineAnalyzer.ObjectHead) {
				case "X_VECTOR":
					for (int i = 0; i < 3; i++)
						XVec[i] = LineAnalyzer.FltAt(i + 3);
					break;

				case "Y_VECTOR":
					for (int i = 0; i < 3; i++)
						YVec[i] = LineAnalyzer.FltAt(i + 3);
					break;

				case "Z_VECTOR":
					for (int i = 0; i < 3; i++)
						ZVec[i] = LineAnalyzer.FltAt(i + 3);
					break;

				case "ORIGIN":
					for (int i = 0; i < 3; i++)
						Origin[i] = LineAnalyzer.FltAt(i + 3);
					break;
			}
		}

		internal bool IsRotated() {
			// Non-short-circuit OR: this is false only when all three diagonal components are
			// exactly 1, so axes never set by data lines (all zero) count as rotated.
			return (XVec[0] != 1f | YVec[1] != 1f | ZVec[2] != 1f);
		}

		internal bool IsNotCartesian() {
			return (TypeId != 0);
        }
	}
}
