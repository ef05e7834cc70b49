/*
 * Records, by name, which element set a *SOLIDSECTION keyword assigns to which material. The
 * section's options are logged as ignored. Its data rows are consumed and logged as skipped up to
 * the next keyword, which is left for the caller.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Inp.INP {
	class XSolidSection {
		internal string ElsetName;
		internal string MatName;
		internal int MatId;

		internal XSolidSection(string attrib) {
			List<string> atlist = AttributeReader.Split(attrib);
			// Both names are empty when the attribute is absent.
			ElsetName = AttributeReader.GetValueOrEmptyByKey(atlist, "ELSET");
			MatName = AttributeReader.GetValueOrEmptyByKey(atlist, "MATERIAL");
			// This class only sets MatId to 0; it does not look up MatName.
			MatId = 0;
			if(AttributeReader.HasAttribute(atlist, "COMPOSITE")) {
				ImpLog.AddIgnoreNotice("Attribute COMPOSITE in keyword *SOLIDSECTION.");
			}
			if(AttributeReader.HasAttribute(atlist, "REFNODE")) {
				ImpLog.AddIgnoreNotice("Attribute REFNODE in keyword *SOLIDSECTION.");
			}
			if(AttributeReader.HasAttribute(atlist, "ORIENTATION")) {
				ImpLog.AddIgnoreNotice("Attribute ORIENTATION in keyword *SOLIDSECTION.");
			}
			if(AttributeReader.HasAttribute(atlist, "CONTROLS")) {
				ImpLog.AddIgnoreNotice("Attribute CONTROLS in keyword *SOLIDSECTION.");
			}
			if(AttributeReader.HasAttribute(atlist, "LAYUP")) {
				ImpLog.AddIgnoreNotice("Attribute LAYUP in keyword *SOLIDSECTION.");
			}
			if(AttributeReader.HasAttribute(atlist, "ORDER")) {
				ImpLog.AddIgnoreNotice("Attribute ORDER in keyword *SOLIDSECTION.");
			}
			if(AttributeReader.HasAttribute(atlist, "STACKDIRECTION")) {
				ImpLog.AddIgnoreNotice("Attribute STACKDIRECTION in keyword *SOLIDSECTION.");
			}
			if(AttributeReader.HasAttribute(atlist, "SYMMETRIC")) {
				ImpLog.AddIgnoreNotice("Attribute SYMMETRIC in keyword *SOLIDSECTION.");
			}
		}

		/// <summary>
		/// Nothing from the data rows is stored on the section.
		/// </summary>
		internal void Vcitaj() {
			for(;;) {
				int chk = FileReader.CheckGetNextLine();
				if(chk == FileReader.NEW_KEYWORD) {
					FileReader.MarkCurrentLineNotConsumed();
					break;
				}
				else if(chk == FileReader.NEW_DATAROW) {
					ImpLog.AddSkipNotice("Data line of *SOLID SECTION keyword: " + FileReader.CurrentLine());
				}
				else {
					break;
				}
			}
		}
	}
}
