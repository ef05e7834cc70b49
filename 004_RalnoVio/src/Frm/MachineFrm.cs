/*
 * Fills a two-column list view with one name/value row per machine fact from Sistem and one row
 * per display, and closes on the button; nothing is edited or refreshed after construction.
 */
using System;
using System.Windows.Forms;

using TorsaNor.Sys;

namespace RalnoVio.Frm
{
  /// <summary>
  /// Read-only list of the machine information Sistem gathered at start-up and of the screens.
  /// </summary>
  public partial class MachineFrm : Form
  {
    public MachineFrm()
    {
      InitializeComponent();

      AddItem("Computer name", Sistem.MachineFullName);
      AddItem("User", Sistem.MachineUser);
      AddItem("Logical cores", Sistem.MachineNumLogicalCores.ToString());
      AddItem("Physical cores", Sistem.MachineNumPhysicalCores.ToString());
      AddItem("Memory [MB]", Sistem.MachineMemorySizeMB.ToString());
      AddItem("Memory for applications [MB]", Sistem.ApplicationsMemorySizeMB.ToString());
      // Unlike the rows above, this is a method call, so the value is a snapshot taken when the
      // form is built.
      AddItem("Available memory [MB]", Sistem.CurrentlyAvailableMemorySizeMB().ToString());
      for (int i = 0; i < Screen.AllScreens.Length; i++)
      {
        Screen screen = Screen.AllScreens[i];
        // Rows are 1-based: i = 0 on a primary screen reads "Screen 1 (primary)".
        AddItem("Screen " + (i + 1) + (screen.Primary ? " (primary)" : string.Empty),
          screen.Bounds.Width + " x " + screen.Bounds.Height + ", working area " + screen.WorkingArea.Width + " x " + screen.WorkingArea.Height + " at " + screen.WorkingArea.X + ", " + screen.WorkingArea.Y);
      }
    }

    private void AddItem(string name, string value)
    {
      this.lvInfo.Items.Add(new ListViewItem(new string[] { name, value }));
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      this.Close();
    }
  }
}
