/*
 * Builds a resizable tool window whose only control is a read-only, multi-line text box filling
 * the client area, listing the viewer's mouse, keyboard and toolbar controls under the program's
 * full name and version.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PTFieldView {
    /// <summary>
    /// Non-modal window with the mouse and keyboard controls of the viewer.
    /// </summary>
    public class HelpForm : Form {
        /// <summary>
        /// Created and filled once in the constructor; nothing else writes to it afterwards.
        /// </summary>
        TextBox textHelp;
      //-------- HelpForm -----------------------------------------------
        public HelpForm() {
            textHelp = new TextBox();
            textHelp.Dock = DockStyle.Fill;
            textHelp.Multiline = true;
            textHelp.ReadOnly = true;
            textHelp.ScrollBars = ScrollBars.Vertical;
            textHelp.Font = new Font("Segoe UI", 9F);
            // The lines are joined with Environment.NewLine because a multi-line TextBox breaks
            // lines at CR LF; the empty strings give the blank separator lines between groups.
            textHelp.Text = string.Join(Environment.NewLine, new string[] {
                Program.AppNameFull + "   " + Program.AppVersionFull,
                "",
                "Open ...  loads a surface (*.xobj, *.xobj.zip) written by RalnoVio.",
                "",
                "Left or middle drag: rotate (Ctrl: slower)",
                "Right drag: pan",
                "Wheel: zoom (Ctrl: finer)",
                "Shift + wheel: rotate in the screen plane (Ctrl: 1 degree steps)",
                "Alt + wheel: move the cross-section plane (Ctrl: finer)",
                "Alt + left click: pick a vertex - marker, rotation centre, X, Y, Z and Field",
                "Alt + left click beside the part: clear the markers",
                "Ctrl + Shift + left click: align to the nearest 90 degrees",
                "Ctrl + Shift + right click: align and reset the zoom",
                "",
                "Toolbar: scale panel, field colours, cross-section, mesh, specular light,",
                "wire only while rotating, rendering options, help.",
            });
            // Puts the caret at the start with nothing selected, so the text does not show
            // highlighted when the box gets focus.
            textHelp.Select(0, 0);
            this.Controls.Add(textHelp);
            // This is the inner area of 520 by 340 pixels; Dock.Fill makes the text box take all
            // of it and follow later resizing.
            this.ClientSize = new Size(520, 340);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Help";
        }
    }
}
