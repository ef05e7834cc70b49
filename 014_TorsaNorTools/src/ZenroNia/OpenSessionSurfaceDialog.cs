/*
 * Shows a single-file open dialog for .surface files and accepts only a file whose path starts
 * with the given session directory; any other file brings up a warning and keeps the dialog open.
 * FileWasSelected sets FileName and returns true on confirmation. On cancel it returns false and
 * leaves FileName unchanged.
 */
using System;
using System.Windows.Forms;

namespace TorsaNor.Tools.ZenroNia
{
	public class OpenSessionSurfaceDialog
	{
        string initialDirectory;
		public OpenSessionSurfaceDialog()
		{
		}

        public string FileName;

        public bool FileWasSelected(string sessiondir)
        {
            // Kept in a field because the FileOk handler compares against it.
            initialDirectory = sessiondir;
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "Open Session Surface";
                dlg.Filter = "Session Surface (*.surface)|*.surface";
                dlg.Multiselect = false;
                dlg.CheckFileExists = true;
                dlg.InitialDirectory = initialDirectory;
                dlg.FileOk += new System.ComponentModel.CancelEventHandler(dlg_FileOk);
                if (dlg.ShowDialog() == DialogResult.OK) {
                    FileName = dlg.FileName;
                    return true;
                }
                return false;
            }
        }

        void dlg_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            OpenFileDialog dlg = (OpenFileDialog)sender;
            // A plain prefix test: with sessiondir C:\s, both C:\s\a.surface and C:\s2\a.surface
            // pass.
            if (dlg.FileName.StartsWith(initialDirectory))
                return;

            MessageBox.Show("Surfaces can only be opened from current session surfaces directory.", "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // Cancelling FileOk keeps the dialog open so another file can be picked.
            e.Cancel = true;
        }

	}
}
