/*
 * Reads a *DENSITY keyword into the given material: unsupported attributes are reported, and only
 * the first field of the first data row is stored as the material's MasDen.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Inp.INP
{
    class XDensity
    {
        internal XDensity(string attrib)
        {
            List<string> attribs = AttributeReader.Split(attrib);
            if (AttributeReader.HasAttribute(attribs, "DEPENDENCIES")) ImpLog.AddNotSupNoticeEx("Unsupported *DENSITY attribute: DEPENDENCIES.");
            if (AttributeReader.HasAttribute(attribs, "POREFLUID")) ImpLog.AddNotSupNoticeEx("Unsupported *DENSITY attribute: POREFLUID.");
        }

        internal void Vcitaj(XMaterial material)
        {
            LineReader linereader = new LineReader();

            int tip;
            // cntr counts every line read, including the ending keyword, so it equals 1 only for
            // the first line after *DENSITY; later data rows are read and discarded.
            int cntr = 0;
            while (true)
            {
                tip = FileReader.CheckGetNextLine();
                cntr++;
                if (tip == FileReader.NEW_KEYWORD) break;
                if (tip != FileReader.NEW_DATAROW) return;
                if (cntr == 1)
                {
                    // only the first data line is used
                    linereader.SplitLine(FileReader.CurrentLine());
                    material.MasDen = linereader.GetDblAtInx(0);
                }
            }
            // Puts back the keyword that ended the data so the model loop dispatches it.
            FileReader.MarkCurrentLineNotConsumed();
        }

    }
}
