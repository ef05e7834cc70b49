/*
 * Shows a save picker for a .surface path and accepts it only when the full path begins with the
 * directory given to FileWasSelected. That directory is kept in a field for the FileOk handler to
 * compare against.
 */
namespace TorsaNor.Tools.Frm
{
    using System.Windows.Forms;
    using System.ComponentModel;

    public class SaveSessionSurfaceDialog
    {
        private string initialDirectory;

        public string FileName; //save file name

        /// <summary>
        /// Default constructor
        /// </summary>
        public SaveSessionSurfaceDialog()
        {
        }

        public bool FileWasSelected(string surfacedir)
        {
            // This is set before ShowDialog because dlg_FileOk, raised while the dialog is open,
            // compares the chosen path against it.
            this.initialDirectory = surfacedir;
            using (SaveFileDialog dlgSave = new SaveFileDialog())
            {
                dlgSave.Title = "Save Model Surface";
                dlgSave.Filter = "Model Surface (*.surface)|*.surface";
                // The chosen file need not exist. Picking an existing one asks the user to confirm
                // replacing it.
                dlgSave.OverwritePrompt = true;
                dlgSave.InitialDirectory = this.initialDirectory;
                dlgSave.FileOk += new CancelEventHandler(this.dlg_FileOk);

                if (dlgSave.ShowDialog() == DialogResult.OK)
                {
                    // FileName is assigned only on OK. A cancel leaves the earlier value.
                    FileName = dlgSave.FileName;
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Event handler to process dialog Ok button
        /// </summary>
        private void dlg_FileOk(object sender, CancelEventArgs e)
        {
            //see if correct path

            string gpath = ((SaveFileDialog)sender).FileName;
            if (gpath.StartsWith(this.initialDirectory)) return;

            MessageBox.Show("Surfaces can only be saved on current session report directory.", "RalnoVio",
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // Cancelling FileOk keeps the dialog open instead of letting ShowDialog return OK.
            e.Cancel = true;

        }

    }
}
