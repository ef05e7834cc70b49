/*
 * Edits the session's reference-node table in a tool window: rows from Session.DsMain.RNodes are
 * shown in a command grid, new rows can be added from the object last clicked in the graphics
 * engine, and each selection change raises RequestAction so a listener can redraw the current row.
 * The static fields hold one live form instance and its status, so the static members act on
 * whichever form last loaded and do nothing once the status is Null. On load the form restores its
 * saved position, checks existing rows, calls Session.DsShrani and binds the grid. OK keeps the
 * changes and Cancel rejects them; both reset the static state through Ustavitev before closing. A
 * close by any other route is sent through the Cancel path.
 */
namespace TorsaNor.Tools
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using Gr;
	using Ds;
	using Sys;
	using Uti;
	using Tools.Properties;




	/////////////////////////////////////////////////////////////////////////////////////////////////

	public class OptRNodFrm : Form
	{
		//************************************************************
		//  Fields
		//************************************************************

		private string									modelDirectory;
		/// <summary>
		/// Shared by every instance. Null means no tool form is active, and each static entry point
		/// and TryDrawObject checks it first. OnLoadSettings sets it to Ready through
		/// NastaviStatus, and Ustavitev sets it back to Null.
		/// </summary>
		private static ToolStatus			toolStatus		= ToolStatus.Null;
		/// <summary>
		/// Set in thisForm_Load and cleared in Ustavitev. AddRNodeAtClickedNode casts it to
		/// OptRNodFrm, so only this form type may be stored here.
		/// </summary>
		private static Form						toolFormInstance	= null;
		/// <summary>
		/// The same key is used to read and write the window position in Config and to choose the
		/// page opened by DDlgViewFrm.
		/// </summary>
		private static string					toolName			= ("OptRNodFrm");

		/// <summary>
		/// NastaviStatus maps each value to a cursor, a status icon and a message. Running and
		/// Aborting also disable the work panel, and Running makes Cancel do nothing.
		/// </summary>
		private enum ToolStatus
			{
			Null		= 0,
			Ready		= 1,
			Running		= 2,
			Warning		= 3,
			Error		= 4,
			Finished	= 5,
			Aborting	= 6,
			BadData		= 7,
			}
		//********************************************************************************
		//*		Events		*	Events		*	Events		*	Events		*	Events		*
		//********************************************************************************

		public event EventHandler<TEventArgs> RequestAction;
		/// <summary>
		/// Raised only from TryDrawObject, with the current grid row. An exception thrown by a
		/// handler reaches TryDrawObject, which logs it and sets the Error status.
		/// </summary>
		protected virtual void OnRequestAction(TEventArgs e)
			{	// If there are event handlers subscribing to this event, notify (execute) them:

			// Copying the delegate to a local before the null check means a handler removed
			// between the check and the call cannot cause a NullReferenceException.
			EventHandler<TEventArgs> handler = RequestAction;

			if(handler	!=	null)
				handler(this, e);
			}




		//************************************************************
		//  Public methods
		//************************************************************

		// Ima globalni vpliv na stanje vsega programa, saj se upravlja s strani Form1
		public static bool IsNull
			{
			// True before any form has loaded and again after Ustavitev runs.
			get { return ((toolStatus == ToolStatus.Null)); }
			}


		// Poziva se pri Show, da ni skrito nekje izven na mizi
		// Poziva se tudi iz trenutnega dialoga.
		// Ime naj bi odrazalo, da pomakne trenutni dialog na vrh.
		public static void MoveToOrigin()
			{

			if(toolStatus == ToolStatus.Null) return;
			if(toolFormInstance == null) return;

			// This location change raises LocationChanged, which also saves (0,0) to Config when
			// the window is in the Normal state.
			toolFormInstance.Location	= new Point(0,0);
			}



		// Poziva se v primeru klika v glavno okno, da ne ostane dialog skrit za glavnim oknom,
		//			če je Ribbon v stanju AutoMinimized.
		public static void HideToggle()
			{
			if(toolStatus == ToolStatus.Null) return;
			if(toolFormInstance == null) return;

			// Any state other than Minimized, including Maximized, becomes Minimized. Restoring
			// always goes to Normal.
			if(toolFormInstance.WindowState == FormWindowState.Minimized)
					toolFormInstance.WindowState  = FormWindowState.Normal;
			else						toolFormInstance.WindowState  = FormWindowState.Minimized;
			}




		public OptRNodFrm()
			{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			LocalizeComponent();
			this.Load				+= new EventHandler(thisForm_Load);
			}


		#region Windows Form Designer generated code
		//************************************************************
		//  Designer generated code 
		//************************************************************

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
			{
			if (disposing)
				{
				if (components != null)
					{
					components.Dispose();
					}
				}
			base.Dispose( disposing );
			}




		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptRNodFrm));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.labelSign = new System.Windows.Forms.ToolStripStatusLabel();
			this.labelMessage = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.pnlWork = new System.Windows.Forms.Panel();
			this.cmg = new TorsaNor.Tools.ZenroNia.CmdGrid();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pnlCmd = new System.Windows.Forms.Panel();
			this.statusStrip1.SuspendLayout();
			this.pnlWork.SuspendLayout();
			this.pnlCmd.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelSign,
            this.labelMessage});
			this.statusStrip1.Location = new System.Drawing.Point(0, 239);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(624, 22);
			this.statusStrip1.TabIndex = 2;
			this.statusStrip1.Text = "statusStripMain";
			// 
			// labelSign
			// 
			this.labelSign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.labelSign.Image = ((System.Drawing.Image)(resources.GetObject("labelSign.Image")));
			this.labelSign.Margin = new System.Windows.Forms.Padding(5, 3, 5, 2);
			this.labelSign.Name = "labelSign";
			this.labelSign.Size = new System.Drawing.Size(16, 17);
			this.labelSign.Text = "Sign";
			// 
			// labelMessage
			// 
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(53, 17);
			this.labelMessage.Text = "Message";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.BackColor = System.Drawing.SystemColors.Control;
			this.btnOK.Location = new System.Drawing.Point(529, 13);
			this.btnOK.Margin = new System.Windows.Forms.Padding(12, 12, 20, 12);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnHelp
			// 
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnHelp.BackColor = System.Drawing.SystemColors.Control;
			this.btnHelp.Location = new System.Drawing.Point(20, 13);
			this.btnHelp.Margin = new System.Windows.Forms.Padding(20, 12, 12, 12);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 23);
			this.btnHelp.TabIndex = 0;
			this.btnHelp.Text = "Help";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// pnlWork
			// 
			this.pnlWork.Controls.Add(this.cmg);
			this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlWork.Location = new System.Drawing.Point(0, 0);
			this.pnlWork.Name = "pnlWork";
			this.pnlWork.Size = new System.Drawing.Size(624, 191);
			this.pnlWork.TabIndex = 1;
			// 
			// cmg
			// 
			this.cmg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cmg.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.cmg.Location = new System.Drawing.Point(20, 20);
			this.cmg.Name = "cmg";
			this.cmg.Size = new System.Drawing.Size(584, 149);
			this.cmg.TabIndex = 15;
			this.cmg.TitleText = "Reference nodes";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.Location = new System.Drawing.Point(439, 13);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// pnlCmd
			// 
			this.pnlCmd.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.pnlCmd.Controls.Add(this.btnOK);
			this.pnlCmd.Controls.Add(this.btnCancel);
			this.pnlCmd.Controls.Add(this.btnHelp);
			this.pnlCmd.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlCmd.Location = new System.Drawing.Point(0, 191);
			this.pnlCmd.Name = "pnlCmd";
			this.pnlCmd.Size = new System.Drawing.Size(624, 48);
			this.pnlCmd.TabIndex = 0;
			// 
			// OptRNodFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(624, 261);
			this.Controls.Add(this.pnlWork);
			this.Controls.Add(this.pnlCmd);
			this.Controls.Add(this.statusStrip1);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(620, 300);
			this.Name = "OptRNodFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Reference nodes";
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.pnlWork.ResumeLayout(false);
			this.pnlCmd.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

			}



		#endregion
		private StatusStrip	statusStrip1;
		private ToolStripStatusLabel	labelSign;
		private ToolStripStatusLabel	labelMessage;
		private Button btnOK;
		private Button btnHelp;
		private Panel pnlWork;
		private Button btnCancel;
		private Panel pnlCmd;

		private ZenroNia.CmdGrid cmg;


		private void		thisForm_Load(object sender, EventArgs e)
			{
			// Zapomnimo se je trenuten
			toolFormInstance	= this;

			// Nastavimo lokacijo
			Point pt							= Config.ToolWindowPosition(toolName);
			Location							= Sistem.TotalScreenWinLocation(pt.X,pt.Y, this.Width, this.Height);
			// These handlers are attached only after the saved location has been applied, so
			// restoring the position does not write it straight back to Config.
			this.FormClosing	+= new FormClosingEventHandler(thisForm_FormClosing);
			this.FormClosed		+= new FormClosedEventHandler(thisForm_FormClosed);
			this.LocationChanged += new EventHandler(thisForm_LocationChanged);
			// Must run after toolFormInstance is set, because it sets the Ready status and draws
			// the first row through RequestAction.
			OnLoadSettings();
			}



		#region Forms closure

		//***************************************************************
		//	Zaprtje form-a
		//***************************************************************

		private void		thisForm_FormClosing(object sender, FormClosingEventArgs e)
			{
			// Both buttons set DialogResult to OK before calling Close, so only other closes reach
			// this branch, such as the title-bar button. Those closes are cancelled and sent
			// through btnCancel_Click, which may leave the form open if the user declines or a run
			// is in progress.
			if(this.DialogResult != DialogResult.OK)
				{
				e.Cancel = true;
				btnCancel_Click(this, EventArgs.Empty);
				}
			}



		// Tukaj sprostimo ref na unmanaged memory:
		private void		thisForm_FormClosed(object sender, FormClosedEventArgs e)
			{
			GC.Collect();
			}

		#endregion




		//***************************************************************
		//	Pozicioniranje okna
		//***************************************************************

		private void		thisForm_LocationChanged(object sender, EventArgs e)
			{
			// Only Normal positions are stored, so minimizing or maximizing does not overwrite the
			// saved position.
			if(this.WindowState == FormWindowState.Normal)
				{
				Config.SetToolWindowPosition(toolName, Location.X, Location.Y);
				}
			}





		//************************************************************
		//  Metode
		//************************************************************


		private void		LocalizeComponent()
			{
			// Only index 1 switches the captions. Any other value keeps the texts set by the
			// designer.
			if(Config.UiLocalizationIndex == 1)		LocalizeComponentJp();
			}





		// Tukaj se sredstva inicializirajo.
		// Konstruktor ne dela nič, kar je odvisno od data okolja, tukaj pa je tudi session dostopen.
		private	void		OnLoadSettings()
			{
			// Ažuriranje statusa
			UpdateDataStatus();
			// Runs after UpdateDataStatus, so any VtxInx resets it made are already in the table
			// when Session.DsShrani is called, before the grid is bound.
			Session.DsShrani();

			modelDirectory = Session.SessionDirectory;

			cmg.ShowCommands(false, false, false, false, true, false, false, false);

			// Columns are created before AttachDataTable binds the table. Their names match the
			// RNodes fields filled in AddNewRNode, such as IdKey and NodeId.
			cmg.Grid.DodajImageStolpec("Status");
			cmg.Grid.DodajKeyStolpec("IdKey");
			cmg.Grid.DodajTxtStolpecRO("NodeId");
			cmg.Grid.DodajTxtStolpec("Notes");

			cmg.AttachDataTable(Session.DsMain.RNodes, false);

			cmg.Grid.SelectionChanged += new EventHandler(dgvMain_SelectionChanged);


			NastaviStatus(ToolStatus.Ready);
			// Tudi pri prvi izrisi kazalec
			TryDrawObject();
			}

		private void dgvMain_SelectionChanged(object sender, EventArgs e)
			{
			TryDrawObject();
			}


		//////////////////////////////////////////////////////////////////////////////

		private void		Ustavitev()
			{
			// Clearing the static state first turns TryDrawObject and the static entry points into
			// no-ops, so selection changes caused by removing the data source raise no
			// RequestAction.
			toolStatus				= ToolStatus.Null;
			toolFormInstance		= null;
			cmg.Grid.OdstraniDataSource();
			}


		private void		NastaviStatus(ToolStatus status)
			{
			toolStatus				= status;

			if(toolStatus == ToolStatus.Ready)
				{
				this.Cursor						= System.Windows.Forms.Cursors.Default;
				labelSign.Image					= Resources.StatusToolReady;
				labelMessage.Text				= "Ready";
				}
			else if(toolStatus == ToolStatus.Running)
				{
				this.Cursor						= System.Windows.Forms.Cursors.AppStarting;
				labelSign.Image					= Resources.StatusToolRunning;
				labelMessage.Text				= "Running ...";
				}
			else if(toolStatus == ToolStatus.Warning)
				{
				this.Cursor						= System.Windows.Forms.Cursors.Default;
				labelSign.Image					= Resources.StatusToolWarning;
				labelMessage.Text				= "Warnings were raised. See the logger for details.";
				}
			else if(toolStatus == ToolStatus.Error)
				{
				this.Cursor						= System.Windows.Forms.Cursors.Default;
				labelSign.Image					= Resources.StatusToolError;
				labelMessage.Text				= "Errors were encountered. See the logger for details.";
				}				
			else if(toolStatus == ToolStatus.Finished)
				{
				this.Cursor						= System.Windows.Forms.Cursors.Default;
				labelSign.Image					= Resources.StatusToolSuccess;
				labelMessage.Text				= "Success";
				}
			else if(toolStatus == ToolStatus.Aborting)
				{
				this.Cursor						= System.Windows.Forms.Cursors.AppStarting;
				labelSign.Image					= Resources.StatusToolPendingQuit;
				labelMessage.Text				= "Abort request pending ...";
				}
			else if(toolStatus == ToolStatus.BadData)
				{
				this.Cursor						= System.Windows.Forms.Cursors.Default;
				labelSign.Image					= Resources.StatusToolWarning;
				labelMessage.Text				= "Current data can not be processed. Correction is needed.";
				}


			// Every status other than Running and Aborting re-enables the panel. For example,
			// BadData leaves the grid editable so the user can correct rows.
			bool b					= (toolStatus == ToolStatus.Running  |  toolStatus == ToolStatus.Aborting);
			this.pnlWork.Enabled	= (!b);  // Ne more urejati, medtem ko poteka izračun
			}





		private void		UpdateDataStatus()
			{
			// Kakršnakoli sprememba točk programa zahteva novi izračun
			foreach(SDataSet.RNodesRow r in Session.DsMain.RNodes)
				{
				// When the graphics engine reports the VtxInx and NodeId pair as invalid, VtxInx
				// becomes -1 before PreveriStatusRNodes runs over the table.
				if(GEngine.PartMod.IsRNodeDataInvalid(r.VtxInx, r.NodeId))
								r.VtxInx			= -1;
				}

			Session.DsMain.PreveriStatusRNodes();
			}



		// Metoda dokliče forma, ki je trenuto odprta, če je oprema v uporabi
		public static void	AddRNodeAtClickedNode()
			{
			if(toolStatus == ToolStatus.Null) return;
			if(toolFormInstance == null) return;

			OptRNodFrm frm	=	(OptRNodFrm)toolFormInstance;
			// The index and id of the clicked object are stored unchanged. No duplicate check is
			// made, so clicking the same node twice adds two rows.
			int vtxinx		=	GEngine.ClickedObjectIndex();
			int nodeid		=	GEngine.ClickedObjectId();
			frm.AddNewRNode(vtxinx, nodeid);
			}



		private void		btnHelp_Click(object sender,EventArgs e)
			{
			new DDlgViewFrm(toolName).Show(this);
			}



		private void		btnCancel_Click(object sender,EventArgs e)
			{
			// While Running, Cancel returns at once, which also keeps an intercepted close from
			// ending the form.
			if(toolStatus == ToolStatus.Running) return;

			// Če je kakršna koli sprememba
			if(Session.DsImaSpremembe())
				if(MessageBox.Show(	  "This will cancel all changes made within this dialog."
									+ Environment.NewLine
									+ "Click OK to continue.", "RalnoVio", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel) return;

			// The grid is detached before the changes are rejected, so it is no longer bound when
			// the rows are rolled back.
			Ustavitev();
			Session.DsZavrniSpremembe();

			// Setting OK lets thisForm_FormClosing pass this close through instead of calling this
			// method again.
			this.DialogResult		= DialogResult.OK;
			this.Close();
			}



		private void		btnOK_Click(object sender,EventArgs e)
			{
			if(IsEditNeeded())
				if(MessageBox.Show(	  "Data editing is still needed."
									+ Environment.NewLine
									+ "Click OK to exit anyway.", "RalnoVio", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
					{
					// The user chose to keep editing, so the form stays open with the BadData
					// message and the grid stays enabled.
					NastaviStatus(ToolStatus.BadData);
					return;
					}

			Session.ClearMxr();
			
			Ustavitev();
			// Unlike Cancel, this path keeps the changes: Session.DsShrani is called after the
			// grid has been detached.
			Session.DsShrani();

			this.DialogResult		= DialogResult.OK;
			this.Close();
			}



		private void	AddNewRNode(int vtxinx, int nodeid)
			{
			SDataSet.RNodesRow row		= Session.DsMain.RNodes.NewRNodesRow();
			row.Status					= 0;
			// The key comes from the dataset, and Status starts at 0 for every new row.
			row.IdKey					= Session.DsMain.GetRNodesIdKey();
			row.VtxInx					= vtxinx;
			row.NodeId					= nodeid;

			Session.DsMain.RNodes.AddRNodesRow(row);
			cmg.Grid.SetLastCurrent();
			}






		private void	TryDrawObject()
			{
			if(toolStatus == ToolStatus.Null) return;

			// The as cast yields null when no row is current or the current item is not an
			// RNodesRow, and that null is still passed to the listener.
			SDataSet.RNodesRow row		= cmg.Grid.TrenutnaVrstica() as SDataSet.RNodesRow;
			try
				{
				OnRequestAction(TEventArgs.UpdateDrawNeeded(row));
				// A successful redraw resets the status to Ready, replacing an earlier BadData or
				// Error message.
				NastaviStatus(ToolStatus.Ready);
				}
			catch(Exception e)
				{
				Logger.AddErrRecord(e);
				NastaviStatus(ToolStatus.Error);
				}
			}


		// Kontrola, da v gridu ni Novih ali Error podatkov.
		private bool	IsEditNeeded()
			{
			// Deleted rows are skipped because reading the current values of a deleted DataRow
			// throws an exception.
			foreach(SDataSet.RNodesRow r in Session.DsMain.RNodes)
				if(r.RowState != DataRowState.Deleted)
					if(Session.DsDataStatusEditError(r.Status))
						return true;

			return false;
			}





	// Inicializacija labele v skladu z izbranim dialogom

		private void		LocalizeComponentEn()
			{
			// Sets the same English captions that the designer assigns.
			btnOK.Text				= "OK";
			btnHelp.Text			= "Help";
			cmg.TitleText			= "Reference nodes";
			btnCancel.Text			= "Cancel";
			this.Text				= "Reference nodes";
			}



		/// <summary>
		/// Used when the localization index is 1. The OK caption stays the same in both languages.
		/// </summary>
		private void		LocalizeComponentJp()
			{
			btnOK.Text				= "OK";
			btnHelp.Text			= ("ヘルプ");
			cmg.TitleText			= ("Ref節点");
			btnCancel.Text			= ("キャンセル");
			this.Text				= ("Ref節点");
			}

		}


	/////////////////////////////////////////////////////////////////////////////////////////////////

	}
