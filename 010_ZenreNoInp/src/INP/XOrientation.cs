/*
 * Reads an *ORIENTATION keyword but keeps only its name. The DEFINITION, LOCALDIRECTIONS and
 * SYSTEM attributes are logged as ignored.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Inp.INP {
	class XOrientation {
		string name;

		internal XOrientation(string attrib) {
			List<string> atlist = AttributeReader.Split(attrib);
			name = AttributeReader.GetValueByKey(atlist, "NAME");
			if (AttributeReader.HasAttribute(atlist, "DEFINITION")) {
				ImpLog.AddIgnoreNotice("Attribute DEFINITION in keyword *ORIENTATION.");
			}
			if (AttributeReader.HasAttribute(atlist, "LOCALDIRECTIONS")) {
				ImpLog.AddIgnoreNotice("Attribute LOCALDIRECTIONS in keyword *ORIENTATION.");
			}
			if (AttributeReader.HasAttribute(atlist, "SYSTEM")) {
				ImpLog.AddIgnoreNotice("Attribute SYSTEM in keyword *ORIENTATION.");
			}
		}

		/// <summary>
		/// Data rows are consumed and logged, not stored. Reading ends at the next keyword, which
		/// stays for the caller.
		/// </summary>
		internal void Vcitaj() {
			for(;;) {
				int chk = FileReader.CheckGetNextLine();
				if(chk == FileReader.NEW_KEYWORD) {
					FileReader.MarkCurrentLineNotConsumed();
					break;
				}
				else if(chk == FileReader.NEW_DATAROW) {
					ImpLog.AddIgnoreNotice("Data line in keyword *ORIENTATION: " + FileReader.CurrentLine());
				}
				else {
					break;
				}
			}
		}
	}
}
