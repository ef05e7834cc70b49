namespace TorsaNor.Tools.ZenroNia
{
    using System.Windows.Forms;

    /// <summary>
    /// Panel of one option's controls: only the active panel's controls can be used.
    /// </summary>
    public class PanelActive : Panel
    {
        private bool active = true;

        public bool Active
        {
            get { return this.active; }
            set
            {
                this.active = value;
                // Disabling the panel disables every control on it.
                this.Enabled = value;
            }
        }
    }
}
