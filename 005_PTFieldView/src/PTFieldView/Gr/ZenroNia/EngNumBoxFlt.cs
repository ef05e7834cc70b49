/*
 * A text box for editing one float within optional limits, shown in scientific notation. Each key
 * release after an edit parses the text into a clamped saved value, and the text colour marks bad
 * or out-of-range input. Pressing Enter or leaving the box rewrites the text from the saved value,
 * then raises NewValueFinished if an in-range edit was made. A mouse wheel step changes the saved
 * value and raises the event at once. Setting Value stores and shows a value without the event,
 * and F1 pops up the limits and description.
 */
using System.ComponentModel;

using System.Windows.Forms;

using System;

using System.Drawing;

using System.Globalization;



namespace PTFieldView.Gr.ZenroNia

{
    public class EngNumBoxFlt : System.Windows.Forms.TextBox

    {



        #region "fields & properties"



        /// <summary>
        /// Raised from Enter, from leaving the box, or from a wheel step that changes the value;
        /// setting Value does not raise it.
        /// </summary>
        public event System.EventHandler NewValueFinished;



        protected virtual void OnNewValueFinished(System.EventArgs e)

        {

            if (NewValueFinished != null)

            {

                NewValueFinished(this, EventArgs.Empty);

            }

        }



        /// <summary>
        /// Last accepted value, clamped to the limits in force when Shrani stored it; Vpisi
        /// rebuilds Text from it.
        /// </summary>
        private float savedValue;



        /// <summary>
        /// Set by OnKeyUp for a parsed in-range edit, and cleared when Enter or leaving the box
        /// raises NewValueFinished.
        /// </summary>
        private bool haveNewValue;



        /// <summary>
        /// Applied with the invariant culture, so 1500 shows as 1.500E+03.
        /// </summary>
        private string valueFormat = "0.000E+00";



        private string descriptionText = string.Empty;

        private string rangeText = string.Empty;

        /// <summary>
        /// The float extremes mean no limit: UpdateRangeText leaves them out of the F1 text.
        /// </summary>
        private float lowLimit = float.MinValue;

        private float uppLimit = float.MaxValue;





        /// <summary>
        /// Zero selects the 5 % multiplicative wheel step instead of a fixed one.
        /// </summary>
        private float incrementValue;





        [System.ComponentModel.DefaultValue(false)]

        [System.ComponentModel.Browsable(true)]

        public override bool AutoSize

        {

            get { return base.AutoSize; }



            set { base.AutoSize = value; }

        }



        [System.ComponentModel.Browsable(true)]

        public string DescriptionText

        {

            get { return descriptionText; }



            set { descriptionText = value; }

        }



        [System.ComponentModel.Browsable(false)]

        public bool ReadOnlyEx

        {

            get { return ReadOnly; }



            set

            {

                this.ReadOnly = value;

                if (value)

                {

                    BackColor = System.Drawing.SystemColors.Control;

                }

                else

                {

                    BackColor = Color.White;

                }

            }

        }



        /// <summary>
        /// Affects only text formatted later; set it before the limits so the F1 range text uses it
        /// too.
        /// </summary>
        [System.ComponentModel.Browsable(false)]

        public string ValueFormat

        {

            set

            {

                valueFormat = value;

            }

        }



        /// <summary>
        /// The saved value is not re-clamped here, so set the limits before Value.
        /// </summary>
        [System.ComponentModel.Browsable(false)]

        public float LowLimit

        {

            set

            {

                lowLimit = value;

                UpdateRangeText();

            }

        }



        [System.ComponentModel.Browsable(false)]

        public float UppLimit

        {

            set

            {

                uppLimit = value;

                UpdateRangeText();

            }

        }



        /// <summary>
        /// Setting clamps and shows the value; e.g. with limits 0 and 10, 12 is stored as 10 and
        /// shown as 1.000E+01.
        /// </summary>
        [System.ComponentModel.Browsable(false)]

        public float Value

        {

            get { return savedValue; }



            set

            {

                Shrani(value);

                Vpisi();

            }

        }

        #endregion



        public EngNumBoxFlt() : base()

        {

            InitializeComponent();

            MaxLength = 32;





            AutoSize = false;

            BackColor = Color.White;

            ForeColor = Color.Black;



            TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            MaxLength = 32;

        }



        protected override void OnKeyDown(KeyEventArgs e)

