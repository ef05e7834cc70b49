using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorsaNor.Tools.ZenroNia
{
	/// <summary>
	/// Simple Combobox for DropDownList
	/// </summary>
    public class ComboBoxList : ComboBox
	{
        private System.ComponentModel.IContainer components;

        //text property
        string descriptionText = string.Empty;
        [Browsable(true)]
        public string DescriptionText       //uses Browsable for help in designer
        {
            get { return descriptionText; }
            set { descriptionText = value; }
        }

        //======================== events =================================
        //have new value event
        public event EventHandler HaveNewValue;
        protected virtual void OnHaveNewValue(EventArgs e)
        {
            if (HaveNewValue != null)   //fire event logic....(null = none)
                HaveNewValue(this, e);
        }



        //============================================ public methods =======================================
		/// <summary>
		/// Constructor
		/// </summary>
		public ComboBoxList()
		{
			// Always a drop-down list, so only listed items can be chosen and typed text never
			// becomes a value.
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
                    // F1 shows DescriptionText just below the box for 4 seconds. The key is
                    // consumed even when there is no text, and each press creates a new ToolTip.
                    System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
                    toolTip.Show(descriptionText, this, 0, this.Height + 1, 4000);
                }
                return;
            }

            base.OnKeyDown(e);
        }

        //add enum names as items
        public void ItemsAddEnum(System.Type enumType)
        {
            // Adds to the existing items. Items are name strings, so SetItem and GetItem work with
            // enum names.
            this.Items.AddRange(Enum.GetNames(enumType));
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            // Raised only when the user commits a choice. Setting the selection in code through
            // SetItem or SetItemNull does not raise HaveNewValue.
            base.OnSelectionChangeCommitted(e);

            //fire event
            OnHaveNewValue(EventArgs.Empty);
        }


        //--------------------------------------------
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
            // Contains compares with Equals, so only an exactly equal, case-sensitive string item
            // matches. An unknown item clears the selection.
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
            if (this.SelectedIndex < 0)
                return string.Empty;
            else
                return this.SelectedItem.ToString();
        }
        /// <summary>
        /// Get selected item or first one item for no item
        /// </summary>
        public string GetItemOrFirst()
        {
            // Needs at least one item when nothing is selected.
            if (this.SelectedIndex < 0)
                return this.Items[0].ToString();
            else
                return this.SelectedItem.ToString();
        }


        //--------------------------------------------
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
