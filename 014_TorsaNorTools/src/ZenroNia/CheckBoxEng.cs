namespace TorsaNor.Tools.ZenroNia
{
    using System.Windows.Forms;
    using System.ComponentModel;


    /// <summary>
    /// Provides an English CheckBox.
    /// Allows forcing English words when edit control 
    /// is automatically input and tool controller process
    /// hidden inputs
    /// </summary>
    public class CheckBoxEng : CheckBox
    {
        #region Variables

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        //storage for ctrl text
        private string descriptionText = string.Empty;

        #endregion

        #region Initialize

        /// <summary>
        /// Construct new object
        /// </summary>
        public CheckBoxEng()
        {
            // Call the InitializeComponent method to initialize the control
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Shown in the designer so each checkbox's help text can be set there. This is the text
        /// that F1 displays.
        /// </summary>
        [Browsable(true)]
        public string DescriptionText
        {
            get { return this.descriptionText; }
            set { this.descriptionText = value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raises on user key down event
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Help appears only for F1 and only when text has been set. The key is still passed on
            // to the base class afterward.
            if (e.KeyCode == Keys.F1 && this.descriptionText != string.Empty)
            {
                ToolTip fT = new ToolTip();
                // The tooltip appears just below the control's left edge, at y = Height, and hides
                // after 4000 ms, which is 4 seconds.
                fT.Show(this.descriptionText, this, 0, this.Height, 4000);

            }
            // Called on every path, so other key handling still happens when help is shown.
            base.OnKeyDown(e);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets integer string for the Checked value
        /// </summary>
        public string CheckedIntStr()
        {
            // Returns "1" or "0" for Checked, so a checkbox state can go where an integer string
            // is expected.
            if (this.Checked) return "1"; 
            return "0";
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class disposes the control
            // itself.
            if (disposing && (components != null))
            {
                components.Dispose();

            }
            base.Dispose(disposing);
        }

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
