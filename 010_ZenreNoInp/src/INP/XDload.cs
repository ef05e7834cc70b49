/*
 * Parses a *DLOAD block. The constructor keeps only whether OP=NEW was given and logs a notice for
 * each unsupported attribute. Vcitaj then turns every following data row into an XDloadItem and
 * appends it to the caller's list. ExtractData fills each item from its load type: a fixed or read
 * direction, a reference point and a face id. XDloadItem compares loads and translates the type
 * into FEMM codes.
 */
using System;
using System.Collections.Generic;

namespace ZenreNo.Inp.INP
{
	/// <summary>
	/// Class that represents the *DLOAD keyword in a inp file.
	/// </summary>
	internal class XDload
	{
		internal bool HasOptionNew;

		internal XDload(string attrib)
		{
			var attr = AttributeReader.Split(attrib);
			this.HasOptionNew = AttributeReader.GetValueOrEmptyByKey ( attr, "OP") == "NEW";

			// Unsupported attributes are only logged; construction continues and their values are
			// ignored.
			if(AttributeReader.HasAttribute(attr, "CYCLICMODE"))
				ImpLog.AddNotSupNoticeEx("Unsupported *DLOAD attribute: CYCLICMODE.");

			if (AttributeReader.HasAttribute ( attr, "AMPLITUDE" ))
				ImpLog.AddNotSupNoticeEx("Unsupported *DLOAD attribute: AMPLITUDE.");

			if (AttributeReader.HasAttribute ( attr, "FOLLOWER" ))
				ImpLog.AddNotSupNoticeEx("Unsupported *DLOAD attribute: FOLLOWER.");

			if (AttributeReader.HasAttribute ( attr, "CONSTANTRESULTANT" ))
				ImpLog.AddNotSupNoticeEx("Unsupported *DLOAD attribute: CONSTANTRESULTANT.");

			if (AttributeReader.HasAttribute ( attr, "ORIENTATION" ))
				ImpLog.AddNotSupNoticeEx("Unsupported *DLOAD attribute: ORIENTATION.");

			if (AttributeReader.HasAttribute ( attr, "REFNODE" ))
				ImpLog.AddNotSupNoticeEx("Unsupported *DLOAD attribute: REFNODE.");

			if (AttributeReader.HasAttribute ( attr, "REGIONTYPE" ))
				ImpLog.AddNotSupNoticeEx("Unsupported *DLOAD attribute: REGIONTYPE.");
		}

		internal void Vcitaj( List<XDloadItem> DloadItemList)
		{
			LineReader lr = new LineReader();

			int res;
			// Reads rows until the next keyword line; any other non-data result returns at once,
			// skipping the MarkCurrentLineNotConsumed call below.
			while ((res = FileReader.CheckGetNextLine()) != FileReader.NEW_KEYWORD)
			{
				if (res != FileReader.NEW_DATAROW) return;

				lr.SplitLine(FileReader.CurrentLine());

				XDloadItem dli = new XDloadItem();
				dli.ElemSetRef = lr.GetStrAtInx(0);
				ExtractData(lr, dli);

				// Items are added even when ExtractData logged an unsupported type, keeping the
				// fields read before its switch.
				DloadItemList.Add(dli);
			}

			// Reached only on a keyword line, which is marked not consumed so the caller can
			// dispatch that keyword next.
			FileReader.MarkCurrentLineNotConsumed();
		}


