namespace TorsaNor.Tools
{
	/// <summary>
	/// Data of a Solid configurator row: regions, coordinate system and the initial parameter.
	/// </summary>
	public class OptCfgSolidFrm : OptCfgDataFrm
	{
		private static bool isOpen = false;

		public static bool IsNull
		{
			get { return !isOpen; }
		}

		public OptCfgSolidFrm() : base("OptCfgSolidFrm", "Solid configurator data")
		{
			AddRegionLists();
			AddFloat("IniTPar", "Initial parameter", 0.0f, 1.0f);
		}

		protected override void SetOpen(bool open)
		{
			isOpen = open;
		}
	}
}
