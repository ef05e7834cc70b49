/*
 * Maps the definition line's data text to one of two tetrahedral solid types, setting the code,
 * node count, face mapping and per-face node numbers; any other text throws.
 */
using System;

namespace ZenreNo.Fnf.FNF
{
	class XElemType
	{
		internal int Id { get; private set; }
		internal string Code { get; private set; }
		internal int NumNodes { get; private set; }
		internal int[] FaceMap { get; private set; }
		internal int[,] FaceNodes { get; private set; }

		internal XElemType() {
			Id = LineAnalyzer.ObjectId;
			// LineAnalyzer.StrAt(3) - ovo je najvjerovatnije karakter klase, u trenutnoj
			// verziji Femap-a je GENERAL
			string type = LineAnalyzer.ObjectData;
			switch (type) {
				// The match is exact, including spacing and case.
				case "SOLID TETRA LINEAR 4 6 4":
					Code = "TTH4S";
					NumNodes = 4;
					FaceMap = new int[] { 3, 4, 2, 1 };  // simple4, stdtetra face mapping
					FaceNodes = new int[,] {
						{ 2, 3, 4 }, { 3, 1, 4 },
						{ 1, 2, 4 }, { 1, 3, 2 }
					};
					break;
				case "SOLID TETRA PARABOLIC 4 6 4":
					Code = "TTH10S";
					NumNodes = 10;
					FaceMap = new int[] { 3, 4, 2, 1 };  // parab4, stdtetra face mapping
					// Node numbers are 1-based; each row begins with the same three corners as the
					// linear row in that position, followed by three of nodes 5 to 10.
					FaceNodes = new int[,] {
						{ 2, 3, 4, 9, 6, 10 }, { 3, 1, 4, 10, 7, 8 },
						{ 1, 2, 4, 8, 5, 9 }, { 1, 3, 2, 5, 7, 6 }
					};
					break;

				default: throw new Exception("Unsupported element type: " + type);
			}
		}
	}
}
