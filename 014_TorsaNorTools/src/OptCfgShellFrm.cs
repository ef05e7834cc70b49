namespace TorsaNor.Tools
{
	/// <summary>
	/// Data of a Shell configurator row: regions, coordinate system, initial parameter, thickness
	/// range and the chamfer and fillet factors.
	/// </summary>
	public class OptCfgShellFrm : OptCfgDataFrm
	{
		private static bool isOpen = false;

		public static bool IsNull
		{
			get { return !isOpen; }
		}

		public OptCfgShellFrm() : base("OptCfgShellFrm", "Shell configurator data")
		{
			AddRegionLists();
			AddFloat("IniTPar", "Initial parameter", 0.0f, 1.0f);
			AddFloat("ThickMin", "Minimum thickness", 0.0f, 1.0e6f);
			AddFloat("ThickMax", "Maximum thickness", 0.0f, 1.0e6f);
			AddFloat("ShChamFac", "Chamfer factor", 0.0f, 1.0f);
			AddFloat("ShFilletFac", "Fillet factor", 0.0f, 1.0f);
		}

		protected override void SetOpen(bool open)
		{
			isOpen = open;
		}
	}
}
