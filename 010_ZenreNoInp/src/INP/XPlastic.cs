/*
 * Checks a *PLASTIC keyword's attributes: any hardening other than isotropic is logged as an
 * error, and the other options are logged as unsupported. From the data, only the first value of
 * the first row is kept, as the yield stress of the given material.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Inp.INP {
	class XPlastic {
		internal XPlastic(string attrib) {
			List<string> atlist = AttributeReader.Split(attrib);
			string hardType = AttributeReader.GetValueOrEmptyByKey(atlist, "HARDENING");
			if(hardType == string.Empty) {
				// A missing HARDENING attribute counts as isotropic.
				hardType = "ISOTROPIC";
			}
			if(hardType != "ISOTROPIC") {
				ImpLog.AddErrorEx("Unsupported hardening type in *PLASTIC definition: " + hardType + ".");
			}
			if(AttributeReader.HasAttribute(atlist, "DEPENDENCIES")) {
				ImpLog.AddNotSupNoticeEx("Unsupported *PLASTIC attribute: DEPENDENCIES.");
			}
			if(AttributeReader.HasAttribute(atlist, "SCALESTRESS")) {
				ImpLog.AddNotSupNoticeEx("Unsupported *PLASTIC attribute: SCALESTRESS.");
			}
			if(AttributeReader.HasAttribute(atlist, "RATE")) {
				ImpLog.AddNotSupNoticeEx("Unsupported *PLASTIC attribute: RATE.");
			}
		}

		internal void Vcitaj(XMaterial material) {
			LineReader lineSeq = new LineReader();
			int chk;
			int dataRowIndex = 0;
			for(;;) {
				chk = FileReader.CheckGetNextLine();
				// The counter increases for every line fetched, so only a data row that comes
				// first sets YStress. Later rows are consumed and dropped.
				dataRowIndex++;
				if(chk == FileReader.NEW_KEYWORD) {
					FileReader.MarkCurrentLineNotConsumed();
					break;
				}
				else if(chk == FileReader.NEW_DATAROW) {
					if(dataRowIndex == 1) {
						lineSeq.SplitLine(FileReader.CurrentLine());
						material.YStress = lineSeq.GetDblAtInx(0);
					}
				}
				else {
					break;
				}
			}
		}
	}
}
