/*
 * Shows a file picker for one existing .surface file and accepts it only when its full path begins
 * with the directory given to FileWasSelected. That directory is kept in a field so the FileOk
 * handler can check against it.
 */
namespace TorsaNor.Tools.Frm
{
    using System.Windows.Forms;
    using System.ComponentModel;

    public class OpenSessionSurfaceDialog
    {
        private string initialDirectory;

        public string FileName; //save file name

        /// <summary>
        /// Default constructor
        /// </summary>
        public OpenSessionSurfaceDialog()
        {
        }

        public bool FileWasSelected(string surfacedir)
        {
            // This must be stored before ShowDialog, because dlg_FileOk runs while the dialog is
            // open and reads this field.
            this.initialDirectory = surfacedir;
            using (OpenFileDialog dlgOpen = new OpenFileDialog())
            {
                dlgOpen.Title = "Open Model Surface";
                dlgOpen.Filter = "Model Surface (*.surface)|*.surface";
                dlgOpen.Multiselect = false;
                dlgOpen.CheckFileExists = true;
                dlgOpen.InitialDirectory = this.initialDirectory;
                dlgOpen.FileOk += new CancelEventHandler(this.dlg_FileOk);

                if (dlgOpen.ShowDialog() == DialogResult.OK)
                {
                    // FileName is assigned only on OK. A cancel leaves whatever an earlier call
                    // stored.
                    FileName = dlgOpen.FileName;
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

            string gpath = ((OpenFileDialog)sender).FileName;
            // This is a plain prefix test. With surfacedir C:\Run, C:\Run\a.surface passes and
            // D:\a.surface is refused.
            if (gpath.StartsWith(this.initialDirectory)) return;

            MessageBox.Show("Surfaces can only be opened from current session report directory.", "RalnoVio",
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // Cancelling FileOk keeps the dialog open so the user can pick again.
            e.Cancel = true;

        }

    }
}
