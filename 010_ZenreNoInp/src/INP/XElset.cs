/*
 * Builds element id sets for *ELSET, either from explicit ids and references to earlier sets or
 * from GENERATE ranges, and merges them by name into a shared list. The second constructor creates
 * an empty set that XElement and XInstance fill directly.
 */
using System;
using System.Collections.Generic;
using static System.String;

namespace ZenreNo.Inp.INP
{
	/// <summary>
	/// Class that represents the *ELSET keyword in the inp file.
	/// </summary>
	internal class XElset
	{
		internal List<int> ElemIdsList;
		internal string Name;
		internal string InstanceName;

		private bool generateSet;

		internal XElset(string attrib)
		{
			var a = AttributeReader.Split(attrib);
			this.Name = AttributeReader.GetValueByKey(a, "ELSET");
			this.InstanceName = AttributeReader.GetValueOrEmptyByKey(a, "INSTANCE");
			this.generateSet = AttributeReader.HasAttribute(a, "GENERATE");

			if ( AttributeReader.HasAttribute ( a, "UNSORTED" ) )
				ImpLog.AddIgnoreNotice("Attribute UNSORTED in keyword *ELSET.");

			this.ElemIdsList = new List<int>();
		}

		internal XElset(string name, int totalNum)
		{
			this.Name = name;
			this.ElemIdsList = new List<int>(totalNum);
		}


		internal void Vcitaj(List<XElset> setList)
		{
			while (true)
			{
				int res = FileReader.CheckGetNextLine();

				if (res == FileReader.NEW_KEYWORD) break;
				if (res != FileReader.NEW_DATAROW) return;
				if (this.generateSet)
					GenerateAddToSet(FileReader.CurrentLine());
				else
					ReadAddToSet(FileReader.CurrentLine(), setList);
			}

			FileReader.MarkCurrentLineNotConsumed();
		}


		/// <summary>
		/// Appends the ids to the first set with the same name, leaving this object unused, or adds
		/// this set when none exists.
		/// </summary>
		internal void AddToList(List<XElset> setList)
		{
			foreach (XElset u in setList)
			{
				if (u.Name != this.Name) continue;
				u.ElemIdsList.AddRange(this.ElemIdsList);
				return;
			}

			setList.Add(this);
		}


		private void GenerateAddToSet(string dataline)
		{
			LineReader lr = new LineReader();
			lr.SplitLine(dataline);
			int first = lr.GetIntAtInx(0);
			int last = lr.GetIntAtInx(1);
			// The increment defaults to 1; first 1, last 10 and step 3 give 1, 4, 7, 10.
			int incr = lr.GetIntOrOneAtInx(2);

			for (int i = first; i <= last; i += incr)
			{
				this.ElemIdsList.Add(i);
			}
		}


		private void ReadAddToSet(string dataline, List<XElset> setList)
		{
			LineReaderSeq.Initialize(dataline);

			while (LineReaderSeq.GetNext())
			{
				// Integers are taken as ids. Any other token is read as a set reference, and only
				// a plain set name is expanded, using sets already in setList.
				if (LineReaderSeq.IsIntValue(out var elemId))
					this.ElemIdsList.Add(elemId);
				else
				{
					SRReader.Analyze(LineReaderSeq.StrValue());
					if (SRReader.IsPureSetName)
					{
						this.ElemIdsList.AddRange(GetSet(SRReader.SetName, setList).ElemIdsList);
					}
					else
						ImpLog.AddNotSupNoticeEx("Complete element references in keyword *NSET.");
				}
			}
		}


		private XElset GetSet(string setname, List<XElset> setList)
		{
			foreach (XElset u in setList)
			{
				// Returns the first set whose name matches; with none, it logs an error and
				// returns null.
				if (u.Name == setname) return u;
			}

			ImpLog.AddErrorEx("Could not find element set: " + SRReader.SetName);
			return null;
		}
	}
}
