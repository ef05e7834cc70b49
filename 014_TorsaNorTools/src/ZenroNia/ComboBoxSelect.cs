/*
 * A drop-down list control that shows a single "Select ..." placeholder while closed and fetches
 * its real choices from subscribers each time it opens. On opening it clears the items and raises
 * ItemsListRequired. When the user commits a choice, it stores the item's text and raises
 * HaveNewValue. On closing it goes back to the placeholder. GetItem returns the stored text, and
 * F1 shows DescriptionText as a tooltip.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaNor.Tools.ZenroNia{
	public class ComboBoxSelect : ComboBox
	{
	    /// <summary>
	    /// Raised each time the list opens, right after Items has been cleared, so handlers add the
	    /// choices to an empty list.
	    /// </summary>
	    public event EventHandler ItemsListRequired;
        protected virtual void OnItemsListRequired(EventArgs e)
        {
            if (ItemsListRequired != null)
                ItemsListRequired(this, e);
        }

        /// <summary>
        /// Raised after a committed selection, once itemText is updated, so handlers can read the
        /// new value through GetItem.
        /// </summary>
        public event EventHandler HaveNewValue;
        protected virtual void OnHaveNewValue(EventArgs e)
        {
            if (HaveNewValue != null)
                HaveNewValue(this, e);
        }

        private System.ComponentModel.IContainer components;

        private string descriptionText = "";
        /// <summary>
        /// Text of the last committed item, or empty if none was selected; it outlives the list
        /// reset that happens on close.
        /// </summary>
        private string itemText = "";

        public ComboBoxSelect()
        {
            this.InitializeComponent();
            //
            // This call is required by the Windows Form Designer.
            //
            DropDownStyle = ComboBoxStyle.DropDownList;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));

            this.BackColor = System.Drawing.Color.FromArgb(245, 250, 255);
            this.ForeColor = System.Drawing.Color.Navy;

            // The placeholder is the only item while the list is closed.
            Items.Add("Select ...");
            this.SelectedIndex = 0;

        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // F1 shows the description just below the control for 4000 ms and is not passed to the
            // base handler; with no description set, the key is simply swallowed.
            if(e.KeyCode == Keys.F1) {
                if(descriptionText != "") {
                    ToolTip theHint = new ToolTip();
                    theHint.Show(descriptionText, this, 0, this.Height+1, 4000);
                }
                return;
            }
            base.OnKeyDown(e);
        }      

        protected override void OnDropDown(EventArgs e)
        {
            // Clearing first removes the placeholder, so only the items added by subscribers are
            // listed.
            this.Items.Clear();
            OnItemsListRequired(e);
            base.OnDropDown(e);
        }
        
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            // No selected item gives an empty stored value rather than a null dereference on
            // SelectedItem.
            if(this.SelectedIndex < 0) {
                itemText = "";
            } else {
                itemText = this.SelectedItem.ToString();
            }

            OnHaveNewValue(EventArgs.Empty);
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            // After every close, picked or not, the placeholder is restored, so the committed
            // value survives only in itemText.
            Items.Clear();
            Items.Add("Select ...");
            this.SelectedIndex = 0;
            base.OnDropDownClosed(e);
        }

        public string DescriptionText {
            set { descriptionText = value; }
        }

        public string GetItem()
        {
            return itemText;
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
		}
		#endregion
    }
}
