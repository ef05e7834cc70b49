/*
 * Shows a save dialog for .surface files and accepts only a path that starts with the given
 * session directory; any other path brings up a warning and keeps the dialog open. FileWasSelected
 * sets FileName and returns true on confirmation. On cancel it returns false and leaves FileName
 * unchanged.
 */
using System;
using System.Windows.Forms;

namespace TorsaNor.Tools.ZenroNia
{
	public class SaveSessionSurfaceDialog
	{
        string initialDirectory;

		public SaveSessionSurfaceDialog()
		{
		}

        public string FileName;

        public bool FileWasSelected(string sessiondir)
        {
            initialDirectory = sessiondir;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = "Save Session Surface";
                dlg.Filter = "Session Surface (*.surface)|*.surface";
                // The dialog asks before replacing an existing file.
                dlg.OverwritePrompt = true;
                dlg.InitialDirectory = initialDirectory;
                dlg.FileOk += new System.ComponentModel.CancelEventHandler(dlg_FileOk);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    FileName = dlg.FileName;
                    return true;
                }
                return false;
            }
        }

        void dlg_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SaveFileDialog dlg = (SaveFileDialog)sender;
            // A plain prefix test against the stored directory: with C:\s, C:\s2\b.surface also
            // passes.
            if (dlg.FileName.StartsWith(initialDirectory))
                return;

            MessageBox.Show("Surfaces can only be saved on current session surfaces directory.", "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // Cancelling FileOk keeps the dialog open for another choice.
            e.Cancel = true;
        }
	}
}
