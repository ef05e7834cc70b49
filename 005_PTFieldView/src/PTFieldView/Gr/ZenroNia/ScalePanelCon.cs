/*
 * Shows a vertical color legend for a field scale, made of twelve color swatches, nine value
 * labels at tenths between a scale minimum and maximum, editable minimum and maximum boxes, and
 * labels for the whole field range. The owner calls SetFieldRange to set the field limits,
 * SetFieldScale to set the current scale, and UpdateColors to repaint the swatches. When the user
 * commits a new bound, it is clamped against the other bound, the labels are redrawn and
 * RequestAction is raised with the new range. VpisiSkalo fills every label and box from the two
 * stored scale values.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using TorsaNor.Gr;

namespace PTFieldView.Gr.ZenroNia
{
    public partial class ScalePanelCon : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Current scale bounds. The edit handlers keep min no greater than max, but SetFieldScale
        /// stores whatever it is given.
        /// </summary>
        private float scaleValueMin;
        private float scaleValueMax;

        public event EventHandler<GEventArgs> RequestAction;
        
        protected virtual void OnRequestAction(GEventArgs e)
        {
            RequestAction?.Invoke(this, e);
        }

        public ScalePanelCon()
        {
            InitializeComponent();
            // The edit handlers are attached in Load, so commits in the number boxes before the
            // control loads are not handled here.
            this.Load += ScalePanelCon_Load;
        }

        private void ScalePanelCon_Load(object sender, EventArgs e)
        {
            this.numMin.NewValueFinished += numMin_NewValueFinished;
            this.numMax.NewValueFinished += numMax_NewValueFinished;
        }

        private void numMin_NewValueFinished(object sender, EventArgs e)
        {
            // Clamping to the current maximum keeps min no greater than max. Entering 8 while max
            // is 5 stores 5, and VpisiSkalo writes 5 back into the box.
            scaleValueMin = Math.Min(this.numMin.Value, scaleValueMax);
            VpisiSkalo();
            OnRequestAction(GEventArgs.NewRange(scaleValueMin, scaleValueMax));
        }

        private void numMax_NewValueFinished(object sender, EventArgs e)
        {
            scaleValueMax = Math.Max(this.numMax.Value, scaleValueMin);
            VpisiSkalo();
            OnRequestAction(GEventArgs.NewRange(scaleValueMin, scaleValueMax));
        }

        /// <summary>
        /// Sets only the input limits of both boxes and the field range labels. The current scale
        /// and the tick labels stay unchanged.
        /// </summary>
        public void SetFieldRange(float fieldmin, float fieldmax)
        {
            this.labMinScale.Text = FormatScaleLabel(fieldmin);
            this.labMaxScale.Text = FormatScaleLabel(fieldmax);
            this.numMin.LowLimit = fieldmin;
            this.numMin.UppLimit = fieldmax;
            this.numMax.LowLimit = fieldmin;
            this.numMax.UppLimit = fieldmax;
        }

        public void SetFieldScale(float rangemin, float rangemax)
        {
            // Unlike the edit handlers, this refreshes the display without raising RequestAction.
            scaleValueMin = rangemin;
            scaleValueMax = rangemax;
            VpisiSkalo();
        }

        public void UpdateColors()
        {
            VpisiBarve();
        }

        private void VpisiBarve()
        {
            // Swatches follow GetScaleColor index order, with pnlC0 at the bottom of the legend
            // and pnlC11 at the top.
            this.pnlC0.BackColor = MColors.GetScaleColor(0);
            this.pnlC1.BackColor = MColors.GetScaleColor(1);
            this.pnlC2.BackColor = MColors.GetScaleColor(2);
            this.pnlC3.BackColor = MColors.GetScaleColor(3);
            this.pnlC4.BackColor = MColors.GetScaleColor(4);
            this.pnlC5.BackColor = MColors.GetScaleColor(5);
            this.pnlC6.BackColor = MColors.GetScaleColor(6);
            this.pnlC7.BackColor = MColors.GetScaleColor(7);
            this.pnlC8.BackColor = MColors.GetScaleColor(8);
            this.pnlC9.BackColor = MColors.GetScaleColor(9);
            this.pnlC10.BackColor = MColors.GetScaleColor(10);
            this.pnlC11.BackColor = MColors.GetScaleColor(11);
        }

        private void AktivirajLegendo(bool act)
        {
            this.labBelow.Enabled = act;
            this.labC12.Enabled = act;
            this.labC23.Enabled = act;
            this.labC34.Enabled = act;
            this.labC45.Enabled = act;
            this.labC56.Enabled = act;
            this.labC67.Enabled = act;
            this.labC78.Enabled = act;
            this.labC89.Enabled = act;
            this.labC910.Enabled = act;
            this.labAbove.Enabled = act;
            this.numMin.Enabled = act;
            this.numMax.Enabled = act;
            this.labMaxScale.Enabled = act;
            this.labMinScale.Enabled = act;
            this.labelMax.Enabled = act;
            this.labelMin.Enabled = act;
        }

        private void VpisiSkalo()
        {
            // Writing the values back makes a clamped bound visible in its box. The labels use
            // levels 1 to 9, which fall between the swatches.
            this.numMin.Value = scaleValueMin;
            this.numMax.Value = scaleValueMax;
            this.labC12.Text = FormatScaleLabel(GetValueAtScaleLevel(1.0f));
            this.labC23.Text = FormatScaleLabel(GetValueAtScaleLevel(2.0f));
            this.labC34.Text = FormatScaleLabel(GetValueAtScaleLevel(3.0f));
            this.labC45.Text = FormatScaleLabel(GetValueAtScaleLevel(4.0f));
            this.labC56.Text = FormatScaleLabel(GetValueAtScaleLevel(5.0f));
            this.labC67.Text = FormatScaleLabel(GetValueAtScaleLevel(6.0f));
            this.labC78.Text = FormatScaleLabel(GetValueAtScaleLevel(7.0f));
            this.labC89.Text = FormatScaleLabel(GetValueAtScaleLevel(8.0f));
            this.labC910.Text = FormatScaleLabel(GetValueAtScaleLevel(9.0f));
        }

        /// <summary>
        /// Linear interpolation in tenths of the range. With min 0 and max 50, level 3 gives 15,
        /// and if min equals max every level returns min.
        /// </summary>
        private float GetValueAtScaleLevel(float level)
        {
            return scaleValueMin + level * (scaleValueMax - scaleValueMin) / 10.0f;
        }

        private string FormatBBox(float value)
        {
            return value.ToString("0.00e+00", System.Globalization.CultureInfo.InvariantCulture);
        }

        private string FormatScaleLabel(float value)
        {
            // Invariant culture keeps a dot as the decimal sign, so 1500 becomes "1.500e+03".
            return value.ToString("0.000e+00", System.Globalization.CultureInfo.InvariantCulture);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
