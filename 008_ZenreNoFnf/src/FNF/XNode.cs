/*
 * Reads a node's id and X, Y, Z from items 3 to 5 of the current line; Distance gives the
 * straight-line distance between two nodes.
 */
using System;

namespace ZenreNo.Fnf.FNF
{
	class XNode
	{
		internal int Id { get; private set; }
		internal float X { get; private set; }
		internal float Y { get; private set; }
		internal float Z { get; private set; }

		internal XNode() {
			Id = LineAnalyzer.ObjectId;
			X = LineAnalyzer.FltAt(3);
			Y = LineAnalyzer.FltAt(4);
			Z = LineAnalyzer.FltAt(5);
		}

		internal static float Distance(XNode n1, XNode n2) {
			float dx = n2.X - n1.X;
			float dy = n2.Y - n1.Y;
			float dz = n2.Z - n1.Z;
			// Computed in double and narrowed to float; for example, nodes at (0,0,0) and (3,4,0)
			// give 5.
			return Convert.ToSingle(Math.Sqrt(dx * dx + dy * dy + dz * dz));
		}
	}
}
