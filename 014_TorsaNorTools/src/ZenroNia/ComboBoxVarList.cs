using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorsaNor.Tools.ZenroNia
{
	/// <summary>
	/// Combobox for DropDownList working on variable table.
	/// Control event ItemsListRequired occurs each time DropDown event occurs.
    /// Event handler needs to instate new list each time is called.
	/// </summary>
    public class ComboBoxVarList : ComboBox
	{
        private System.ComponentModel.IContainer components;

        //text property
        private string descriptionText = string.Empty;
        [Browsable(true)]
        public string DescriptionText       //uses Browsable for help in designer
        {
            get { return descriptionText; }
            set { descriptionText = value; }
        }


        //--------------------------------- local data
        private string itemText = string.Empty;



        //============================================= events ==============================
        public event EventHandler ItemsListRequired;
        protected virtual void OnItemsListRequired(EventArgs e)
        {
            if (ItemsListRequired != null) //fire event logic....(null = none)
                ItemsListRequired(this, e);
        }

        public event EventHandler HaveNewValue;
        protected virtual void OnHaveNewValue(EventArgs e)
        {
            if (HaveNewValue != null)   //fire event logic....(null = none)
                HaveNewValue(this, e);
        }

        //================================ constructors ======================
		public ComboBoxVarList()
		{
			// Items are rebuilt on every drop-down, so anything added in the designer or in code
			// is lost when the list opens.
			InitializeComponent();

            //box settings
            this.DropDownStyle = ComboBoxStyle.DropDownList;

            //font settings
            this.Font = new System.Drawing.Font("Segoe UI", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(238)));
            this.BackColor = System.Drawing.Color.FromArgb(245, 250, 255);
            this.ForeColor = System.Drawing.Color.Navy;
        }

        //override F1 for help text
        protected override void OnKeyDown(KeyEventArgs e)
        {
            //help tool
            if (e.KeyCode == Keys.F1)
            {
                if (descriptionText != string.Empty)
                {
                    // F1 shows DescriptionText below the box for 4 seconds. The key is consumed
                    // even when there is no text.
                    System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
                    toolTip.Show(descriptionText, this, 0, this.Height +1, 4000);
                }
                return;
            }

            base.OnKeyDown(e);
        }


        //override OnDropDown event
        protected override void OnDropDown(EventArgs e)
        {
            //save text for next item selection
            string itemToSelect = GetItem();

            //clear items list
            SetItemNull();
            // Order matters: the selected text is saved, the list is cleared, the handler refills
            // it, and the text is selected again. If the new list lacks the old text, the
            // selection stays empty. With no handler, the list opens empty.
            this.Items.Clear();

            //fire event for items list
            OnItemsListRequired(e);

            //set list box items
            SetItem(itemToSelect);

            base.OnDropDown(e);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            // Raised only for a choice the user commits, never for the reselection done in
            // OnDropDown.
            base.OnSelectionChangeCommitted(e);

            //fire event
            OnHaveNewValue(EventArgs.Empty);
        }

        //-----------------------------------------------
        /// <summary>
        /// Set null selected index
        /// </summary>
        public void SetItemNull()
        {
            this.SelectedIndex = -1;
        }

        /// <summary>
        /// Set selected item or -1 for no item
        /// </summary>
        public void SetItem(string item)
        {
            if (this.Items.Contains(item))
                this.SelectedItem = item;
            else
                this.SelectedIndex = -1;
        }

        /// <summary>
        /// Get selected item or "" for no item
        /// </summary>
        public string GetItem()
        {
            // No selection returns empty text, which SetItem then treats as no item unless the
            // list contains that text.
            if (this.SelectedIndex < 0)
                return string.Empty;
            else
                return this.SelectedItem.ToString();
        }


        //-----------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

    }
}
