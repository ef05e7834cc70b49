/*
 * Collects a surface's face numbers: each FACES data line is appended after a space to one string,
 * and GetFacePairList splits and converts all of it into one flat integer list.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Fnf.FNF
{
	class XSurface
	{
		internal int Id { get; private set; }
		int NumFaces;
		string FacesListString;

		internal XSurface() {
			Id = LineAnalyzer.ObjectId;
			NumFaces = LineAnalyzer.IntAt(3);
			FacesListString = String.Empty;
		}

		internal void DodajPodatek() {
			if (LineAnalyzer.ObjectHead == "FACES")
				FacesListString += " " + LineAnalyzer.ObjectData;
		}

		internal List<int> GetFacePairList() {
			return LineAnalyzer.ToIntList(LineAnalyzer.Split(FacesListString));
		}
	}
}
