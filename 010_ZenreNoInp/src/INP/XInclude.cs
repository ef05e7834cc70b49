namespace ZenreNo.Inp.INP
{
	/// <summary>
	/// Class that represents the *INCLUDE keyword in the inp file.
	/// </summary>
	internal class XInclude
	{
		private string includefile;

		internal XInclude(string attrib)
		{
			var a = AttributeReader.Split(attrib);
			this.includefile = AttributeReader.GetValueByKey(a, "INPUT");
			if (AttributeReader.HasAttribute(a, "PASSWORD"))
				ImpLog.AddIgnoreNotice("Attribute PASSWORD in keyword *INCLUDE.");
		}

		/// <summary>
		/// Following keywords come from the INPUT file.
		/// </summary>
		internal void Preusmeri()
		{
			FileReader.RedirectTo(this.includefile);
		}
	}
}
