/*
 * Text box holding one float, stored clamped to the limits in savedValue and shown with
 * valueFormat in the invariant culture. Each key release after an edit parses the text; Return or
 * leaving the box rewrites the text from the stored value and raises NewValueFinished if an
 * in-range value was typed. The mouse wheel steps the value, and F1 shows the range and
 * description in a tooltip.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace TorsaNor.Gr.ZenroNia
{
	public class EngNumBoxFlt : TextBox
	{
		/// <summary>
		/// Shows 1500 as "1.500E+03".
		/// </summary>
		private string valueFormat = "0.000E+00";
		private string descriptionText = string.Empty;
		private string rangeText = string.Empty;

		/// <summary>
		/// Limits at the float extremes count as no bound; UpdateRangeText omits them.
		/// </summary>
		private float lowLimit = float.MinValue;
		private float uppLimit = float.MaxValue;

		private IContainer components;

		public event EventHandler NewValueFinished;

		protected virtual void OnNewValueFinished(EventArgs e)
		{
			NewValueFinished?.Invoke(this, EventArgs.Empty);
		}

		public EngNumBoxFlt()
		{
			InitializeComponent();

			MaxLength = 32;
			AutoSize = false;

			BackColor = System.Drawing.Color.White;
			ForeColor = System.Drawing.Color.Black;
			TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			MaxLength = 32;
		}

		[Browsable(true)]
		[DefaultValue(false)]
		public override bool AutoSize
		{
			get { return base.AutoSize; }
			set { base.AutoSize = value; }
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			if (e.KeyCode == Keys.F1) // help
			{
				// assemble help text
				string helptext = rangeText + Environment.NewLine + descriptionText;
				helptext = helptext.Trim();
				if (helptext != string.Empty)
				{
					ToolTip tooltip = new ToolTip();
					// Tooltip opens just below the box and closes after four seconds.
					int offs = Height + 1;
					tooltip.Show(helptext, this, 0, offs, 4000);
				}
			}
			else if (e.KeyCode == Keys.Return) // return
			{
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
			// Parsed on every key release after an edit. An out-of-range value is still stored in
			// clamped form, but it is shown in red and does not mark a new value.
			if (!Modified)
			{
				base.OnKeyUp(e);
				return;
			}
			// Parses with '.' as decimal point whatever the user's culture; exponents are
			// accepted.
			bool parsed = float.TryParse(Text, NumberStyles.Any, CultureInfo.InvariantCulture, out var val);

			if (parsed)
			{
				Shrani(val);
				// With limits 0..10, typing 12 stores 10, turns the text red and raises no event;
				// Return then shows "1.000E+01".
				if (val < lowLimit || val > uppLimit)
				{
					ForeColor = System.Drawing.Color.MediumVioletRed;
				}
				else
				{
					ForeColor = System.Drawing.Color.Black;
					haveNewValue = true;
				}
			}
			else
			{
				ForeColor = System.Drawing.Color.MediumVioletRed;
			}

			base.OnKeyUp(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			Vpisi();
			if (haveNewValue)
			{
				haveNewValue = false;
				OnNewValueFinished(EventArgs.Empty);
			}
			base.OnLeave(e);
		}

		/// <summary>
		/// Each notch steps from the stored value through Value, which clamps and rewrites the
		/// text; the event fires only if the stored value changed, so nothing fires at a limit.
		/// With incrementValue 0, 2.0 becomes 2.1 up or about 1.905 down, and 0 stays 0.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			// ignore if readonly
			if (ReadOnly) return;

			// save current value
			var olval = savedValue;

			// update value
			if (e.Delta > 0)
			{
				if (incrementValue == 0)
					Value = savedValue * 1.05f;
				else
					Value = savedValue + incrementValue;
			}
			else
			{
				if (incrementValue == 0)
					Value = savedValue / 1.05f;
				else
					Value = savedValue - incrementValue;
			}

			// new value changed event
			if (savedValue != olval)
				OnNewValueFinished(EventArgs.Empty);
		}

		// private data
		private float savedValue;
		private float incrementValue;

		/// <summary>
		/// Set by OnKeyUp for an in-range parse, consumed by Return or leaving.
		/// </summary>
		private bool haveNewValue;

		private void Shrani(float val)
		{
			savedValue = Math.Max(lowLimit, Math.Min(uppLimit, val));
		}

		private void Vpisi()
		{
			this.Text = FmtVal(savedValue);
			// Clearing Modified makes OnKeyUp skip parsing until the text is edited again.
			this.Modified = false;
		}

		private string FmtVal(float val)
		{
			return val.ToString(valueFormat, CultureInfo.InvariantCulture);
		}

		[Browsable(true)]
		public string DescriptionText
		{
			get { return descriptionText; }
			set { descriptionText = value; }
		}

		[Browsable(false)]
		public bool ReadOnlyEx
		{
			get { return this.ReadOnly; }
			set
			{
				this.ReadOnly = value;
				if (value)
				{
					this.BackColor = System.Drawing.SystemColors.Control;
				}
				else
				{
					this.BackColor = System.Drawing.Color.White;
				}
			}
		}

		// available through designer, but should be hidden
		[Browsable(false)]
		public string ValueFormat
		{
			set
			{
				valueFormat = value;
			}
		}

		[Browsable(false)]
		public float LowLimit
		{
			set
			{
				lowLimit = value;
				// Range text is built with the current format, so a format set later does not
				// reformat it.
				UpdateRangeText();
			}
		}

		[Browsable(false)]
		public float UppLimit
		{
			set
			{
				uppLimit = value;
				UpdateRangeText();
			}
		}

		[Browsable(false)]
		public float Value
		{
			get { return savedValue; }
			set
			{
				Shrani(value);
				Vpisi();
			}
		}

		private void UpdateRangeText()
		{

			rangeText = string.Empty;

			// Only an upper limit of 100 gives "Max: 1.000E+02" after the Trim.
			if (lowLimit > float.MinValue)
				rangeText = "Min: " + FmtVal(lowLimit);

			if (uppLimit < float.MaxValue)
				rangeText = (rangeText + "   Max: " + FmtVal(uppLimit)).Trim();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}
	}
}
