/*
 * Builds node sets from *NSET keywords in one of two ways. With GENERATE, each row's start, end
 * and step range is expanded; otherwise listed ids are read, along with names of earlier sets
 * whose ids are copied in. Data rows are read up to the next keyword, which stays unconsumed.
 * AddToList merges a set into an existing one of the same name rather than adding a second entry,
 * so ids accumulate across repeated keywords.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Inp.INP {
	class XNset { // Kreiranje setova nodeova
		internal List<int> NodeIdsList;
		internal string Name;
		internal string InstanceName;
		bool generateSet;

		internal XNset(string attrib) { // attrib se odnosi na ime gotovog 'Seta' u koji se vrse upisi nodova
			List<string> atlist = AttributeReader.Split(attrib);
			Name = AttributeReader.GetValueByKey(atlist, "NSET");
			InstanceName = AttributeReader.GetValueOrEmptyByKey(atlist, "INSTANCE");
			generateSet = AttributeReader.HasAttribute(atlist, "GENERATE");
			if (AttributeReader.HasAttribute(atlist, "ELSET")) {   
				ImpLog.AddNotSupNoticeEx("Attribute ELSET in keyword *NSET.");
			}
			if(AttributeReader.HasAttribute(atlist, "UNSORTED")) {
				ImpLog.AddIgnoreNotice("Attribute UNSORTED in keyword *NSET.");
			}
			NodeIdsList = new List<int>(); // U nju se upisuju ID-jevi svakog nodea koji se tu nadje
		}

		/// <summary>
		/// Used for a set built directly from known node ids. The capacity is preallocated,
		/// generateSet stays false and InstanceName stays null.
		/// </summary>
		internal XNset(string name, int totalNum) { // Name i broj nodeova koji su joj dodijeljeni (smjestanje svih pripadajucih Id-jeva)
			Name = name;
			NodeIdsList = new List<int>(totalNum);
		}

		internal void Vcitaj(List<XNset> setList) { // Ucitavanje Id-jeva nodeova u Set
			for(;;) {
				int chk = FileReader.CheckGetNextLine();
				if(chk == FileReader.NEW_KEYWORD) {
					FileReader.MarkCurrentLineNotConsumed();
					break;
				}
				else if(chk == FileReader.NEW_DATAROW) {
					if(generateSet) {
						GenerateAddToSet(FileReader.CurrentLine());
					}
					else {
						ReadAddToSet(FileReader.CurrentLine(), setList);
					}
				}
				else {
					break;
				}
			}
		}

		/// <summary>
		/// Names are compared exactly and case-sensitively. The first match receives a copy of this
		/// set's ids and this object is not added. Duplicate ids are kept.
		/// </summary>
		internal void AddToList(List<XNset> setList) {
			foreach(XNset item in setList) {
				if(item.Name == Name) {
					item.NodeIdsList.AddRange(NodeIdsList);
					return;
				}
			}
			setList.Add(this);
		}

		void GenerateAddToSet(string dataline) {
			LineReader lineSeq = new LineReader();
			lineSeq.SplitLine(dataline);
			int nodefrom = lineSeq.GetIntAtInx(0);
			int nodeto = lineSeq.GetIntAtInx(1);
			int nodestp = lineSeq.GetIntOrOneAtInx(2);
			// A zero or negative step would never reach nodeto, so the row is logged and nothing
			// is added.
			if(nodestp <= 0) {
				ImpLog.AddErrorEx("Invalid increment in keyword *NSET, GENERATE: " + dataline);
				return;
			}
			// The counter is a long, so adding the step near int.MaxValue cannot wrap around.
			// Example: 1, 10, 4 adds 1, 5 and 9.
			for(long nID = nodefrom; nID <= nodeto; nID += nodestp) {
				NodeIdsList.Add((int)nID);
			}
		}

		void ReadAddToSet(string dataline, List<XNset> setList) { // Konvertuje iz stringa u Integer
			LineReaderSeq.Initialize(dataline);
			while(LineReaderSeq.GetNext()) {
				int ival;
				if(LineReaderSeq.IsIntValue(out ival)) {
					NodeIdsList.Add(ival);
				}
				else {
					SRReader.Analyze(LineReaderSeq.StrValue());
					// Only plain set names are resolved, and only against sets already in setList.
					// For example, the token EDGE copies the ids EDGE holds at this point.
					if(SRReader.IsPureSetName) {
						NodeIdsList.AddRange(GetSet(SRReader.SetName, setList).NodeIdsList);
					}
					else {
						ImpLog.AddNotSupNoticeEx("Complete node references in keyword *NSET.");
					}
				}
			}
		}

		XNset GetSet(string setname, List<XNset> setList) {
			foreach(XNset item in setList) {
				if(item.Name == setname) {
					return item;
				}
			}
			ImpLog.AddErrorEx("Could not find node set: " + SRReader.SetName);
			return null;
		}
	}
}
