#region Using Directives

using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Threading.Tasks;

#endregion

namespace NorroVel.ZenroNia
{
    /// <summary>
    /// Label that fades its text out and back in when the message changes
    /// </summary>
    public class FadingLabel : Label
    {
        #region Private members
        private int NumberOfSteps;
        private int SleepIntervalOut;
        private int SleepIntervalIn;
        public Color SavedForeColor;
        public Color SavedBackColor;
        #endregion

        /// <summary>
        /// Default Constructor
        /// </summary>
        public FadingLabel()
        {
            InitializeComponent();

            // The fade-out runs 24 steps at 12 ms, about 288 ms. The fade-in runs 25 steps at 24
            // ms, about 600 ms. Invoke time comes on top of both.
            NumberOfSteps = 24;
            SleepIntervalOut = 12;
            SleepIntervalIn = 24;

            // The blend always runs between the colours captured here. Set these public fields to
            // fade between other colours.
            SavedForeColor = ForeColor;
            SavedBackColor = BackColor;
        }

        /// <summary>
        ///  Async Task
        /// </summary>
        /// <param name="newmsg"></param>
        public Task<Exception> FadeOutInAsync(string newmsg)
        {
            // The fade runs on a thread-pool thread, so the sleeps never block the UI thread.
            // Don't wait on the returned task from the UI thread, because the Invoke calls inside
            // the fade would then deadlock.
            Task<Exception> fadetask = new Task<Exception>(() =>
                    { return FadeProgress(newmsg); });
            fadetask.Start();
            return fadetask;
        }
    
        /// <summary>
        /// Fade progress
        /// </summary>
        /// <param name="msg"></param>
        private Exception FadeProgress(string msg)
        {
            // The result is always null. An exception thrown while fading faults the task instead
            // of coming back as the result.
            FadeOutIn(msg);
            return (null);
        }

        /// <summary>
        /// Fade out the status progess display in the main form, insert new 
        /// message than fade back in until Fore to Background is matched up again.
        /// </summary>
        /// <param name="msg"></param>
        private void FadeOutIn(string msg)
        {
            // This steps from 23 down to 0. At 0 the text colour equals the saved back colour, so
            // the text can't be seen.
            for (int i = NumberOfSteps - 1; i > -1; i--)
            {
                ColorMessage(i);
                Sleep(SleepIntervalOut);
            }

            // The text is swapped while it is invisible, so the change itself is never seen.
            WriteMessage(msg);

            // This runs to NumberOfSteps inclusive, so the last step restores SavedForeColor
            // exactly.
            for (int i = 0; i < NumberOfSteps + 1; i++)
            {
                ColorMessage(i);
                Sleep(SleepIntervalIn);
            }
        }

        /// <summary>
        /// Sleep
        /// </summary>
        /// <param name="milisec"></param>
        private void Sleep(int milisec)
        {
            Thread.Sleep(milisec);
        }

        /// <summary>
        /// Colour the fade progress message
        /// </summary>
        /// <param name="colorinx"></param>
        private void ColorMessage(int colorinx)
        {
            if (InvokeRequired) 
            {
                // Invoke is synchronous, so the worker waits until each colour is applied before
                // it sleeps.
                Invoke(new ColorMessageDelegate(ColorMessage), new object[] { colorinx });
            }
            else
            {
                int backsteps = NumberOfSteps - colorinx;
                int forsteps = colorinx;
                // Each channel is a weighted average of back and fore colour. For example, step 6
                // of 24 with back R 240 and fore R 0 gives (18*240 + 6*0)/24 = 180, so values stay
                // within 0 to 255.
                int colrval = ((backsteps * SavedBackColor.R) + (forsteps * SavedForeColor.R)) / NumberOfSteps;
                int colgval = ((backsteps * SavedBackColor.G) + (forsteps * SavedForeColor.G)) / NumberOfSteps;
                int colbval = ((backsteps * SavedBackColor.B) + (forsteps * SavedForeColor.B)) / NumberOfSteps;
                // The alpha of the saved colours is dropped, so the result is always opaque.
                ForeColor = Color.FromArgb(colrval, colgval, colbval);
            }
        }

        /// <summary>
        /// Write message
        /// </summary>
        /// <param name="msg"></param>
        private void WriteMessage(string msg)
        {
            if (InvokeRequired)
                Invoke(new WriteMessageDelegate(WriteMessage), new object[] { msg });
            else
                Text = msg;
        }

        // Component designer generated code 
        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        private delegate void ColorMessageDelegate(int colorinx);
        private delegate void WriteMessageDelegate(string text);
    
    }
    #endregion
}
