/*
 * A TreeView with fixed styling set after initialization, plus helpers that act on the selected
 * node.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TorsaNor.Uti.ZenroNia
{
	public class TreeViewContent : TreeView
	{
		public TreeViewContent()
		{
			InitializeComponent();

			this.BorderStyle = BorderStyle.None;
			this.HideSelection = false;
			this.ItemHeight = 24;
			// The form's designer code sets Indent to 12 after this constructor runs, which
			// overrides this value.
			this.Indent = 16;
			this.BackColor = Color.White;
			LineColor = Color.Gray;
		}

		public void SelectBaseNode()
		{
			if (this.Nodes.Count > 0)
			{
				this.SelectedNode = this.Nodes[0];
			}
		}

		/// <summary>
		/// Throws when no node is selected or the node's Tag is null; LoadContent sets a Tag on
		/// every node it adds.
		/// </summary>
		public string SelectedNodeLink()
		{
			return this.SelectedNode.Tag.ToString();
		}

		public void SelectedNodeExpand()
		{
			this.SelectedNode.Expand();
		}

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
        }

		#endregion VS Generated Code
	}
}
