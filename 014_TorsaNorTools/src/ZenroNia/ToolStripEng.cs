namespace TorsaNor.Tools.ZenroNia
{
    using System.Windows.Forms;

    /// <summary>
    /// Tool strip of the tool windows. The designers set only ToolStrip members on it.
    /// </summary>
    public class ToolStripEng : ToolStrip
    {
    }
}
