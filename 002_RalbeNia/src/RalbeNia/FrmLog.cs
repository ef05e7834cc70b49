/*
 * Read-only log viewer: the constructor loads the whole file as UTF-8 text into a multiline box,
 * or shows the error message if reading fails, and scrolls to the end once the form is shown.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace RalbeNia
{
    /// <summary>
    /// Read-only viewer of a log file (manager log, service log, service activity log).
    /// </summary>
    public class FrmLog : Form
    {
        public FrmLog(string title, string file)
        {
            this.InitializeComponent();
            this.Text = title;
            try
            {
                // The service may be writing to its log at the same time.
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
                {
                    // The separators are tried in the given order, so CRLF counts as one break;
                    // "a\r\nb\n" gives a, b and an empty last line.
                    this.txtLog.Lines = sr.ReadToEnd().Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
                }
            }
            catch (Exception ex)
            {
                this.txtLog.Text = ex.Message;
            }
            this.Shown += (s, e) => { this.txtLog.Select(this.txtLog.Text.Length, 0); this.txtLog.ScrollToCaret(); };
        }

        private void InitializeComponent()
        {
            this.txtLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Font = new System.Drawing.Font("Consolas", 9F);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtLog.WordWrap = false;
            this.ClientSize = new System.Drawing.Size(760, 480);
            this.Controls.Add(this.txtLog);
            this.Name = "FrmLog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TextBox txtLog;
    }
}