		private void ExtractData(LineReader lr, XDloadItem item)
		{
			item.LoadTypeRef = lr.GetStrAtInx(1);
			// LoadType, the head of field 1, drives every case below, while LoadTypeRef keeps the
			// whole field for matching; missing numeric fields read as zero throughout.
			item.LoadType = HTReader.GetHead(item.LoadTypeRef);
			item.Value = lr.GetDblOrZeroAtInx(2);

			switch (item.LoadType)
			{
				case "P":
					// Only P and TRVEC take a face id from the tail of field 1 and are flagged
					// IsDsload.
					item.FaceId = HTReader.GetTailId(item.LoadTypeRef);
					item.IsDsload = true;
					break;
				case "TRVEC":
					item.FaceId = HTReader.GetTailId(item.LoadTypeRef);
					item.DVecX = lr.GetDblOrZeroAtInx(3);
					item.DVecY = lr.GetDblOrZeroAtInx(4);
					item.DVecZ = lr.GetDblOrZeroAtInx(5);
					item.IsDsload = true;
					break;
				case "BX":
					// BX, BY and BZ ignore extra fields and use a fixed unit direction along one
					// axis, with Value as the magnitude.
					item.DVecX = 1;
					item.DVecY = 0;
					item.DVecZ = 0;
					break;
				case "BY":
					item.DVecX = 0;
					item.DVecY = 1;
					item.DVecZ = 0;
					break;
				case "BZ":
					item.DVecX = 0;
					item.DVecY = 0;
					item.DVecZ = 1;
					break;
				case "GRAV":
					item.DVecX = lr.GetDblOrZeroAtInx(3);
					item.DVecY = lr.GetDblOrZeroAtInx(4);
					item.DVecZ = lr.GetDblOrZeroAtInx(5);
					break;
				case "CENTRIF":
					// The read value is replaced by its square root, so 100 becomes 10; fields 3
					// to 5 give a point and 6 to 8 a direction.
					item.Value = Math.Sqrt(item.Value);
					item.PntX = lr.GetDblOrZeroAtInx(3);
					item.PntY = lr.GetDblOrZeroAtInx(4);
					item.PntZ = lr.GetDblOrZeroAtInx(5);
					item.DVecX = lr.GetDblOrZeroAtInx(6);
					item.DVecY = lr.GetDblOrZeroAtInx(7);
					item.DVecZ = lr.GetDblOrZeroAtInx(8);
					break;
				case "ROTA":
					item.PntX = lr.GetDblOrZeroAtInx(3);
					item.PntY = lr.GetDblOrZeroAtInx(4);
					item.PntZ = lr.GetDblOrZeroAtInx(5);
					item.DVecX = lr.GetDblOrZeroAtInx(6);
					item.DVecY = lr.GetDblOrZeroAtInx(7);
					item.DVecZ = lr.GetDblOrZeroAtInx(8);
					break;
				default:
					ImpLog.AddErrorEx("Unsupported *DLOAD type: " + item.LoadTypeRef);
					return;
			}
		}
	}


	/// <summary>
	/// Class that represents the *DLOAD keyword in a inp file.
	/// </summary>
	internal class XDloadItem
	{
		internal string ElemSetRef;
		internal string LoadTypeRef;
		internal string LoadType;
		internal int FaceId;

		internal double Value;
		internal double DVecX;
		internal double DVecY;
		internal double DVecZ;
		internal double PntX;
		internal double PntY;
		internal double PntZ;

		internal bool IsDsload;

		/// <summary>
		/// Loads match when the element set and the whole type field agree, so loads on one set
		/// whose type fields differ in the tail stay distinct; Value is not compared.
		/// </summary>
		internal bool IsMatchTo(XDloadItem dli)
		{
			if (ElemSetRef != dli.ElemSetRef) return false;
			if (LoadTypeRef != dli.LoadTypeRef) return false;
			return true;
		}

        internal int GetFEMMIntCode()
        {
            // P and GRAV share code 1, and TRVEC and ROTA share 3; all three body directions give
            // 4, and an unknown type logs an error and yields 0.
            switch(LoadType)
            {
                case "P":
                    return 1;
                case "TRVEC":
                    return 3;
                case "GRAV":
                    return 1;
                case "CENTRIF":
                    return 2;
                case "ROTA":
                    return 3;
                case "BX":
                case "BY":
                case "BZ":
                    return 4;
                default:
					ImpLog.AddErrorEx("Unsupported *DLOAD type: " + LoadType);
                    return 0;
            }
        }

		internal string GetFEMMCode()
		{
			// BX, BY and BZ all become Body; an unknown type logs an error and returns an empty
			// string.
			switch (LoadType)
			{
				case "P":
					return "P";
				case "TRVEC":
					return "T";
				case "GRAV":
					return "Acc";
				case "CENTRIF":
					return "AngVel";
				case "ROTA":
					return "AngAcc";
				case "BX":
				case "BY":
				case "BZ":
					return "Body";
				default:
					ImpLog.AddErrorEx("Unsupported *DLOAD type: " + LoadType);
					return string.Empty;
			}
		}
	}
}
