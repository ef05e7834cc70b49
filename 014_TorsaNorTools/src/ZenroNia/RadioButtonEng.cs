namespace TorsaNor.Tools.ZenroNia
{
    using System.Windows.Forms;
    using System.ComponentModel;

    /// <summary>
    /// RadioButton with a description text that F1 shows, as CheckBoxEng does.
    /// </summary>
    public class RadioButtonEng : RadioButton
    {
        //storage for ctrl text
        private string descriptionText = string.Empty;

        /// <summary>
        /// The text that F1 displays.
        /// </summary>
        [Browsable(true)]
        public string DescriptionText
        {
            get { return this.descriptionText; }
            set { this.descriptionText = value; }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Shown just below the control for 4 seconds, only when text has been set.
            if (e.KeyCode == Keys.F1 && this.descriptionText != string.Empty)
            {
                ToolTip fT = new ToolTip();
                fT.Show(this.descriptionText, this, 0, this.Height, 4000);
            }
            base.OnKeyDown(e);
        }
    }
}
