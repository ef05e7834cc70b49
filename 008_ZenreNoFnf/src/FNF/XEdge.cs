/*
 * Collects an edge's node ids: each NODES data line is appended after a space to one string, and
 * GetNodeList splits the accumulated text and converts it to integers.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Fnf.FNF
{
	class XEdge
	{
		internal int Id { get; private set; }
		int NumNodes;
		string NodesListString;

		internal XEdge() {
			Id = LineAnalyzer.ObjectId;
			NumNodes = LineAnalyzer.IntAt(3);
			NodesListString = String.Empty;
		}

		internal void DodajPodatek() {
			if (LineAnalyzer.ObjectHead == "NODES")
				NodesListString += " " + LineAnalyzer.ObjectData;
		}

		internal List<int> GetNodeList() {
			return LineAnalyzer.ToIntList(LineAnalyzer.Split(NodesListString));
		}
	}
}
