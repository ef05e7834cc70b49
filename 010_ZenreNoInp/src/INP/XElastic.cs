/*
 * Handles *ELASTIC. The constructor accepts only the isotropic type, taking a missing TYPE as
 * ISOTROPIC, and logs unsupported attributes. Vcitaj stores fields 0 and 1 of the first data row
 * in the material's ElaM and PoissR.
 */
using static System.String;

namespace ZenreNo.Inp.INP
{
	/// <summary>
	/// Class that represents the *ELASTIC keyword in the inp file.
	/// </summary>
	internal class XElastic
	{
		internal XElastic(string attrib)
		{
			var a = AttributeReader.Split(attrib);
			string t = AttributeReader.GetValueOrEmptyByKey(a, "TYPE");

			if (t == string.Empty) t = "ISOTROPIC";
			if (t != "ISOTROPIC")
				ImpLog.AddErrorEx("Unsupported material type in *ELASTIC definition: " +
					t);

			if(AttributeReader.HasAttribute(a, "DEPENDENCIES"))
				ImpLog.AddNotSupNoticeEx("Unsupported *ELASTIC attribute: DEPENDENCIES.");

			if (AttributeReader.HasAttribute(a, "COMPRESSIONFACTOR"))
				ImpLog.AddNotSupNoticeEx("Unsupported *ELASTIC attribute: COMPRESSIONFACTOR.");

			if (AttributeReader.HasAttribute(a, "MODULI"))
				ImpLog.AddNotSupNoticeEx("Unsupported *ELASTIC attribute: MODULI.");
		}

		internal void Vcitaj(XMaterial material)
		{
			LineReader lr = new LineReader();

			// lc counts rows so that only the first data row is used; later rows up to the next
			// keyword are read and skipped.
			int res; int lc = 0;
			while ((res = FileReader.CheckGetNextLine()) != FileReader.NEW_KEYWORD)
			{
				lc++;
				if (res != FileReader.NEW_DATAROW) return;
				if (lc != 1) continue;
				lr.SplitLine(FileReader.CurrentLine());
				material.ElaM = lr.GetDblAtInx(0);
				material.PoissR = lr.GetDblAtInx(1);
			}

			FileReader.MarkCurrentLineNotConsumed();
		}
	}
}
