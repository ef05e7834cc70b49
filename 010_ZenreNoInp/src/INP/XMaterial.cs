/*
 * Holds one material's name and sequence id, taken from a *MATERIAL keyword line. It also holds
 * property fields that keyword readers such as XPlastic fill in afterwards; its unsupported
 * attributes are only logged.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Inp.INP {
	class XMaterial {
		internal string Name;				// Naziv materijala
		internal int Id;					// atribut u kojem se nalazi redni broj materijala u Modelu

		internal XMaterial(string attrib) {
			List<string> atlist = AttributeReader.Split(attrib);
			string mName = AttributeReader.GetValueByKey(atlist, "NAME");
			// NUL characters are removed from the name before it is stored.
			Name = mName.Replace("\0", string.Empty);

			if (AttributeReader.HasAttribute(atlist, "RTOL")) {
				ImpLog.AddNotSupNoticeEx("Unsupported *MATERIAL attribute: RTOL.");
			}
			if (AttributeReader.HasAttribute(atlist, "SRATEFACTOR")) {
				ImpLog.AddNotSupNoticeEx("Unsupported *MATERIAL attribute: SRATEFACTOR.");
			}
			if (AttributeReader.HasAttribute(atlist, "STRAINRATEREGULARIZATION")) {
				ImpLog.AddNotSupNoticeEx("Unsupported *MATERIAL attribute: STRAINRATEREGULARIZATION.");
			}
		}
		public double ElaM;
		public double PoissR;
		public double MasDen;
		public double YStress;
		public double ThExp;
	}
}
