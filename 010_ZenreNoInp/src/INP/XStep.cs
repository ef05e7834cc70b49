/*
 * Reads one analysis step. Keywords between *STEP and *ENDSTEP are dispatched to boundary,
 * concentrated load, surface load, distributed load and temperature readers, and each reader
 * appends its items to a step-wide item list. A geometrically nonlinear step is logged as an
 * error. The AddPrevious methods carry conditions over from the preceding step: unless one of this
 * step's keywords of that kind had the NEW option, previous items go first and current ones after.
 * For loads and temperatures, previous items that match a current one are dropped. These methods
 * read the lists Vcitaj fills, so they belong after it.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Inp.INP {
	class XStep {
		internal string Name;
		internal List<XBoundary> BoundaryList;
		internal List<XBoundaryItem> BoundaryItemList;
		internal List<XCload> CloadList;
		internal List<XCloadItem> CloadItemList;
		internal List<XDsload> DsloadList;
		internal List<XDsloadItem> DsloadItemList;
		internal List<XDload> DloadList;
		internal List<XDloadItem> DloadItemList;
		internal List<XTemperature> TemperatureList;
		internal List<XTemperatureItem> TemperatureItemList;


		internal XStep(string attrib) {
			List<string> atlist = AttributeReader.Split(attrib);
			// The name is empty when absent, and IsGeometryExportCase then returns false.
			Name = AttributeReader.GetValueOrEmptyByKey(atlist, "NAME");
			if(AttributeReader.HasAttributeOption(atlist, "NLGEOM", "YES")) {
				ImpLog.AddErrorEx("Nonlinear model is not allowed. Invalid *STEP attribute option: NLGEOM=YES.");
			}
			// One notice is logged for the whole attribute string whenever there is more than one
			// attribute. Only NAME and NLGEOM are read.
			if (atlist.Count > 1) {
				ImpLog.AddIgnoreNotice("There are some ignored *STEP attributes in: " + attrib);
			}
			BoundaryList = new List<XBoundary>();
			BoundaryItemList = new List<XBoundaryItem>();
			CloadList = new List<XCload>();
			CloadItemList = new List<XCloadItem>();
			DsloadList = new List<XDsload>();
			DsloadItemList = new List<XDsloadItem>();
			DloadList = new List<XDload>();
			DloadItemList = new List<XDloadItem>();
			TemperatureList = new List<XTemperature>();
			TemperatureItemList = new List<XTemperatureItem>();
		}

		/// <summary>
		/// Only keyword lines are dispatched; data rows outside a handled keyword are dropped. The
		/// loop ends at *ENDSTEP or at the end of the input.
		/// </summary>
		internal void Vcitaj() {
			for(;;) {
				int statKeyword = FileReader.CheckGetNextLine();
				if(statKeyword == FileReader.NEW_KEYWORD) {
					switch(FileReader.CurrentKey()) {
					case "*BOUNDARY": {
							XBoundary boundary = new XBoundary(FileReader.CurrentAttributes());
							// Items from every *BOUNDARY keyword go into one step-wide list. The
							// keyword object itself is kept for its NEW option.
							boundary.Vcitaj(BoundaryItemList);
							BoundaryList.Add(boundary);
							break;
					}
					case "*CLOAD": {
							XCload cload = new XCload(FileReader.CurrentAttributes());
							cload.Vcitaj(CloadItemList);
							CloadList.Add(cload);
							break;
					}
					case "*DSLOAD": {
							XDsload dsload = new XDsload(FileReader.CurrentAttributes());
							dsload.Vcitaj(DsloadItemList);
							DsloadList.Add(dsload);
							break;
					}
					case "*DLOAD": {
							XDload dload = new XDload(FileReader.CurrentAttributes());
							dload.Vcitaj(DloadItemList);
							DloadList.Add(dload);
							break;
					}
					case "*TEMPERATURE": {
							XTemperature temperature = new XTemperature(FileReader.CurrentAttributes());
							temperature.Vcitaj(TemperatureItemList);
							TemperatureList.Add(temperature);
							break;
					}
					case "*INCLUDE": {
							XInclude include = new XInclude(FileReader.CurrentAttributes());
							include.Preusmeri();
							break;
					}
					case "*ENDSTEP": {
							return;
					}
					default: {
							ImpLog.AddIgnoreNotice("Keyword: " + FileReader.CurrentKey() + " within *STEP definition.");
							break;
					}
					}
				}
				else if(statKeyword == FileReader.LineStatusEOF) {
					return;
				}
			}
		}

		/// <summary>
		/// The suffix check is case-sensitive: Step-1_EXPGEO is true and Step-1_expgeo is false.
		/// </summary>
		internal bool IsGeometryExportCase() {
			return Name.EndsWith("_EXPGEO");
		}

		/// <summary>
		/// Boundaries are added to without matching, and NEW on any *BOUNDARY drops all previous
		/// ones. Example: previous [A, B] and current [C] give [A, B, C].
		/// </summary>
		internal void AddPreviousBoundaryList(List<XBoundaryItem> prevBoundaryItemList) { // Dodavanje prethodnih graničnih uslova LIST
			if(!BoundaryHasOptionNEW()) {
				// A new list is built, so the caller's previous list is copied, not changed.
				List<XBoundaryItem> methodBoundaryItemList = new List<XBoundaryItem>(prevBoundaryItemList);
				methodBoundaryItemList.AddRange(BoundaryItemList);
				BoundaryItemList = methodBoundaryItemList;
			}
		}

		bool BoundaryHasOptionNEW() { // Provjerava da li u uslovima ima OP = NEW
			foreach(XBoundary boundary in BoundaryList) {
				if(boundary.HasOptionNew) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Example: previous [P1, P2] and current [C1], where P2.IsMatchTo(C1) is true, give [P1,
		/// C1], so the current item replaces the older one.
		/// </summary>
		internal void AddPreviousCloadList(List<XCloadItem> prevCloadItemList) {
			if(!CloadHasOptionNEW()) {
				List<XCloadItem> methodCloadItemList = new List<XCloadItem>();
				foreach(XCloadItem pcli in prevCloadItemList) {
					if(!CLoadItemHasMatch(pcli)) {
						methodCloadItemList.Add(pcli);
					}
				}
				methodCloadItemList.AddRange(CloadItemList);
				CloadItemList = methodCloadItemList;
			}
		}

		bool CloadHasOptionNEW() {
			foreach(XCload cload in CloadList) {
				if(cload.HasOptionNew) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The match is asked from the previous item's side, previous.IsMatchTo(current), and the
		/// first hit is enough.
		/// </summary>
		bool CLoadItemHasMatch(XCloadItem pcli) {
			foreach(XCloadItem cli in CloadItemList) {
				if(pcli.IsMatchTo(cli)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Same merge as for concentrated loads: with no NEW, matching previous items are dropped
		/// and current ones go last.
		/// </summary>
		internal void AddPreviousDsloadList(List<XDsloadItem> prevDsloadItemList) {
			if(!DsloadHasOptionNEW()) {
				List<XDsloadItem> methodDsloadItemList = new List<XDsloadItem>();
				foreach(XDsloadItem pdsli in prevDsloadItemList) {
					if(!DsloadItemHasMatch(pdsli)) {
						methodDsloadItemList.Add(pdsli);
					}
				}
				methodDsloadItemList.AddRange(DsloadItemList);
				DsloadItemList = methodDsloadItemList;
			}
		}

		internal bool DsloadHasOptionNEW() {
			foreach(XDsload dsload in DsloadList) {
				if(dsload.HasOptionNew) {
					return true;
				}
			}
			return false;
		}

		bool DsloadItemHasMatch(XDsloadItem pdsli) {
			foreach(XDsloadItem dsli in DsloadItemList) {
				if(pdsli.IsMatchTo(dsli)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Same merge rule as for the other loads, using the distributed load lists and their NEW
		/// option.
		/// </summary>
		internal void AddPreviousDloadList(List<XDloadItem> prevDloadItemList) {
			if(!DloadHasOptionNEW()) {
				List<XDloadItem> methodDloadItemList = new List<XDloadItem>();
				foreach(XDloadItem pdli in prevDloadItemList) {
					if(!DloadItemHasMatch(pdli)) {
						methodDloadItemList.Add(pdli);
					}
				}
				methodDloadItemList.AddRange(DloadItemList);
				DloadItemList = methodDloadItemList;
			}
		}

		internal bool DloadHasOptionNEW() {
			foreach(XDload dload in DloadList) {
				if(dload.HasOptionNew) {
					return true;
				}
			}
			return false;
		}

		bool DloadItemHasMatch(XDloadItem pdli) {
			foreach(XDloadItem dli in DloadItemList) {
				if(pdli.IsMatchTo(dli)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Temperatures follow the same rule: a NEW on any *TEMPERATURE discards all previous
		/// items.
		/// </summary>
		internal void AddPreviousTemperatureList(List<XTemperatureItem> prevTemperatureItemList) {
			if(!TemperatureHasOptionNEW()) {
				List<XTemperatureItem> methodTemperatureItemList = new List<XTemperatureItem>();
				foreach(XTemperatureItem ptemi in prevTemperatureItemList) {
					if(!TemperatureItemHasMatch(ptemi)) {
						methodTemperatureItemList.Add(ptemi);
					}
				}
				methodTemperatureItemList.AddRange(TemperatureItemList);
				TemperatureItemList = methodTemperatureItemList;
			}
		}

		internal bool TemperatureHasOptionNEW() {
			foreach(XTemperature temperature in TemperatureList) {
				if(temperature.HasOptionNew) {
					return true;
				}
			}
			return false;
		}

		bool TemperatureItemHasMatch(XTemperatureItem ptemi) {
			foreach(XTemperatureItem temi in TemperatureItemList) {
				if(ptemi.IsMatchTo(temi)) {
					return true;
				}
			}
			return false;
		}
	}
}
