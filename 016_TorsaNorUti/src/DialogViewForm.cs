/*
 * A help window builds a table-of-contents tree from a pipe-separated content file in the folder
 * given to the constructor, and shows topic pages in two embedded browsers: an upper navigate page
 * and a lower default page. Selecting a node, or a non-.html link clicked in the upper browser,
 * loads a topic folder's navigate.html and default.html into the two browsers. Each .html
 * navigation in the upper browser records its path in a static field and raises NewDialogShown.
 * Status, path and last window position are static, so they are shared by every instance. Search
 * lowercases the query and highlights nodes whose topic files contain it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TorsaNor.Sys;
using TorsaNor.Uti.ZenroNia;

namespace TorsaNor.Uti
{
	public class DialogViewForm : Form
	{
		#region Fields
		private enum ToolStatus { Null, Ready }
		private const string Logo = "Dialogs view form";
		/// <summary>
		/// Set to Ready at the end of Load and back to Null on FormClosed; being static, it
		/// reflects the latest of those events from any instance.
		/// </summary>
		private static ToolStatus toolStatus = ToolStatus.Null;
		/// <summary>
		/// Holds the folder-combined URL of the last navigate.html shown in the upper browser, or
		/// empty when another page is shown or the form is closed.
		/// </summary>
		private static string navigatePath = string.Empty;

		/// <summary>
		/// Last window location seen in the Normal state, restored by the next Load, so a new form
		/// opens where the previous one was left.
		/// </summary>
		private static bool havePosition = false;
		private static Point Position = new Point();

		private const string ContentFile = "content.txt";
		private const string DefaultFile = "default.html";

		private static Font FontN0 = new Font("Segoe UI", 12, FontStyle.Regular, GraphicsUnit.Point, 238);
		private static Font FontN1 = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
		private static Font FontN2 = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);

		private static Color ColorN0 = Color.FromArgb(200, 20, 120);
		private static Color ColorN1 = Color.FromArgb(20, 40, 170);
		private static Color ColorN2 = Color.FromArgb(20, 30, 40);

		/// <summary>
		/// Each content line has the shape "level|title|link", for example "1|Setup|setup/".
		/// </summary>
		private static char DataSeparator = '|';
		private static char[] Separators = { DataSeparator };

		/// <summary>
		/// Root folder against which content links and topic folders are resolved.
		/// </summary>
		private string frmFolder;
		private const string FrmNavigateFile = "navigate.html";
		private const string FrmDefaultFile = "default.html";

		/// <summary>
		/// Zoom step from 0 to 3, mapped by ZoomContent to 100, 125, 150 and 200 percent; reset to
		/// 0 on each Load.
		/// </summary>
		private int zoomIndex;
		#endregion Fields

		#region Properties
		public static bool IsNull
		{
			get { return (toolStatus == ToolStatus.Null); }
		}

		public static string NavigatePath
		{
			get { return navigatePath; }
		}

		#endregion Properties

		#region Events
		public event EventHandler NewDialogShown;
		protected virtual void OnNewDialogShown(EventArgs e)
		{
			EventHandler handle = NewDialogShown;
			if (handle != null)
			{
				handle(this, e);
			}
		}

		#endregion Events

		#region Methods
		public DialogViewForm(string frmDir)
		{
			InitializeComponent();

			frmFolder = frmDir;

			Load += DialogViewForm_Load;
			FormClosed += DialogViewForm_FormClosed;
		}

		private void LocalizeComponent()
		{
			if (Config.UiLocalizationIndex == 1)
			{
				LocalizeComponent_Japanese();
			}
		}

		private void LocalizeComponent_Japanese()
		{
			toolStripLabelHead.Text = "DORVAVEL ProTpダイアログ";
			tsbSearch.Text = "サーチ";
			tsbClear.Text = "クリア";
			toolStripLabel1.Text = "サーチ";
		}

		#endregion Methods

		#region Events Method
		/// <summary>
		/// Restores the saved position, fills the tree, and shows the root default page in the
		/// upper browser; only then are the location, selection and navigation handlers attached
		/// and the status set to Ready.
		/// </summary>
		private void DialogViewForm_Load(object sender, EventArgs e)
		{
			if(havePosition)
			{
				Location = new Point(Position.X, Position.Y);
			}

            this.Text = "DORVAVEL RalnoVio Help";

			zoomIndex = 0;

			LoadContent(Path.Combine(frmFolder, ContentFile));

			wbNavigate.Navigate(Path.Combine(frmFolder, DefaultFile));
			wbNavigate.Focus();

			LocationChanged += DialogViewForm_LocationChanged;
			tvContent.AfterSelect += tvContent_AfterSelect;
			wbNavigate.Navigating += wbNavigate_Navigating;

			toolStatus = ToolStatus.Ready;
		}

		/// <summary>
		/// URLs ending in ".html" and about:blank are allowed. Any other URL is cancelled and
		/// treated as a topic folder, whose two pages are then loaded. The redirected upper
		/// navigation to navigate.html comes back through this handler as an .html URL and passes,
		/// which records navigatePath.
		/// </summary>
		private void wbNavigate_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			string eUrl = e.Url.OriginalString;
			if (eUrl.EndsWith(".html") || eUrl == "about:blank")
			{
				if (eUrl.EndsWith(FrmNavigateFile))
				{
					navigatePath = NodeFileName(eUrl);
				}
				else
				{
					navigatePath = string.Empty;
				}
				// Raised for both branches, so listeners also learn when the path has been
				// cleared.
				OnNewDialogShown(EventArgs.Empty);
			}
			else
			{
				e.Cancel = true;
				// The redirected pages need not match a tree node, so the selection is cleared.
				tvContent.SelectedNode = null;

				wbDefault.Navigate(NodeFileName(eUrl) + "/" + FrmDefaultFile);
				wbNavigate.Navigate(NodeFileName(eUrl) + "/" + FrmNavigateFile);
			}
		}

		/// <summary>
		/// An empty link blanks both browsers. A link ending in ".html" is shown alone in the upper
		/// browser. Any other link is a folder prefix joined to the file name with no separator, so
		/// it must end in one: "setup/" gives Path.Combine(frmFolder, "setup/navigate.html").
		/// </summary>
		private void tvContent_AfterSelect(object sender, TreeViewEventArgs e)
		{
			string link = tvContent.SelectedNodeLink();
			if (link == string.Empty)
			{
				wbNavigate.Navigate(string.Empty);
				wbDefault.Navigate(string.Empty);
			}
			else if (link.EndsWith(".html"))
			{
				wbNavigate.Navigate(NodeFileName(link));
				wbDefault.Navigate(string.Empty);
			}
			else
			{
				wbNavigate.Navigate(NodeFileName(link + FrmNavigateFile));
				wbDefault.Navigate(NodeFileName(link + FrmDefaultFile));
			}

			tvContent.SelectedNodeExpand();
		}

		private void DialogViewForm_LocationChanged(object sender, EventArgs e)
		{
			// Only Normal-state coordinates are kept, so minimized or maximized positions are
			// never restored.
			if(WindowState == FormWindowState.Normal)
			{
				Position.X = Location.X;
				Position.Y = Location.Y;
				havePosition = true;
			}
		}

		/// <summary>
		/// Clears the path and raises the event before setting the status to Null, so listeners
		/// drop the last shown page.
		/// </summary>
		private void DialogViewForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			navigatePath = string.Empty;
			OnNewDialogShown(EventArgs.Empty);

			toolStatus = ToolStatus.Null;
			GC.Collect();
		}

		#endregion Events Method

		#region Methods
		/// <summary>
		/// Loads both pages of one topic folder, as a topic link in the navigate page does.
		/// </summary>
		protected void ShowTopic(string topic)
		{
			wbDefault.Navigate(NodeFileName(topic) + "/" + FrmDefaultFile);
			wbNavigate.Navigate(NodeFileName(topic) + "/" + FrmNavigateFile);
		}

		/// <summary>
		/// Path.Combine returns link unchanged when link is rooted.
		/// </summary>
		private string NodeFileName(string link)
		{
			string dlgFolder = Path.Combine(frmFolder, link);
			return dlgFolder;
		}

		/// <summary>
		/// Each node is attached to the most recent node one level up. Lines with fewer than three
		/// fields, or a level other than 0 to 3, are skipped. A level 1 to 3 line that comes before
		/// any node of the level above attaches to a placeholder that is never added to the tree,
		/// so it is not shown. A read error shows a warning and keeps the nodes added so far.
		/// </summary>
		private void LoadContent(string file)
		{
			try
			{
				TreeNode root0 = new TreeNode();
				TreeNode node1 = new TreeNode();
				TreeNode node2 = new TreeNode();
				TreeNode node3 = new TreeNode();

				string[] lines = File.ReadAllLines(file);
				foreach (string line in lines)
				{
					if (line.Trim() == string.Empty) continue;

					string[] items = line.Split(Separators);
					if (items.Length >= 3)
					{
						string indx = items[0].Trim();
						string name = items[1].Trim();
						string link = items[2].Trim();

						if (indx == "0")
						{
							root0 = new TreeNode(name + "     ");
							root0.Tag = link;
							root0.NodeFont = FontN0;
							root0.ForeColor = ColorN0;
							tvContent.Nodes.Add(root0);
						}
						else if (indx == "1")
						{
							node1 = new TreeNode(name);
							node1.Tag = link;
							node1.NodeFont = FontN1;
							node1.ForeColor = ColorN1;
							root0.Nodes.Add(node1);
						}
						else if (indx == "2")
						{
							node2 = new TreeNode(name);
							node2.Tag = link;
							node2.NodeFont = FontN2;
							node2.ForeColor = ColorN2;
							node1.Nodes.Add(node2);
						}
						else if (indx == "3")
						{
							node3 = new TreeNode(name);
							node3.Tag = link;
							node3.NodeFont = FontN2;
							node3.ForeColor = ColorN2;
							node2.Nodes.Add(node3);
						}
					}
				}

				// Only the last level-0 node read is expanded.
				root0.Expand();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error while loading documentation content. " + ex.Message, Logo,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Nodes at Level 2 and deeper are tested against their topic files and painted green on a
		/// match or white otherwise. The returned count covers only matches among the direct
		/// children of parent. A node is expanded only when one of its direct children matched, so
		/// a match two levels down expands its own parent but not the grandparent.
		/// </summary>
		private int MarkNodes(TreeNode parent, string searchtxt)
		{
			int count = 0;

			foreach (TreeNode node in parent.Nodes)
			{
				if (node.Level > 1)
				{
					// The tag is combined here and the file names are appended directly in
					// AnyFileContainsString, so the tag needs a trailing separator.
					string folder = NodeFileName(node.Tag.ToString());
					if (AnyFileContainsString(folder, searchtxt))
					{
						count++;
						node.BackColor = Color.SpringGreen;
					}
					else
					{
						node.BackColor = Color.White;
					}
				}

				int markedChildren = MarkNodes(node, searchtxt);
				if (markedChildren > 0)
				{
					node.Expand();
				}
				else
				{
					node.Collapse();
				}
			}

			return count;
		}

		/// <summary>
		/// Resets the same Level 2 and deeper nodes that MarkNodes paints, and leaves the expansion
		/// state unchanged.
		/// </summary>
		private void ClearNodeMarks(TreeNode parent)
		{
			foreach (TreeNode node in parent.Nodes)
			{
				if (node.Level > 1)
				{
					node.BackColor = Color.White;
				}

				ClearNodeMarks(node);
			}
		}

		/// <summary>
		/// Checks navigate.html first and stops at the first file that matches.
		/// </summary>
		private bool AnyFileContainsString(string folder, string searchtxt)
		{
			if (FileContainsString(folder + FrmNavigateFile, searchtxt))
			{
				return true;
			}

			if (FileContainsString(folder + FrmDefaultFile, searchtxt))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Only the file text is lowercased, so searchtxt must already be lowercase, as
		/// tsbSearch_Click makes it. A missing file counts as no match.
		/// </summary>
		private bool FileContainsString(string filename, string searchtxt)
		{
			if (File.Exists(filename))
			{
				string text = File.ReadAllText(filename).ToLower();
				return text.Contains(searchtxt);
			}
			return false;
		}

		private void toolStripMain_MouseEnter(object sender, EventArgs e)
		{
			toolStripMain.Focus();
		}

		private void tsbZoomOut_Click(object sender, EventArgs e)
		{
			// Clamped to 0..3: zooming out at 0 stays at 0, zooming in at 3 stays at 3.
			zoomIndex = Math.Max(0, zoomIndex = zoomIndex - 1);
			ZoomContent(zoomIndex);
		}

		private void tsbZoomIn_Click(object sender, EventArgs e)
		{
			zoomIndex = Math.Min(3, zoomIndex = zoomIndex + 1);
			ZoomContent(zoomIndex);
		}

		/// <summary>
		/// A browser without a loaded document with a body is skipped. Only pages loaded now are
		/// restyled.
		/// </summary>
		private void ZoomContent(int index)
		{
			switch(index)
			{
				case 0:
					SetBodyStyle(wbNavigate, "zoom:100%");
					SetBodyStyle(wbDefault, "zoom:100%");
					labelZoom.Text = "100%";
					break;
				case 1:
					SetBodyStyle(wbNavigate, "zoom:125%");
					SetBodyStyle(wbDefault, "zoom:125%");
					labelZoom.Text = "125%";
					break;
				case 2:
					SetBodyStyle(wbNavigate, "zoom:150%");
					SetBodyStyle(wbDefault, "zoom:150%");
					labelZoom.Text = "150%";
					break;
				case 3:
					SetBodyStyle(wbNavigate, "zoom:200%");
					SetBodyStyle(wbDefault, "zoom:200%");
					labelZoom.Text = "200%";
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Assigning Style replaces the body's whole inline style string.
		/// </summary>
		private static void SetBodyStyle(WebBrowser browser, string style)
		{
			if (browser.Document != null && browser.Document.Body != null)
			{
				browser.Document.Body.Style = style;
			}
		}

		/// <summary>
		/// Enter runs the same search as the Search button.
		/// </summary>
		private void txtSearch_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				tsbSearch_Click(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// An empty tree makes Nodes[0] throw, which is caught and shown as a warning. Only the
		/// first root is searched. A query that is blank after trimming only expands that root.
		/// </summary>
		private void tsbSearch_Click(object sender, EventArgs e)
		{
			try
			{
				TreeNode node0 = tvContent.Nodes[0];
				if(!node0.IsExpanded)
				{
					node0.Expand();
				}

				string searchtxt = txtSearch.Text.Trim().ToLower();
				if (searchtxt != string.Empty)
				{
					MarkNodes(node0, searchtxt);
					toolStripMain.Focus();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error while searching documentation. " + ex.Message, Logo,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// The same empty-tree rule as the search applies, and only the first root is cleared.
		/// </summary>
		private void tsbClear_Click(object sender, EventArgs e)
		{
			try
			{
				TreeNode node0 = tvContent.Nodes[0];
				if(!node0.IsExpanded)
				{
					node0.Expand();
				}

				ClearNodeMarks(node0);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error while clearing node marks. " + ex.Message, Logo,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		#endregion Methods

		#region VS Generated Code
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogViewForm));
			this.toolStripMain = new System.Windows.Forms.ToolStrip();
			this.toolStripLabelHead = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbZoomOut = new System.Windows.Forms.ToolStripButton();
			this.tsbZoomIn = new System.Windows.Forms.ToolStripButton();
			this.labelZoom = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.txtSearch = new System.Windows.Forms.ToolStripTextBox();
			this.tsbSearch = new System.Windows.Forms.ToolStripButton();
			this.tsbClear = new System.Windows.Forms.ToolStripButton();
			this.wbNavigate = new System.Windows.Forms.WebBrowser();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.splitContainerMain = new System.Windows.Forms.SplitContainer();
			this.wbDefault = new System.Windows.Forms.WebBrowser();
			this.pnlDivider = new System.Windows.Forms.Panel();
			this.imageListContent = new System.Windows.Forms.ImageList(this.components);
			this.statusStripMain = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.tvContent = new TorsaNor.Uti.ZenroNia.TreeViewContent();
			this.toolStripMain.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
			this.splitContainerMain.Panel1.SuspendLayout();
			this.splitContainerMain.Panel2.SuspendLayout();
			this.splitContainerMain.SuspendLayout();
			this.statusStripMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripMain
			// 
			this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelHead,
            this.toolStripSeparator1,
            this.tsbZoomOut,
            this.tsbZoomIn,
            this.labelZoom,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this.txtSearch,
            this.tsbSearch,
            this.tsbClear});
			this.toolStripMain.Location = new System.Drawing.Point(0, 0);
			this.toolStripMain.Name = "toolStripMain";
			this.toolStripMain.Size = new System.Drawing.Size(1064, 33);
			this.toolStripMain.TabIndex = 1;
			// 
			// toolStripLabelHead
			// 
			this.toolStripLabelHead.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.toolStripLabelHead.Image = global::TorsaNor.Uti.Properties.Resources.DorvavelRalnoVioHead;
			this.toolStripLabelHead.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripLabelHead.Name = "toolStripLabelHead";
			this.toolStripLabelHead.Size = new System.Drawing.Size(231, 30);
			this.toolStripLabelHead.Text = "  DORVAVEL RalnoVio  Dialogs";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 33);
			// 
			// tsbZoomOut
			// 
			this.tsbZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbZoomOut.Image = global::TorsaNor.Uti.Properties.Resources.ZoomOut;
			this.tsbZoomOut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbZoomOut.Name = "tsbZoomOut";
			this.tsbZoomOut.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.tsbZoomOut.Size = new System.Drawing.Size(26, 30);
			this.tsbZoomOut.Text = "toolStripButton1";
			this.tsbZoomOut.ToolTipText = "Zoom out content text";
			this.tsbZoomOut.Click += new System.EventHandler(this.tsbZoomOut_Click);
			this.tsbZoomOut.MouseEnter += new System.EventHandler(this.toolStripMain_MouseEnter);
			// 
			// tsbZoomIn
			// 
			this.tsbZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbZoomIn.Image = global::TorsaNor.Uti.Properties.Resources.ZoomIn;
			this.tsbZoomIn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbZoomIn.Name = "tsbZoomIn";
			this.tsbZoomIn.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.tsbZoomIn.Size = new System.Drawing.Size(26, 30);
			this.tsbZoomIn.Text = "toolStripButton1";
			this.tsbZoomIn.ToolTipText = "Zoom in content text";
			this.tsbZoomIn.Click += new System.EventHandler(this.tsbZoomIn_Click);
			this.tsbZoomIn.MouseEnter += new System.EventHandler(this.toolStripMain_MouseEnter);
			// 
			// labelZoom
			// 
			this.labelZoom.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelZoom.Name = "labelZoom";
			this.labelZoom.Size = new System.Drawing.Size(35, 30);
			this.labelZoom.Text = "100%";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(12, 0, 12, 0);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 33);
			// 
			// txtSearch
			// 
			this.txtSearch.Margin = new System.Windows.Forms.Padding(1, 5, 1, 5);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(180, 23);
			this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
			// 
			// tsbSearch
			// 
			this.tsbSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSearch.Image = global::TorsaNor.Uti.Properties.Resources.Search;
			this.tsbSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSearch.Name = "tsbSearch";
			this.tsbSearch.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.tsbSearch.Size = new System.Drawing.Size(26, 30);
			this.tsbSearch.Text = "Search";
			this.tsbSearch.ToolTipText = "Search content and mark titles";
			this.tsbSearch.Click += new System.EventHandler(this.tsbSearch_Click);
			this.tsbSearch.MouseEnter += new System.EventHandler(this.toolStripMain_MouseEnter);
			// 
			// tsbClear
			// 
			this.tsbClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbClear.Image = global::TorsaNor.Uti.Properties.Resources.Clear;
			this.tsbClear.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbClear.Name = "tsbClear";
			this.tsbClear.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.tsbClear.Size = new System.Drawing.Size(26, 30);
			this.tsbClear.Text = "Clear";
			this.tsbClear.ToolTipText = "Clear search marks";
			this.tsbClear.Click += new System.EventHandler(this.tsbClear_Click);
			this.tsbClear.MouseEnter += new System.EventHandler(this.toolStripMain_MouseEnter);
			// 
			// wbNavigate
			// 
			this.wbNavigate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wbNavigate.Location = new System.Drawing.Point(0, 0);
			this.wbNavigate.MinimumSize = new System.Drawing.Size(20, 20);
			this.wbNavigate.Name = "wbNavigate";
			this.wbNavigate.Size = new System.Drawing.Size(732, 347);
			this.wbNavigate.TabIndex = 0;
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.Add(this.tvContent);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 33);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Padding = new System.Windows.Forms.Padding(6);
			this.pnlLeft.Size = new System.Drawing.Size(320, 706);
			this.pnlLeft.TabIndex = 2;
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.Add(this.splitContainerMain);
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRight.Location = new System.Drawing.Point(320, 33);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Padding = new System.Windows.Forms.Padding(6);
			this.pnlRight.Size = new System.Drawing.Size(744, 706);
			this.pnlRight.TabIndex = 3;
			// 
			// splitContainerMain
			// 
			this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerMain.Location = new System.Drawing.Point(6, 6);
			this.splitContainerMain.Name = "splitContainerMain";
			this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerMain.Panel1
			// 
			this.splitContainerMain.Panel1.Controls.Add(this.wbNavigate);
			// 
			// splitContainerMain.Panel2
			// 
			this.splitContainerMain.Panel2.Controls.Add(this.wbDefault);
			this.splitContainerMain.Panel2.Controls.Add(this.pnlDivider);
			this.splitContainerMain.Size = new System.Drawing.Size(732, 694);
			this.splitContainerMain.SplitterDistance = 347;
			this.splitContainerMain.TabIndex = 1;
			// 
			// wbDefault
			// 
			this.wbDefault.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wbDefault.Location = new System.Drawing.Point(0, 20);
			this.wbDefault.MinimumSize = new System.Drawing.Size(20, 20);
			this.wbDefault.Name = "wbDefault";
			this.wbDefault.Size = new System.Drawing.Size(732, 323);
			this.wbDefault.TabIndex = 0;
			// 
			// pnlDivider
			// 
			this.pnlDivider.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDivider.Location = new System.Drawing.Point(0, 0);
			this.pnlDivider.Name = "pnlDivider";
			this.pnlDivider.Size = new System.Drawing.Size(732, 20);
			this.pnlDivider.TabIndex = 1;
			// 
			// imageListContent
			// 
			this.imageListContent.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListContent.ImageStream")));
			this.imageListContent.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListContent.Images.SetKeyName(0, "StatusLogNull.png");
			this.imageListContent.Images.SetKeyName(1, "StatusLogOk.png");
			// 
			// statusStripMain
			// 
			this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
			this.statusStripMain.Location = new System.Drawing.Point(0, 739);
			this.statusStripMain.Name = "statusStripMain";
			this.statusStripMain.Size = new System.Drawing.Size(1064, 22);
			this.statusStripMain.TabIndex = 4;
			this.statusStripMain.Text = "statusStripMain";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(244, 17);
			this.toolStripStatusLabel1.Text = "Copyright © DORVAVEL d.o.o. All rights reserved.";
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(42, 30);
			this.toolStripLabel1.Text = "Search";
			// 
			// tvContent
			// 
			this.tvContent.BackColor = System.Drawing.Color.White;
			this.tvContent.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tvContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvContent.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.tvContent.ForeColor = System.Drawing.Color.DarkSlateBlue;
			this.tvContent.HideSelection = false;
			this.tvContent.Indent = 12;
			this.tvContent.ItemHeight = 24;
			this.tvContent.LineColor = System.Drawing.Color.Gray;
			this.tvContent.Location = new System.Drawing.Point(6, 6);
			this.tvContent.Name = "tvContent";
			this.tvContent.Size = new System.Drawing.Size(308, 694);
			this.tvContent.TabIndex = 1;
			// 
			// DialogViewForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(1064, 761);
			this.Controls.Add(this.pnlRight);
			this.Controls.Add(this.pnlLeft);
			this.Controls.Add(this.statusStripMain);
			this.Controls.Add(this.toolStripMain);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(1000, 600);
			this.Name = "DialogViewForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DORVAVEL RalnoVio Help";
			this.toolStripMain.ResumeLayout(false);
			this.toolStripMain.PerformLayout();
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.splitContainerMain.Panel1.ResumeLayout(false);
			this.splitContainerMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
			this.splitContainerMain.ResumeLayout(false);
			this.statusStripMain.ResumeLayout(false);
			this.statusStripMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

		private ToolStrip toolStripMain;
		private ToolStripLabel toolStripLabelHead;
		private WebBrowser wbNavigate;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton tsbZoomOut;
		private ToolStripButton tsbZoomIn;
		private ToolStripLabel labelZoom;
		private Panel pnlLeft;
		private Panel pnlRight;
		private TreeViewContent tvContent;
		private ImageList imageListContent;
		private StatusStrip statusStripMain;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private SplitContainer splitContainerMain;
		private WebBrowser wbDefault;
		private Panel pnlDivider;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripTextBox txtSearch;
		private ToolStripButton tsbSearch;
		private ToolStripButton tsbClear;
		private ToolStripLabel toolStripLabel1;

		#endregion VS Generated Code
	}
}
