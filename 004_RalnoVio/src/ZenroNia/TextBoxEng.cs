using TorsaNor.Sys;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RalnoVio.ZenroNia
{
    /// <summary>
    /// Enhanced TextBox with help text support and change tracking functionality.
    /// </summary>
    public class TextBoxEng : TextBox
    {
        private bool hasChanges;
        private IContainer components;
        private string descriptionText = string.Empty;

        /// <summary>
        /// Initializes a new instance of the TextBoxEng class.
        /// </summary>
        public TextBoxEng()
        {
            this.InitializeComponent();
            this.hasChanges = false;
        }

        /// <summary>
        /// Handles key events for the text box. Shows help text when F1 is pressed.
        /// </summary>
        /// <param name="e">The key event arguments.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // F1 returns without calling base, so KeyDown handlers never see F1, even when no help
            // text is set.
            if (e.KeyCode == Keys.F1)
            {
                //if help text is not empty, shows it as tooltip
                if (descriptionText != string.Empty)
                {
                    ToolTip toolTip = new ToolTip();
                    // Placed at the left edge one pixel below the bottom border (y = Height + 1)
                    // and hidden after 4000 ms.
                    toolTip.Show(this.descriptionText, this, 0, (this.Height + 1), 4000);
                }
            }
            else
                base.OnKeyDown(e);
        }

        /// <summary>
        /// Handles text changed events and sets the changes flag.
        /// </summary>
        /// <param name="e">The event arguments.</param>
        protected override void OnTextChanged(EventArgs e)
        {
            // Set before base so TextChanged handlers already read HasChanges as true. Text set in
            // code or by the designer also counts.
            this.hasChanges = true;
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Gets or sets the help text displayed when F1 is pressed.
        /// </summary>
        [Browsable(true)]
        public string DescriptionText 
        { 
            get { 
                return this.descriptionText; 
            } 
            set { 
                this.descriptionText = value; 
            } 
        }

        /// <summary>
        /// Checks whether the text box has unsaved changes.
        /// </summary>
        /// <returns>True if there are unsaved changes; otherwise, false.</returns>
        public bool HasChanges()
        {
            return this.hasChanges;
        }

        /// <summary>
        /// Resets the changes flag to false, indicating changes have been saved.
        /// </summary>
        public void AcceptChanges()
        {
            // Call after loading or saving values. Any later text change sets the flag again.
            this.hasChanges = false;
        }

        /// <summary>
        /// Releases the unmanaged resources and optionally releases managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal, not from the finalizer
            // path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
