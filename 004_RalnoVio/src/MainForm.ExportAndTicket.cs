/*
 * Handles requests raised by expefrm and renews a license ticket on a timer. An update request
 * calls GEngine.PartExpLoad on the session directory, then refreshes the display and the tree
 * view. An export request sends its command index and file name to one of six writers; each
 * catches its own errors and reports the outcome in a message box. IniTicketTimer must run before
 * StartTicketTimer or StopTicketTimer, because those use the ticketTimer field it creates.
 */
using System;
using System.Windows.Forms;
using TorsaNor.Sys;
using TorsaNor.Gr;
using TorsaNor.Ds;
using System.Threading;
using System.IO;
using TorsaNor.Ds.LM;
using TorsaNor.Uti;
using System.IO.Compression;

namespace RalnoVio
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region expefrm event handlers

		private void expefrm_RequestAction(object sender, TorsaNor.Tools.TEventArgs e)
		{
			// An update request wins: when it is set, the export branch is not checked.
			if (e.IsUpdateNeeded())
			{
				GEngine.PartExpLoad(Session.SessionDirectory);
				gdcMain.RefreshDisplay();
				tvGraphics.UpdatePartExp();
				tvGraphics.SelectPartExp();
			}
			else if (e.IsExportSurface())
			{
				int ci = e.CommandIndex;
				string fn = e.CommandFileName;
				// An index outside 1–6 runs no export, but the log record below is still written.
				switch (ci)
				{

					case 1: ExportGraphicsToSTLBinary(fn); break;

					case 2: ExportGraphicsToSTLBinaryZip(fn); break;

					case 3: ExportGraphicsToSTLAscii(fn); break;

					case 4: ExportGraphicsToOBJ(fn); break;

					case 5: ExportGraphicsToSTEP(fn); break;

					case 6: ExportGraphicsToAMF(fn); break;
				}
				// The record is written even when the export failed, because each writer catches
				// its exception and shows it instead of rethrowing.
				Logger.AddInfoRecord("Exported:  " + fn);
			}
		}

		#endregion

		private void ExportGraphicsToSTLBinary(string filename)
		{
			try
			{
				GEngine.ExportShellToSTLBinary(filename);
				MessageBox.Show("Geometry has been exported to binary STL file: " + Path.GetFileName(filename), "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception exc)
			{
				MessageBox.Show("Error during STL export. " + exc.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void ExportGraphicsToSTLBinaryZip(string filename)
		{
			try
			{
				// Removing the last extension gives the temporary STL path, so "part.stl.zip"
				// becomes "part.stl". That name is also used for the entry inside the archive.
				string tempfile = Path.ChangeExtension(filename, null);
				GEngine.ExportShellToSTLBinary(tempfile);
				using (ZipArchive archive = ZipFile.Open(filename, ZipArchiveMode.Create))
				{
					archive.CreateEntryFromFile(tempfile, Path.GetFileName(tempfile), CompressionLevel.Optimal);
				}
				// The unzipped STL is removed once it is inside the archive, so only the zip file
				// remains.
				File.Delete(tempfile);
				MessageBox.Show("Geometry has been exported to zipped binary STL file: " + Path.GetFileName(filename), "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception exc)
			{
				MessageBox.Show("Error during STL export. " + exc.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void ExportGraphicsToSTLAscii(string filename)
		{
			try
			{
				GEngine.ExportShellToSTLAscii(filename);
				MessageBox.Show("Geometry has been exported to STL file: " + Path.GetFileName(filename), "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception exc)
			{
				MessageBox.Show("Error during STL export. " + exc.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void ExportGraphicsToOBJ(string filename)
		{
			try
			{
				GEngine.ExportShellToOBJ(filename);
				MessageBox.Show("Geometry has been exported to OBJ file: " + Path.GetFileName(filename), "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception exc)
			{
				MessageBox.Show("Error during OBJ export. " + exc.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void ExportGraphicsToSTEP(string filename)
		{
			try
			{
				GEngine.ExportShellToSTEP(filename);
				MessageBox.Show("Geometry has been exported to STEP file: " + Path.GetFileName(filename), "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception exc)
			{
				MessageBox.Show("Error during STEP export. " + exc.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void ExportGraphicsToAMF(string filename)
		{
			try
			{
				GEngine.ExportShellToAMF(filename);
				MessageBox.Show("Geometry has been exported to AMF file: " + Path.GetFileName(filename), "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception exc)
			{
				MessageBox.Show("Error during AMF export. " + exc.Message, "RalnoVio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		internal void IniTicketTimer()
		{
			ticketTimer = new System.Windows.Forms.Timer();
			ticketTimer.Interval = 900000; // 15 min
			ticketTimer.Tick += new System.EventHandler(ticketTimer_Tick);
		}

		internal void StartTicketTimer()
		{
			ticketTimer.Start();
		}

		internal void StopTicketTimer()
		{
			ticketTimer.Stop();
		}

		public void ticketTimer_Tick(object sender, System.EventArgs e)
		{
			// The timer stays stopped while the retry dialog is open, so further ticks cannot
			// stack up. Restarting it at the end makes the next renewal a full interval after this
			// one finishes.
			ticketTimer.Stop();
			Exception exc;
			// The ticket request repeats each time the user picks Retry. The loop ends when the
			// call returns null or the user picks Cancel.
			do
				exc = LMCMng.CreateActivateTicket();
			while (exc != null && DisplayRetWarningDialog(exc.Message + Environment.NewLine + Environment.NewLine + "Click CANCEL to continue in evaluation mode.") != DialogResult.Cancel);
			// The display is refreshed whether or not a ticket was obtained.
			RefreshLicDisplay();
			ticketTimer.Start();
		}

		private DialogResult DisplayRetWarningDialog(string msg)
		{
			// When called off the UI thread, the call is re-entered on the form's thread through
			// Invoke, and the boxed result is cast back.
			if (this.InvokeRequired)
				return (DialogResult)this.Invoke(new DisplayRetDialogDelegate(DisplayRetWarningDialog), new object[] { msg });
			return MessageBox.Show(this, msg, "RalnoVio", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
		}

		private void RefreshLicDisplay()
		{
			// The display is refreshed only on the UI thread; other threads are sent there through
			// Invoke.
			if (this.InvokeRequired)
				this.Invoke(new RefreshLicDisplayDelegate(RefreshLicDisplay));
			else
				gdcMain.RefreshDisplay();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components can be null, so it is checked before disposing the container it
				// holds.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
