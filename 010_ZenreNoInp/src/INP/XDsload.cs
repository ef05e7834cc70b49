/*
 * Parses a *DSLOAD block in the same pattern as *DLOAD. The constructor records OP=NEW and logs
 * the attributes it cannot honor. Vcitaj builds one XDsloadItem per data row, taking the surface
 * reference from field 0. Only the types P and TRVEC are accepted, and the item class compares
 * loads by surface and type and maps the type to FEMM codes.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Inp.INP
{
    /// <summary>
    /// Class that represents the *DSLOAD keyword in a inp file.
    /// </summary>
    internal class XDsload
    {
	    internal bool HasOptionNew;
	    internal XDsload(string attrib)
	    {
		    var attr = AttributeReader.Split(attrib);
		    this.HasOptionNew = AttributeReader.GetValueOrEmptyByKey ( attr, "OP") == "NEW";

		    if(AttributeReader.HasAttribute(attr, "CYCLICMODE"))
			    ImpLog.AddNotSupNoticeEx("Unsupported *DSLOAD attribute: CYCLICMODE.");

		    if (AttributeReader.HasAttribute ( attr, "AMPLITUDE" ))
			    ImpLog.AddNotSupNoticeEx("Unsupported *DSLOAD attribute: AMPLITUDE.");

		    // FOLLOWER and CONSTANTRESULTANT draw a warning only for the values YES and NO
		    // respectively; other values pass silently.
		    if (AttributeReader.HasAttributeOption ( attr, "FOLLOWER", "YES" ))
			    ImpLog.AddWarning("Rejected *DSLOAD attribute option: FOLLOWER=YES.");

		    if (AttributeReader.HasAttributeOption ( attr, "CONSTANTRESULTANT", "NO" ))
			    ImpLog.AddWarning("Rejected *DSLOAD attribute: CONSTANTRESULTANT=NO.");

		    if (AttributeReader.HasAttribute ( attr, "ORIENTATION" ))
			    ImpLog.AddNotSupNoticeEx("Unsupported *DSLOAD attribute: ORIENTATION.");

		    if (AttributeReader.HasAttribute ( attr, "REFNODE" ))
				ImpLog.AddNotSupNoticeEx("Unsupported *DSLOAD attribute: REFNODE.");
	    }

	    internal void Vcitaj(List<XDsloadItem> DsloadItemList)
        {
		    LineReader lr = new LineReader();

		    int res;
		    while ((res = FileReader.CheckGetNextLine()) != FileReader.NEW_KEYWORD)
        	{
		        // A result that is neither a data row nor a keyword returns without marking the
		        // line not consumed.
		        if (res != FileReader.NEW_DATAROW) return;

		        lr.SplitLine(FileReader.CurrentLine());

		        XDsloadItem dsli = new XDsloadItem();
		        dsli.SurfaceRef = lr.GetStrAtInx(0);
		        ExtractData(lr, dsli);

		        DsloadItemList.Add(dsli);
		    }

		    FileReader.MarkCurrentLineNotConsumed();
	    }


	    private void ExtractData(LineReader lr, XDsloadItem item)
	    {
		    // Unlike *DLOAD, field 1 is used whole as the type, so it must be exactly P or TRVEC.
		    string lt = lr.GetStrAtInx(1);
		    item.LoadType = lt;
		    item.Value = lr.GetDblOrZeroAtInx(2);

		    switch (lt)
		    {
			    case "P":
				    break;
			    case "TRVEC":
				    // Fields 3 to 5 give the direction; missing ones read as zero.
				    item.DVecX = lr.GetDblOrZeroAtInx(3);
				    item.DVecY = lr.GetDblOrZeroAtInx(4);
				    item.DVecZ = lr.GetDblOrZeroAtInx(5);
				    break;
			    default:
				    // Vcitaj still adds the item, with its surface, type and value already set.
				    ImpLog.AddErrorEx("Unsupported *DSLOAD type: " + item.LoadType);
				    return;
		    }
	    }
    }


    /// <summary>
    /// Class that represents the *DSLOAD keyword in a inp file.
    /// </summary>
    internal class XDsloadItem
    {
	    internal string SurfaceRef;
	    internal string LoadType;
	    internal double Value;
	    internal double DVecX;
	    internal double DVecY;
	    internal double DVecZ;

	    internal bool IsMatchTo(XDsloadItem dsli)
	    {
		    if (SurfaceRef != dsli.SurfaceRef) return false;
		    // Value and direction are not compared.
		    return LoadType == dsli.LoadType;
	    }

	    internal bool IsPressure()
	    {
		    return LoadType == "P";
	    }

	    internal int GetFEMMIntCode()
	    {
		    switch (LoadType)
		    {
			    // Codes follow XDloadItem: P gives 1 and TRVEC gives 3; anything else logs an
			    // error and yields 0, or an empty string in GetFEMMCode.
			    case "P":
				    return 1;
			    case "TRVEC":
				    return 3;
			    default:
				    ImpLog.AddErrorEx("Unsupported *DSLOAD type: " + LoadType);
				    return 0;
		    }
	    }

	    internal string GetFEMMCode()
	    {
		    switch (LoadType)
		    {
			    case "P":
				    return "P";
			    case "TRVEC":
				    return "T";
			    default:
				    ImpLog.AddErrorEx("Unsupported *DSLOAD type: " + LoadType);
				    return string.Empty;
		    }
	    }
    }
}
