/*
 * Parses the data rows of a *NODE keyword into node items. Cylindrical or spherical input
 * coordinates are turned into rectangular ones, and the result is then passed through the part's
 * current coordinate system into world coordinates. Reading stops at the next keyword, which is
 * left unconsumed for the caller. When the keyword names a node set, the ids read are gathered
 * into that set and merged into any set that already has that name.
 */
using System;
using System.Collections.Generic;
using ZenreNo.Femm;

namespace ZenreNo.Inp.INP {
	class XNode { // Modul za generisanje i citanje koordinati nodeova u globalnom i lokalnom koord. sistemu
		string inputName;
		string nsetName;
		string csType;
		internal List<XNodeItem> NodeItemList;

		internal XNode(string attrib) {
			List<string> atlist = AttributeReader.Split(attrib);
			inputName = AttributeReader.GetValueOrEmptyByKey(atlist, "INPUT");
			if(inputName != string.Empty) {
				ImpLog.AddNotSupNoticeEx("Attribute INPUT in keyword *NODE is not yet supported.");
			}
			nsetName = AttributeReader.GetValueOrEmptyByKey(atlist, "NSET");
			csType = AttributeReader.GetValueOrEmptyByKey(atlist, "SYSTEM");
			NodeItemList = new List<XNodeItem>();
		}

		internal void Vcitaj(XSystem system, List<XNset> nsetList) { // Citanje kordinata nodova
			LineReader lineSeq = new LineReader();
			for(;;) {
				int chk = FileReader.CheckGetNextLine();
				if(chk == FileReader.NEW_KEYWORD) {
					FileReader.MarkCurrentLineNotConsumed();
					break;
				}
				else if(chk == FileReader.NEW_DATAROW) {
					lineSeq.SplitLine(FileReader.CurrentLine());
					XNodeItem nodeItem = new XNodeItem();
					nodeItem.Id = lineSeq.GetIntAtInx(0);
					nodeItem.X = lineSeq.GetDblAtInx(1);
					nodeItem.Y = lineSeq.GetDblAtInx(2);
					// Z is optional, so a row with only two coordinates gets Z = 0.
					nodeItem.Z = lineSeq.GetDblOrZeroAtInx(3);
					// ConvertToRectSys must see the values as read, because it treats X, Y, Z as a
					// radius and angles in degrees; only after that may ConvertToWCS move them.
					nodeItem.ConvertToRectSys(csType);
					system.ConvertToWCS(ref nodeItem.X, ref nodeItem.Y, ref nodeItem.Z);
					NodeItemList.Add(nodeItem);
				}
				else {
					break;
				}
			}
			if(nsetName != string.Empty) {
				XNset nset = new XNset(nsetName, NodeItemList.Count);
				foreach(XNodeItem nittem in NodeItemList) {
					nset.NodeIdsList.Add(nittem.Id);
				}
				nset.AddToList(nsetList);
			}
		}
	}

	class XNodeItem {
		internal int Id;
		internal double X;
		internal double Y;
		internal double Z;
		internal XTransform Transform;

		internal XNodeItem() {
		}

		/// <summary>
		/// Any type other than C or S, including empty, leaves the values unchanged. Example for C:
		/// r = 2 and theta = 90 give X near 0 and Y = 2, with Z kept.
		/// </summary>
		internal void ConvertToRectSys(string cstyp) {
			switch(cstyp) {
			case "C": {
					double rr = X;
					double th = Y * DegToRad;
					X = rr * Math.Cos(th);
					Y = rr * Math.Sin(th);
					break;
				}
			case "S": {
					double rr = X;
					double th = Y * DegToRad;
					double ph = Z * DegToRad;
					// Phi is measured from the XY plane, so r = 1, theta = 0, phi = 90 gives (0,
					// 0, 1).
					X = rr * Math.Cos(ph) * Math.Cos(th);
					Y = rr * Math.Cos(ph) * Math.Sin(th);
					Z = rr * Math.Sin(ph);
					break;
				}
			}
		}

		internal Vec3D Vec() {
			return new Vec3D(X, Y, Z);
		}

		static double DegToRad = 0.017453292519943;
	}
}
