using System;
using TorsaNor.Sys;

namespace TorsaNor.Uti
{
	/// <summary>
	/// Help of one tool dialog: the dialogs view (Help\Frm) opened at the topic folder named after
	/// the tool (e.g. "FeaMatFrm").
	/// </summary>
	public class DDlgViewFrm : DialogViewForm
	{
		public DDlgViewFrm(string toolName) : base(Global.ApplicationToolHelpFolder)
		{
			// Attached after the base Load handler, so the topic replaces the default page.
			Load += (sender, e) => ShowTopic(toolName);
		}
	}
}
