/*
 * Parses one *BOUNDARY keyword: the constructor reads the OP and TYPE attributes and reports each
 * unsupported attribute, and Vcitaj turns the following data rows into XBoundaryItem entries
 * appended to a list owned by the caller. Each row names a node set reference and the constrained
 * degrees of freedom as a bit mask, with bit k-1 standing for DOF k, plus a prescribed value for
 * ranged rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNo.Inp.INP
{
    class XBoundary
    {
        /// <summary>
        /// True only when the OP attribute is exactly NEW; any other or absent value leaves it
        /// false.
        /// </summary>
        internal bool HasOptionNew;

        internal XBoundary(String attrib)
        {
            List<string> attribs = AttributeReader.Split(attrib);
            HasOptionNew = (AttributeReader.GetValueOrEmptyByKey(attribs, "OP") == "NEW");
            string boundarytype = AttributeReader.GetValueOrEmptyByKey(attribs, "TYPE");
            // A missing TYPE means displacement; any other type is reported through
            // AddNotSupNoticeEx.
            if (boundarytype == string.Empty) boundarytype = "DISPLACEMENT";
            if (boundarytype != "DISPLACEMENT") ImpLog.AddNotSupNoticeEx("Non-displacement values in *BOUNDARY are not yet supported.");

            if (AttributeReader.HasAttribute(attribs, "AMPLITUDE")) ImpLog.AddNotSupNoticeEx("Unsupported *BOUNDARY attribute: AMPLITUDE.");
            if (AttributeReader.HasAttribute(attribs, "BLOCKING")) ImpLog.AddNotSupNoticeEx("Unsupported *BOUNDARY attribute: BLOCKING.");
            if (AttributeReader.HasAttribute(attribs, "FIXED")) ImpLog.AddNotSupNoticeEx("Unsupported *BOUNDARY attribute: FIXED.");
            if (AttributeReader.HasAttribute(attribs, "LOADCASE")) ImpLog.AddNotSupNoticeEx("Unsupported *BOUNDARY attribute: LOADCASE.");
            if (AttributeReader.HasAttribute(attribs, "NAME")) ImpLog.AddNotSupNoticeEx("Unsupported *BOUNDARY attribute: NAME.");
            if (AttributeReader.HasAttribute(attribs, "PHANTOM")) ImpLog.AddNotSupNoticeEx("Unsupported *BOUNDARY attribute: PHANTOM.");
            if (AttributeReader.HasAttribute(attribs, "REGIONTYPE")) ImpLog.AddNotSupNoticeEx("Unsupported *BOUNDARY attribute: REGIONTYPE.");
            if (AttributeReader.HasAttribute(attribs, "USER")) ImpLog.AddNotSupNoticeEx("Unsupported *BOUNDARY attribute: USER.");
            if (AttributeReader.HasAttribute(attribs, "IMAGINARY")) ImpLog.AddNotSupNoticeEx("Unsupported *BOUNDARY attribute: IMAGINARY.");
            if (AttributeReader.HasAttribute(attribs, "REAL")) ImpLog.AddNotSupNoticeEx("Unsupported *BOUNDARY attribute: REAL.");
        }

        /// <summary>
        /// Reads data rows until the next keyword, which is put back with
        /// MarkCurrentLineNotConsumed so the calling loop handles it; any other line status returns
        /// at once without putting a line back.
        /// </summary>
        internal void Vcitaj(List<XBoundaryItem> BoundaryItemList)
        {
            LineReader linereader = new LineReader();
            while (true)
            {
                int tip = FileReader.CheckGetNextLine();
                if (tip == FileReader.NEW_KEYWORD) break;
                if (tip != FileReader.NEW_DATAROW) return;
                linereader.SplitLine(FileReader.CurrentLine());
                XBoundaryItem bci = new XBoundaryItem();
                bci.NodeSetRef = linereader.GetStrAtInx(0);
                // Two fields mean a single DOF number or a named constraint; otherwise the row
                // gives first DOF, optional last DOF and a value. For example N1, 1, 3, 0.5 gives
                // FixCode 7 and Value 0.5, and a blank last DOF constrains only the first.
                if (linereader.Length == 2)
                {
                    bci.FixCode = IntOrKeywordFixCode(linereader.GetStrAtInx(1));
                }
                else
                {
                    int fr = linereader.GetIntAtInx(1);
                    int to = fr;
                    if (linereader.GetStrAtInx(2) != string.Empty) to = linereader.GetIntAtInx(2);
                    bci.FixCode = RangeFixCode(fr, to);
                    bci.Value = linereader.GetDblOrZeroAtInx(3);
                }
                BoundaryItemList.Add(bci);
            }
            FileReader.MarkCurrentLineNotConsumed();
        }

        private static int IntOrKeywordFixCode(String key)
        {
            int intkey;
            bool isintkey = int.TryParse(key, out intkey);
            // A numeric key sets one bit: DOF 3 gives 1 << 2 = 4.
            if (isintkey) return 1 << (intkey - 1);
            switch (key)
            {
                // Named constraints combine bits: ENCASTRE fixes DOFs 1 to 6 (63), PINNED DOFs 1
                // to 3 (7), XSYMM DOFs 1, 5 and 6 (49); any unknown name throws.
                case "ENCASTRE": return (1 + 2 + 4 + 8 + 16 + 32);
                case "PINNED": return (1 + 2 + 4);
                case "XSYMM": return (1 + 16 + 32);
                case "YSYMM": return (2 + 8 + 32);
                case "ZSYMM": return (4 + 8 + 16);
                case "XASYMM": return (2 + 4 + 8);
                case "YASYMM": return (1 + 4 + 16);
                case "ZASYMM": return (1 + 2 + 32);
                default: throw new Exception("Unknown *BOUNDARY dataline keyword: " + key);
            }
        }

        /// <summary>
        /// Sets bits from-1 through to-1, so 1..3 gives 7 and 4..6 gives 56; from greater than to
        /// gives 0.
        /// </summary>
        private static int RangeFixCode(int from, int to)
        {
            int code = 0;
            for(int k=from;k<=to;k++)
            {
                code += (1 << (k - 1));
            }
            return code;
        }

    }
}
