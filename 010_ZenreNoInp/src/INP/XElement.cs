/*
 * Reads an *ELEMENT block into XElementItem objects, each holding an id and node ids, with the
 * node count fixed by the element TYPE. A row may continue over several lines until enough fields
 * are gathered. After reading, all ids of the block can be added to a named element set.
 * GetFemmType maps the type to the FEMM element name that XInstance numbers.
 */
using System.Collections.Generic;
using static System.String;

namespace ZenreNo.Inp.INP
{
	/// <summary>
	/// Class that represents the *ELEMENT keyword in the inp file.
	/// </summary>
	internal class XElement
	{
		internal List<XElementItem> ElementItemList;

		private string type;
		private string elsetName;
		private string inputName;
		private int typeCode;
		private int numNodes;

		internal XElement(string attrib)
		{
			var a = AttributeReader.Split(attrib);
			this.type = AttributeReader.GetValueByKey(a, "TYPE");
			Configure ( this.type );

			this.elsetName = AttributeReader.GetValueOrEmptyByKey(a, "ELSET");
			this.inputName = AttributeReader.GetValueOrEmptyByKey(a, "INPUT");

			if (this.inputName != Empty)
				ImpLog.AddNotSupNoticeEx("Attribute INPUT in keyword *ELEMENT is not yet supported.");

			if(AttributeReader.HasAttribute(a, "OFFSET"))
				ImpLog.AddNotSupNoticeEx("Attribute OFFSET in keyword *ELEMENT is not yet supported.");

			if (AttributeReader.HasAttribute(a, "FILE"))
				ImpLog.AddNotSupNoticeEx("Attribute FILE in keyword *ELEMENT is not yet supported.");

			if(AttributeReader.HasAttribute(a, "SOLIDELEMENTNUMBERING"))
				ImpLog.AddNotSupNoticeEx("Attribute SOLIDELEMENTNUMBERING in keyword *ELEMENT is not yet supported.");

			ElementItemList = new List<XElementItem>();
		}

		internal void Vcitaj(List<XElset> elsetList)
		{
			LineReader lr = new LineReader();

			int res;
			while ((res = FileReader.CheckGetNextLine()) == FileReader.NEW_DATAROW)
			{
				lr.SplitLineRemEmpty(FileReader.CurrentLine());
				// Each element needs numNodes + 1 fields, its id followed by its nodes. For C3D10
				// with 8 fields on the first line, one more line is appended, and the loop stops
				// once that brings the total to 11.
				while (lr.Length <= this.numNodes)
				{
					res = FileReader.CheckGetNextLine();
					if (res != FileReader.NEW_DATAROW)
						break;
					lr.SplitAddLineRemEmpty(FileReader.CurrentLine());
				}
				// A block that ends in the middle of an element drops the partial element.
				if (res != FileReader.NEW_DATAROW)
					break;

				XElementItem ei = new XElementItem(this.numNodes);
				ei.Id = lr.GetIntAtInx(0);
				for (int i = 0; i < this.numNodes; i++)
				{
					ei.Nodes[i] = lr.GetIntAtInx(i + 1);
				}

				ElementItemList.Add(ei);
			}

			// Only a keyword line is marked not consumed; other results end without it.
			if (res == FileReader.NEW_KEYWORD)
				FileReader.MarkCurrentLineNotConsumed();

			if (elsetName != Empty)
			{
				// Every element id of this block goes into the named set, and AddToList merges it
				// into an existing set of the same name.
				XElset elset = new XElset(elsetName, ElementItemList.Count);
				foreach (XElementItem ei in ElementItemList)
				{
					elset.ElemIdsList.Add(ei.Id);
				}

				elset.AddToList(elsetList);
			}
		}

		private void Configure(string type)
		{
            // Prefix tests accept suffixed variants such as C3D8R; any other type is logged and
            // leaves numNodes and typeCode at 0.
            if (type.StartsWith("C3D4")) { typeCode = 44; numNodes = 4; } else
            if (type.StartsWith("C3D8")) { typeCode = 68; numNodes = 8; } else
            if (type.StartsWith("C3D10")) { typeCode = 45; numNodes = 10; } else
                ImpLog.AddNotSupNoticeEx("Finite element type in keyword *ELEMENT: " +
                    type + ".");
		}

		
		internal string GetFemmType()
		{
			// Any code other than 44 and 68 maps to TTH10S.
			switch (this.typeCode)
			{
				case 44: return "TTH4S";
				case 68: return "HXH8S";
				default: return "TTH10S";
			}
		}
	}


	/// <summary>
	/// Class that represents one element in the *ELEMENT definition.
	/// </summary>
	internal class XElementItem
	{
		internal int Id;
		internal int TypId;
		internal int MatId;
		internal int[] Nodes;

		internal XElementItem(int numnod)
		{
			Nodes = new int[numnod];
		}
	}
}
