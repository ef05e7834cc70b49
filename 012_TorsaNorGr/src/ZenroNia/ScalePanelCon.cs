/*
 * Shows a twelve-band color legend for a field: nine boundary labels between a minimum and
 * maximum, a mode list, a custom-scale checkbox and two editable range boxes. The range lives in
 * scaleValueMin and scaleValueMax. The input handlers and SetFieldAndRange write it, and
 * VpisiSkalo redraws the boxes and labels from it. VpisiBarve picks the palette from the selected
 * mode. All event wiring happens in the Load handler, so user input only takes effect after the
 * control has loaded. Changes are reported to the owner through RequestAction; mode index 3
 * switches both the palette and the range logic to a range symmetric around zero.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TorsaNor.Gr.ZenroNia
{
    public partial class ScalePanelCon : UserControl
    {
        private const int NumberOfColors = 12;

        /// <summary>
        /// The single outgoing channel: new ranges, the selected field index and the custom-scale
        /// flag all arrive here as GEventArgs.
        /// </summary>
        public event EventHandler<GEventArgs> RequestAction;
        protected virtual void OnRequestAction(GEventArgs e)
        {
            // Copying to a local keeps the null check and the call on the same delegate, even if a
            // subscriber detaches in between.
            EventHandler<GEventArgs> handler = RequestAction;
            if (handler != null) handler(this, e);
        }


        /// <summary>
        /// Entry i colors pnlCi; by the designer layout pnlC0 is the bottom band and pnlC11 the
        /// top. Both palettes need at least 12 entries, because VpisiBarve reads indices 0 to 11.
        /// </summary>
        private Color[] barveAsymmetric = new Color[] { Color.FromArgb(255,255,255),   // 0
                                                        Color.FromArgb(40,72,224),     // 1
                                                        Color.FromArgb(32,127,255),    // 2
                                                        Color.FromArgb(16,180,255),    // 3 
                                                        Color.FromArgb(16,255,255),    // 4 
                                                        Color.FromArgb(8,245,127),     // 5
                                                        Color.FromArgb(144,255,8),     // 6
                                                        Color.FromArgb(255,255,8),     // 7
                                                        Color.FromArgb(255,196,8),     // 8
                                                        Color.FromArgb(255,112,8),     // 9
                                                        Color.FromArgb(255,8,8),       // 10
                                                        Color.FromArgb(255,0,224) };    // 11
        /// <summary>
        /// Entries 5 and 6 are both white, so the two bands touching level 5 look alike; with a
        /// symmetric range that boundary is 0, since min + 5*(max-min)/10 = 0 when min = -max.
        /// </summary>
        private Color[] barveSymmetric = new Color[] { Color.FromArgb(16,0,112),   // 0
                                                        Color.FromArgb(0,0,196),     // 1
                                                        Color.FromArgb(32,64,224),    // 2
                                                        Color.FromArgb(96,112,250),    // 3 
                                                        Color.FromArgb(154,184,255),    // 4 
                                                        Color.FromArgb(255,255,255),     // 5
                                                        Color.FromArgb(255,255,255),     // 6
                                                        Color.FromArgb(255,154,184),     // 7
                                                        Color.FromArgb(255,96,112),     // 8
                                                        Color.FromArgb(224,32,64),       // 9
                                                        Color.FromArgb(196,0,0),       // 10
                                                        Color.FromArgb(112,0,16) };    // 11
        /// <summary>
        /// Refers to one of the two arrays above; only VpisiBarve assigns it.
        /// </summary>
        private Color[] barve;
      
        /// <summary>
        /// Both start at 0, so the labels read 0.000e+00 until a range arrives.
        /// </summary>
        private float scaleValueMin;
        private float scaleValueMax;
        private string FormatBBox(float value)
        {
            return value.ToString("0.00e+00", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The invariant culture keeps a decimal point whatever the user's locale; 1500 becomes
        /// "1.500e+03".
        /// </summary>
        private string FormatScaleLabel(float value)
        {
            return value.ToString("0.000e+00", System.Globalization.CultureInfo.InvariantCulture);
        }

        public ScalePanelCon()
        {
            InitializeComponent();
            // Items and handlers are set up in Load, so SetFieldId needs Load to have run first:
            // before that, cbMode has no items to select.
            Load += ScalePanelCon_Load;
        }


        private void ScalePanelCon_Load(object sender, EventArgs e)
        {

            numMin.NewValueFinished += numMin_NewValueFinished;
            numMax.NewValueFinished += numMax_NewValueFinished;

            cbMode.Items.Add("Geometry");
            cbMode.Items.Add("Displacement");
            cbMode.Items.Add("AM Stress");
            cbMode.Items.Add("SgnAM Stress");
            cbMode.Items.Add("Eigenmode");
            // Set before SelectionChangeCommitted is subscribed; that event only follows user
            // choices anyway, so no RequestAction is raised at startup.
            cbMode.SelectedIndex = 0;
            cbMode.SelectionChangeCommitted += cbMode_SelectionChangeCommitted;

            VpisiBarve();

            // Set before CheckedChanged is subscribed, so startup does not report a custom-scale
            // change.
            chbCustomScale.Checked = false;
            numMin.ReadOnlyEx = !chbCustomScale.Checked;
            numMax.ReadOnlyEx = !chbCustomScale.Checked;
            chbCustomScale.CheckedChanged += chbCustomScale_CheckedChanged;

            VpisiSkalo();

            cbMode.MouseWheel += cbMode_MouseWheel;

        }

        private void cbMode_MouseWheel(object sender, MouseEventArgs e)
        {
            // Marking the wheel event handled stops scrolling over the list from silently changing
            // the mode.
            HandledMouseEventArgs hme= (HandledMouseEventArgs)e;
            hme.Handled = true;
        }

        // ===================================================================================================================
        private void numMin_NewValueFinished(object sender, EventArgs e)
        {
            scaleValueMin = numMin.Value;

            // In symmetric mode the typed value's magnitude sets both ends: typing 3 or -3 gives
            // [-3, 3]. Otherwise max is raised to at least min: min 5 with max 2 gives [5, 5].
            if (this.SymmetricScale())
            {
                scaleValueMax = Math.Abs(scaleValueMin);
                scaleValueMin = -scaleValueMax;
            }
            else
            {
                scaleValueMax = Math.Max(scaleValueMin,scaleValueMax);
            }

            VpisiSkalo();
            OnRequestAction(GEventArgs.NewRange(scaleValueMin, scaleValueMax));

        }

        private void numMax_NewValueFinished(object sender, EventArgs e)
        {
            scaleValueMax = numMax.Value;

            // Mirrors the min handler: in symmetric mode -4 gives [-4, 4]; otherwise max 1 with
            // min 3 lowers min, giving [1, 1].
            if (this.SymmetricScale())
            {
                scaleValueMax = Math.Abs(scaleValueMax);
                scaleValueMin = -scaleValueMax;
            }
            else
            { 
                scaleValueMin = Math.Min(scaleValueMin,scaleValueMax);
            }

            VpisiSkalo();
            OnRequestAction(GEventArgs.NewRange(scaleValueMin, scaleValueMax));

        }    

        // ===================================================================================================================
        private void cbMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // If the box was checked, this fires CheckedChanged, so ChangedCustomScale is raised
            // before ChangedField. Index 0 disables custom scaling and both range boxes.
            chbCustomScale.Checked = false;
            bool enable = cbMode.SelectedIndex > 0;
            chbCustomScale.Enabled = enable;
            numMin.Enabled = enable;
            numMax.Enabled = enable;
            VpisiBarve();
            OnRequestAction(GEventArgs.ChangedField(cbMode.SelectedIndex));
        }

        private void chbCustomScale_CheckedChanged(object sender, EventArgs e)
        {
            numMin.ReadOnlyEx = !chbCustomScale.Checked;
            numMax.ReadOnlyEx = !chbCustomScale.Checked;
            OnRequestAction(GEventArgs.ChangedCustomScale(chbCustomScale.Checked));
        }


        public void SwitchOffCustomScale()
        {
            // CheckedChanged fires only on an actual change, so this raises ChangedCustomScale
            // only if custom scale was on.
            chbCustomScale.Checked = false;
        }

        public void SetFieldId(int fieldid)
        {
            // A programmatic change does not raise SelectionChangeCommitted. No RequestAction is
            // sent, and the enabled states set by that handler stay as they were.
            cbMode.SelectedIndex = fieldid;
            VpisiBarve();
        }


        public void SetFieldAndRange(float fieldmin, float fieldmax, float rangemin, float rangemax)
        {
            // The field extremes always update, but while custom scale is on the incoming range is
            // ignored so the user's values stay.
            labMinScale.Text = FormatScaleLabel(fieldmin);
            labMaxScale.Text = FormatScaleLabel(fieldmax);

            if (chbCustomScale.Checked)
            {
                return;
            }

            scaleValueMin = rangemin;
            scaleValueMax = rangemax;
            VpisiSkalo();

        }


        private Boolean SymmetricScale()
        {
            return cbMode.SelectedIndex == 3;
        }

        private void VpisiBarve()
        {
            if (this.SymmetricScale())
            {
                this.barve = barveSymmetric;
            }
            else
            {
                this.barve = barveAsymmetric;
            }

            pnlC0.BackColor = barve[0];
            pnlC1.BackColor = barve[1];
            pnlC2.BackColor = barve[2];
            pnlC3.BackColor = barve[3];
            pnlC4.BackColor = barve[4];
            pnlC5.BackColor = barve[5];
            pnlC6.BackColor = barve[6];
            pnlC7.BackColor = barve[7];
            pnlC8.BackColor = barve[8];
            pnlC9.BackColor = barve[9];
            pnlC10.BackColor = barve[10];
            pnlC11.BackColor = barve[11];
        }


        private void VpisiSkalo()
        {
            numMin.Value= scaleValueMin;
            numMax.Value = scaleValueMax;

            // Levels 1 to 9 are the boundaries between bands; levels 0 and 10 are the range ends
            // shown in numMin and numMax. With range [0, 10], labC12 shows 1.000e+00 and labC910
            // shows 9.000e+00.
            labC12.Text = FormatScaleLabel(GetValueAtScaleLevel(1));
            labC23.Text = FormatScaleLabel(GetValueAtScaleLevel(2));
            labC34.Text = FormatScaleLabel(GetValueAtScaleLevel(3));
            labC45.Text = FormatScaleLabel(GetValueAtScaleLevel(4));
            labC56.Text = FormatScaleLabel(GetValueAtScaleLevel(5));
            labC67.Text = FormatScaleLabel(GetValueAtScaleLevel(6));
            labC78.Text = FormatScaleLabel(GetValueAtScaleLevel(7));
            labC89.Text = FormatScaleLabel(GetValueAtScaleLevel(8));
            labC910.Text = FormatScaleLabel(GetValueAtScaleLevel(9));
        }

        private float GetValueAtScaleLevel(float level)
        { 
            // Linear interpolation over ten equal steps; if min equals max, every label shows that
            // value.
            return  this.scaleValueMin
                  + level * (this.scaleValueMax - this.scaleValueMin) / 10;
        }

    }
}
