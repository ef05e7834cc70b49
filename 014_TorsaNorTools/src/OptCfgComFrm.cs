namespace TorsaNor.Tools
{
	/// <summary>
	/// Settings common to all configurators (the ConfigsCmn record).
	/// </summary>
	public class OptCfgComFrm : OptCfgDataFrm
	{
		private static bool isOpen = false;

		public static bool IsNull
		{
			get { return !isOpen; }
		}

		/// <summary>
		/// Set when the fixed boundary condition setting changes; OptCfgFrm then runs pt_spp again
		/// before the next preview and clears it.
		/// </summary>
		public static bool BcFixedStatusChanged = false;

		public OptCfgComFrm() : base("OptCfgComFrm", "Configurators common data")
		{
			AddBool("BcFixed", "Boundary condition nodes fixed");
		}

		protected override void SetOpen(bool open)
		{
			isOpen = open;
		}

		protected override void OnColumnChanged(string column, bool drawNeeded)
		{
			if (column == "BcFixed") BcFixedStatusChanged = true;
			base.OnColumnChanged(column, drawNeeded);
		}
	}
}
