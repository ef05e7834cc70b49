/*
 * Reads an initial condition block limited to temperatures, collecting one XInitialConditionItem
 * per data row with a node set reference and a single value.
 */
using System.Collections.Generic;

namespace ZenreNo.Inp.INP
{
	/// <summary>
	/// Class that represents the initial condition keyword in the inp file.
	/// </summary>
	internal class XInitialCondition
	{
		internal List<XInitialConditionItem> InitialConditionItemList;

		internal XInitialCondition(string attrib)
		{
			var attr = AttributeReader.Split(attrib);
			string t = AttributeReader.GetValueByKey(attr, "TYPE");

			// Non-temperature types are logged as errors, but the rows are still read.
			if (t != "TEMPERATURE")
				ImpLog.AddErrorEx("Non-temperature values in *INITIALCONDITION are not yet supported.");

			// Any attribute besides TYPE counts as unsupported and is logged with the whole
			// attribute text.
			if(attr.Count > 1)
				ImpLog.AddErrorEx("Unsupported *INITIALCONDITION attributes: " +
                    attrib + ".");

			InitialConditionItemList = new List<XInitialConditionItem>();
		}

		internal void Vcitaj()
		{
			LineReader lr = new LineReader();

			int res;
			while ((res = FileReader.CheckGetNextLine()) != FileReader.NEW_KEYWORD)
			{
				if (res != FileReader.NEW_DATAROW) return;
				lr.SplitLine(FileReader.CurrentLine());

				// Rows with extra values are logged, but they still produce an item holding only
				// field 1.
				if(lr.Length > 2)
					ImpLog.AddErrorEx("More than one temperature values in the "
                        + "*INITIALCONDITION data are not yet supported.");

				XInitialConditionItem ici = new XInitialConditionItem();

				ici.NodeSetRef = lr.GetStrAtInx(0);
				ici.Value = lr.GetDblAtInx(1);

				this.InitialConditionItemList.Add(ici);
			}

			FileReader.MarkCurrentLineNotConsumed();
		}
	}



	/// <summary>
	/// Class that represents one item in the initial condition keyword.
	/// </summary>
	internal class XInitialConditionItem
	{
		internal string NodeSetRef;
		internal double Value;
	}
}