        {

            base.OnKeyDown(e);

            if (e.KeyCode == System.Windows.Forms.Keys.F1)

            {

                // Trim drops the line break when one part is empty; with both parts empty no
                // tooltip is shown.
                string s = (rangeText + Environment.NewLine + descriptionText).Trim();

                if (s != string.Empty)

                {

                    var tip = new System.Windows.Forms.ToolTip();

                    tip.Show(s, this, 0, Height + 1, 4000);

                }

            }

            else if (e.KeyCode == System.Windows.Forms.Keys.Enter)

            {

                // Rewriting from the saved value replaces unparsable text with the last stored
                // value before the event is considered.
                Vpisi();

                if (haveNewValue)

                {

                    haveNewValue = false;

                    OnNewValueFinished(EventArgs.Empty);

                }

            }

        }

        protected override void OnKeyUp(KeyEventArgs e)

        {

            // Parsed on every key release after an edit, with the invariant culture. Out-of-range
            // input is still stored, but clamped, and shown red without being flagged as new.
            if (!Modified)
            {
                // Without an edit, such as navigation keys or text just written by Vpisi, nothing
                // is reparsed.
                base.OnKeyUp(e);
                return;
            }
            // NumberStyles.Any also accepts exponents and thousands separators, so 1e3 and 1,000
            // both give 1000.
            if (float.TryParse(this.Text, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out float hVal))

            {

                Shrani(hVal);

                if (hVal < lowLimit | hVal > uppLimit)

                    ForeColor = Color.MediumVioletRed;

                else

                {

                    ForeColor = Color.Black;

                    haveNewValue = true;

                }

            }

            else

                ForeColor = Color.MediumVioletRed;



            base.OnKeyUp(e);

        }

        protected override void OnLeave(EventArgs e)

        {

            // Normalises the text the same way as Enter, before base.OnLeave, so the text is final
            // when focus moves.
            Vpisi();

            if (haveNewValue)

            {

                haveNewValue = false;

                OnNewValueFinished(EventArgs.Empty);

            }

            base.OnLeave(e);

        }

        protected override void OnMouseWheel(MouseEventArgs e)

        {

            if (ReadOnly)

            {

                return;

            }

            // Steps go through Value, so each step is clamped and rewritten. For example, 2.0 goes
            // up to 2.1 or down to about 1.905, and a saved 0 stays 0 under the multiplicative
            // step.
            float oldvalue = savedValue;

            if (e.Delta > 0)

            {

                if (incrementValue == 0)

                    Value = savedValue * 1.05F;

                else

                    Value = savedValue + incrementValue;

            }

            else

            {

                if (incrementValue == 0)

                    Value = savedValue / 1.05F;

                else

                    Value = savedValue - incrementValue;

            }



            // The event fires directly, without haveNewValue. At a limit the clamped step changes
            // nothing, so no event is raised.
            if (savedValue != oldvalue)

                OnNewValueFinished(EventArgs.Empty);

        }



        /// <summary>
        /// With limits 0 and 5 this gives "Min: 0.000E+00   Max: 5.000E+00". With only the upper
        /// limit set, Trim removes the leading spaces.
        /// </summary>
        private void UpdateRangeText()

        {

            rangeText = string.Empty;

            if (lowLimit > float.MinValue)

            {

                rangeText = ("Min: " + FmtVal(lowLimit));

            }



            if (uppLimit < float.MaxValue)

            {

                rangeText = (rangeText + "   Max: " + FmtVal(uppLimit)).Trim();

            }

        }



        /// <summary>
        /// If lowLimit exceeds uppLimit, the result is lowLimit whatever val is.
        /// </summary>
        private void Shrani(float val)

        {

            savedValue = Math.Max(lowLimit, Math.Min(uppLimit, val));

        }



        private void Vpisi()

        {

            Text = FmtVal(savedValue);

            Modified = false;

        }



        /// <summary>
        /// Uses the invariant culture like the parse in OnKeyUp, so shown text can be typed back
        /// unchanged.
        /// </summary>
        private string FmtVal(float val)

        {

            return val.ToString(valueFormat, CultureInfo.InvariantCulture);

        }





        /// <summary>

        /// Clean up any resources being used.

        /// </summary>

        protected override void Dispose(bool disposing)

        {

            if (disposing)

            {

                if (components != null)

                {

                    components.Dispose();

                }

            }

            base.Dispose(disposing);

        }



        #region "Component Designer generated code"



        private System.ComponentModel.IContainer components;



        private void InitializeComponent()

        {

            this.components = new System.ComponentModel.Container();

        }

        #endregion

    }

}
