/*
 * Parses one *CLOAD keyword: the constructor records OP=NEW and reports unsupported attributes,
 * and Vcitaj reads data rows of node set reference, DOF and value into XCloadItem entries on the
 * caller's list.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Inp.INP
{
    class XCload
    {
        internal bool HasOptionNew;

        internal XCload(string attrib)
        {
            List<string> attribs = AttributeReader.Split(attrib);
            // True only when OP is exactly NEW.
            HasOptionNew = (AttributeReader.GetValueOrEmptyByKey(attribs, "OP") == "NEW");
            if (AttributeReader.HasAttribute(attribs, "FILE")) ImpLog.AddNotSupNoticeEx("Unsupported *CLOAD attribute: FILE.");
            if (AttributeReader.HasAttribute(attribs, "CYCLICMODE")) ImpLog.AddNotSupNoticeEx("Unsupported *CLOAD attribute: CYCLICMODE.");
            if (AttributeReader.HasAttribute(attribs, "AMPLITUDE")) ImpLog.AddNotSupNoticeEx("Unsupported *CLOAD attribute: AMPLITUDE.");
            if (AttributeReader.HasAttribute(attribs, "FOLLOWER")) ImpLog.AddNotSupNoticeEx("Unsupported *CLOAD attribute: FOLLOWER.");
            if (AttributeReader.HasAttribute(attribs, "INC")) ImpLog.AddNotSupNoticeEx("Unsupported *CLOAD attribute: INC.");
            if (AttributeReader.HasAttribute(attribs, "LOADCASE")) ImpLog.AddNotSupNoticeEx("Unsupported *CLOAD attribute: LOADCASE.");
            if (AttributeReader.HasAttribute(attribs, "REGIONTYPE")) ImpLog.AddNotSupNoticeEx("Unsupported *CLOAD attribute: REGIONTYPE.");
            if (AttributeReader.HasAttribute(attribs, "STEP")) ImpLog.AddNotSupNoticeEx("Unsupported *CLOAD attribute: STEP.");
        }

        internal void Vcitaj(List<XCloadItem> CLoadItemList)
        {
            LineReader linereader = new LineReader();
            // Stops at the next keyword and puts it back for the caller's loop; any other non-data
            // status returns without putting a line back.
            while(true)
            {
                int tip = FileReader.CheckGetNextLine();
                if (tip == FileReader.NEW_KEYWORD) break;
                if (tip != FileReader.NEW_DATAROW) return;
                linereader.SplitLine(FileReader.CurrentLine());
                XCloadItem cli = new XCloadItem();
                cli.NodeSetRef = linereader.GetStrAtInx(0);
                cli.DofId = linereader.GetIntAtInx(1);
                cli.Value = linereader.GetDblOrZeroAtInx(2);
                // Only DOFs 3 and below are kept; each row with a higher DOF is dropped with its
                // own ignore notice.
                if (cli.DofId <= 3)
                {
                    CLoadItemList.Add(cli);
                }
                else
                {
                    ImpLog.AddIgnoreNotice("Higher DOFs (above 3) in keyword *CLOAD.");
                }
            }
            FileReader.MarkCurrentLineNotConsumed();
        }
    }
}
