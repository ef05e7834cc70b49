using TorsaNor.Ds;

namespace TorsaNor.Tools
{
	/// <summary>
	/// Data of a Lattice configurator row: regions, coordinate system, initial parameter, strut
	/// thickness range, the unit cell (type, rotation, subdivision, size, translation) and the
	/// optional box limiting the lattice.
	/// </summary>
	public class OptCfgLatFrm : OptCfgDataFrm
	{
		private static bool isOpen = false;

		public static bool IsNull
		{
			get { return !isOpen; }
		}

		public OptCfgLatFrm() : base("OptCfgLatFrm", "Lattice configurator data")
		{
			AddRegionLists();
			AddFloat("IniTPar", "Initial parameter", 0.0f, 1.0f);
			AddFloat("ThickMin", "Minimum thickness", 0.0f, 1.0e6f);
			AddFloat("ThickMax", "Maximum thickness", 0.0f, 1.0e6f);
			AddEnum("LaCellType", "Cell type", typeof(SDataSetEx.CfgCellTypes));
			AddEnum("LaCellRot", "Cell rotation", typeof(SDataSetEx.CfgCellRotate));
			AddInt("LaCellSubdiv", "Cell subdivision", 1, 100);
			foreach (string c in new[] { "Dx", "Dy", "Dz" })
				AddFloat("LaCell" + c, "Cell size " + c, 0.0f, 1.0e6f);
			foreach (string c in new[] { "Tx", "Ty", "Tz" })
				AddFloat("LaCell" + c, "Cell translation " + c, -1.0e6f, 1.0e6f);
			AddBool("LaRLim", "Limit the lattice to a box");
			foreach (string c in new[] { "LowX", "LowY", "LowZ", "UppX", "UppY", "UppZ" })
				AddFloat("LaR" + c, "Box " + c, -1.0e6f, 1.0e6f);
		}

		protected override void SetOpen(bool open)
		{
			isOpen = open;
		}
	}
}
