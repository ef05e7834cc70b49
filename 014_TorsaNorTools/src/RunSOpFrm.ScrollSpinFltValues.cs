/*
 * Holds the controls of the shape optimization window as fields of the partial form class.
 * InitializeComponent creates and lays them out, and the run logic reads the spinner values and
 * checkbox states from them while cycles run.
 */
using System.Windows.Forms;

using RalnoVio.ZenroNia;

using TorsaNor.Ds;
using TorsaNor.Sys;
using TorsaNor.Tools.ZenroNia;
using TorsaNor.Uti;

namespace TorsaNor.Tools
{
	partial class RunSOpFrm
	{
		private Panel pnlWork;
		private Label label1;
		private Label labelCycles;
		/// <summary>
		/// The cycle and step counts are read once per run, while intensity, localization,
		/// centering and both checkboxes are read again on every step. Changes to those take effect
		/// during a run, because NastaviStatus disables only the two count spinners.
		/// </summary>
		private EngSpinInt spSteps;
		private EngSpinInt spCycles;
		private EngSpinFlt spCentering;
		private EngSpinFlt spLocalization;
		private EngSpinFlt spIntensity;
		private Label label4;
		private Label label3;
		private Label labelStepIntensity;
		private EngPropGrid pgState;
		private ColorProgressBar pbProgress;
		private Label label2;
		private Label label8;
		private Label label10;
		private StatusStrip statusStripMain;
		private ToolStripStatusLabel labelSign;
		private ToolStripStatusLabel labelMessage;
		private Button btnClose;
		private Button btnHelp;
		private ToolStrip tsMain;
		private ToolStripSplitButton tsbPause;
		private ToolStripSplitButton tsbRun;
		private ToolStripMenuItem tsbAbortProcesses;
		private ToolStripDropDownButton tsbAdvanced;
		private ToolStripMenuItem tsbAdvancedParam;
		private ToolStripMenuItem tsbAdvancedLCases;
		private Panel pnlCmd;
		private CheckBoxEng chbIncSmooth;
		private ToolStripMenuItem tsbRunStressFeaPause;
		private ToolStripMenuItem tsbRunEigFrqFeaPause;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripMenuItem tsbRunFeaPause;
		private CheckBoxEng chbIncImprove;
	}
}
