/*
 * Handles *EXPANSION. The constructor accepts only the ISO type, taking a missing TYPE as ISO, and
 * logs unsupported attributes. Vcitaj copies field 0 of the first data row into the material's
 * ThExp.
 */
using static System.String;

namespace ZenreNo.Inp.INP
{
	/// <summary>
	/// Class that represents the *EXPANSION keyword in the inp file.
	/// </summary>
	internal class XExpansion
	{
		internal XExpansion(string attrib)
        {
            var attr = AttributeReader.Split(attrib);
            string t = AttributeReader.GetValueOrEmptyByKey(attr, "TYPE");

            if (t == Empty) t = "ISO";
            if (t != "ISO")
                ImpLog.AddErrorEx("Unsupported expansion type in *EXPANSION definition: " +
                                  t + ".");

            if(AttributeReader.HasAttribute(attr, "DEPENDENCIES"))
				ImpLog.AddNotSupNoticeEx("Unsupported *EXPANSION attribute: DEPENDENCIES.");

            if (AttributeReader.HasAttribute(attr, "FIELD"))
				ImpLog.AddNotSupNoticeEx("Unsupported *EXPANSION attribute: FIELD.");

            if (AttributeReader.HasAttribute(attr, "POREFLUID"))
				ImpLog.AddNotSupNoticeEx("Unsupported *EXPANSION attribute: POREFLUID.");

            if (AttributeReader.HasAttribute(attr, "USER"))
				ImpLog.AddNotSupNoticeEx("Unsupported *EXPANSION attribute: USER.");

            // ZERO is reported only when it carries a non-zero value.
            if (AttributeReader.HasAttributeWithNonZeroValue(attr, "ZERO"))
				ImpLog.AddNotSupNoticeEx("Unsupported *EXPANSION attribute: ZERO.");
        }

		internal void Vcitaj(XMaterial material)
        {
            LineReader lr = new LineReader();

			// Rows after the first are counted and skipped; a result that is neither a data row
			// nor a keyword returns without marking the line not consumed.
			int res; int lc = 0;
            while ((res = FileReader.CheckGetNextLine()) != FileReader.NEW_KEYWORD)
            {
				lc++;
				if (res != FileReader.NEW_DATAROW) return;
            	if (lc != 1) continue;
            	lr.SplitLine(FileReader.CurrentLine());
            	material.ThExp = lr.GetDblAtInx(0);
            }

            FileReader.MarkCurrentLineNotConsumed();
        }
	}
}
