/*
 * A TextBox that edits one float kept in savedValue, which every path clamps into the range set by
 * LowLimit and UppLimit. Typing is reparsed on each key release: an unparsable or out-of-range
 * entry turns the text deep pink, and a valid, changed value raises HaveNewValue at once. Enter,
 * leaving the box or setting Value rewrites the text from savedValue in the chosen format with the
 * invariant culture, and the mouse wheel steps the value. F1 shows the range and DescriptionText
 * in a tooltip.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;

namespace TorsaNor.Tools.ZenroNia
{
	public class EngNumBoxFlt : TextBox
    {

        float savedValue;       //GUI handling version
        /// <summary>
        /// Zero, the default, makes the wheel scale the value by 5% instead of adding a fixed step.
        /// </summary>
        float incrementValue;   //mouse wheel increment

        private System.ComponentModel.IContainer components;


        //formating
        public static string FormatGenG5 = "G5";
        public static string FormatGenG4 = "G4";
        public static string FormatGenG3 = "G3";
        public static string FormatGenG2 = "G2";
        public static string FormatExpE42 = "0.0##E+00";
        public static string FormatExpE44 = "0.000E+00";
        public static string FormatExpE62 = "0.0####E+00";
        /// <summary>
        /// Custom patterns; for example FormatFixN1 writes 3.14159 as 3.1.
        /// </summary>
        public static string FormatFixN1 = "#0.0";
        public static string FormatFixN3 = "#0.0##";

        private string valueFormat = FormatGenG4;
        [Browsable(false)]      //only design
        public string ValueFormat { set { valueFormat = value; } }



        //text property
        private string descriptionText = string.Empty;
        [Browsable(true)]       //uses Browsable for help in designer
        public string DescriptionText
        {
            get { return descriptionText; }
            set { descriptionText = value; }
        }

        //bounds
        private float lowLimit = float.MinValue;
        /// <summary>
        /// Setting a limit rebuilds the range text with the current format, so ValueFormat must be
        /// set first for the help to match.
        /// </summary>
        [Browsable(false)]      //only design
        public float LowLimit { set { lowLimit = value; UpdateRangeText(); } }

        private float uppLimit = float.MaxValue;
        [Browsable(false)]      //only design
        public float UppLimit { set { uppLimit = value; UpdateRangeText(); } }

        [Browsable(false)]      //only program
        public float Increment { set { incrementValue = value; } }

        //range text
        private string rangeText = string.Empty;



        //have new value event
        public event EventHandler HaveNewValue;
        protected virtual void OnHaveNewValue(EventArgs e)
        {
            if (HaveNewValue != null)   //fire event logic....(null = none)
                HaveNewValue(this, EventArgs.Empty);
        }



        //========================= constructors =======================================
        public EngNumBoxFlt()
        {
            InitializeComponent();

            this.BackColor = Color.White;
            this.ForeColor = Color.Black;
            this.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MaxLength = 32;
        }

        //-------------------------------
        protected override void OnKeyDown(KeyEventArgs e)
        {
            //help tool
            if (e.KeyCode == Keys.F1)
            {
                // Trim drops the line break when either part is empty.
                string helpText = (rangeText + Environment.NewLine + descriptionText).Trim();
                if (helpText != string.Empty)
                {
                    ToolTip toolTip = new ToolTip();
                    toolTip.Show(helpText, this, 0, this.Height +1, 4000);
                }
            return;
            }

            //enter for value
            if (e.KeyCode == Keys.Return)
            {
                Vpisi();
                return;
            }

            base.OnKeyDown(e);
        }

        //-------------------------------
        protected override void OnKeyUp(KeyEventArgs e)
        {
            float fVal;
            // Vpisi clears Modified, so keys that did not change the text, such as arrows, skip
            // parsing.
            if (!Modified)
            {
                base.OnKeyUp(e);
                return;
            }
            // Parsed on every key release after an edit. NumberStyles.Any with the invariant
            // culture treats a comma as a group separator, so 1,5 gives 15.
            if (float.TryParse(Text, NumberStyles.Any, CultureInfo.InvariantCulture, out fVal))
            {
                float oldVal = savedValue;
                // Shrani clamps, so with limits 0 and 10, typing 12 stores 10 and turns the text
                // pink; the box keeps showing 12 until Enter or leaving writes 10, and no event is
                // raised.
                Shrani(fVal);

                //check value limits, mark it with color
                if (fVal < lowLimit | fVal > uppLimit)
                {
                    ForeColor = Color.DeepPink;
                }
                else   //if OK
                {
                    // The event compares the typed value with the previously stored one, so
                    // retyping the same number raises nothing.
                    ForeColor = Color.Black;

                    //fire event
                    if (fVal != oldVal) OnHaveNewValue(EventArgs.Empty);
                }
            }
            else   //mark color also if isn't convertable
            {
                ForeColor = Color.DeepPink;
            }


            base.OnKeyUp(e);
        }


        //-------------------------------
        protected override void OnLeave(EventArgs e)
        {
            // Leaving rewrites the text from savedValue, replacing an unparsable entry or showing
            // the clamped limit.
            Vpisi();

            base.OnLeave(e);
        }


        //-------------------------------
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // The Value setter clamps and rewrites the text; the event fires only if the clamped
            // result differs from the old value, so a step at a limit raises nothing.
            float oldVal = savedValue;

            if (e.Delta > 0)
            {
                // Scaling by 1.05 changes the magnitude, so 2 steps to 2.1 and back to 2, while 0
                // stays 0.
                if (incrementValue == 0.0F)
                    Value = savedValue * 1.05F;
                else
                    Value = savedValue + incrementValue;
            }
            else
            {
                if (incrementValue == 0.0F)
                    Value = savedValue / 1.05F;
                else
                    Value = savedValue - incrementValue;
            }

            //fire event
            if (savedValue != oldVal) OnHaveNewValue(EventArgs.Empty);
        }

        //============================= public parameters ============================
        [Browsable(false)]
        public float Value
        {
            get { return savedValue; }
            set
            {
                // Setting Value raises no HaveNewValue; only keyboard input and the wheel do.
                Shrani(value);
                Vpisi();
            }
        }


        //================================= local methods =============================
        private void UpdateRangeText()
        {
            rangeText = string.Empty;

            // A limit left at float.MinValue or float.MaxValue counts as unset; for example,
            // limits 0 and 10 with G4 give "Min: 0   Max: 10", and an upper limit alone gives
            // "Max: 10".
            if (lowLimit > float.MinValue)
                rangeText = "Min: " + FmtVal(lowLimit);

            if (uppLimit < float.MaxValue)
                rangeText = (rangeText + "   Max: " + FmtVal(uppLimit)).Trim(); ;
        }

        private void Shrani(float val)
        {
            // Clamps to the closed range from lowLimit to uppLimit.
            savedValue = Math.Max(lowLimit, Math.Min(uppLimit, val));
        }

        private void Vpisi()
        {
            this.Text = FmtVal(savedValue);
            // Clearing Modified marks the text as matching savedValue for OnKeyUp.
            this.Modified = false;
        }

        private string FmtVal(float val)
        {
            // The invariant culture always writes a point as the decimal separator, matching the
            // parsing in OnKeyUp.
            return val.ToString(valueFormat, CultureInfo.InvariantCulture);
        }


        //-------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

    }
}
