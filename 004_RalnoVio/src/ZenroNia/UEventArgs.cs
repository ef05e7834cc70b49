/*
 * Defines the argument object for control change requests: one RequestTypes value plus, for toggle
 * requests, the checked state of the control.
 */
namespace RalnoVio.ZenroNia
{
	// Event arguments for control events
	// ---------------------------------------------------------------------
	public class UEventArgs
	{
		// Types of change requests
		public enum RequestTypes
		{ Refresh, InitialView, CrossSectionViewToggle,
		  SelectPartMod, SelectPartCfg, SelectPartAna, SelectPartOpt, SelectPartExp }

		public RequestTypes RequestType;
		public bool ControlChecked;
		public UEventArgs(RequestTypes rt) { RequestType = rt; }
		/// <summary>
		/// With the one-argument constructor ControlChecked stays false.
		/// </summary>
		public UEventArgs(RequestTypes rt, bool checkedstate) { RequestType = rt; ControlChecked = checkedstate; }
	}
}
