namespace RalnoVio.ZenroNia
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Thin progress bar drawn in a chosen colour with a border. Value is kept within
    /// Minimum..Maximum.
    /// </summary>
    public class ColorProgressBar : Control
    {
        // The designers use only the solid fill.
        public enum FillStyles { Solid }

        private int minimum = 0;
        private int maximum = 100;
        private int value = 0;
        private Color barColor = Color.Aqua;
        private Color borderColor = Color.Black;
        private FillStyles fillStyle = FillStyles.Solid;

        public ColorProgressBar()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                        | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public int Minimum
        {
            get { return this.minimum; }
            set
            {
                this.minimum = value;
                if (this.maximum < value) this.maximum = value;
                this.Value = this.value;
            }
        }

        public int Maximum
        {
            get { return this.maximum; }
            set
            {
                this.maximum = value;
                if (this.minimum > value) this.minimum = value;
                this.Value = this.value;
            }
        }

        public int Step { get; set; } = 10;

        public int Value
        {
            get { return this.value; }
            set
            {
                // Values outside the range show an empty or a full bar.
                this.value = value < this.minimum ? this.minimum : value > this.maximum ? this.maximum : value;
                this.Invalidate();
            }
        }

        public Color BarColor
        {
            get { return this.barColor; }
            set { this.barColor = value; this.Invalidate(); }
        }

        public Color BorderColor
        {
            get { return this.borderColor; }
            set { this.borderColor = value; this.Invalidate(); }
        }

        public FillStyles FillStyle
        {
            get { return this.fillStyle; }
            set { this.fillStyle = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int span = this.maximum - this.minimum;
            int width = span > 0 ? (this.Width - 2) * (this.value - this.minimum) / span : 0;
            if (width > 0)
            {
                using (SolidBrush brush = new SolidBrush(this.barColor))
                    e.Graphics.FillRectangle(brush, 1, 1, width, this.Height - 2);
            }
            using (Pen pen = new Pen(this.borderColor))
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            base.OnPaint(e);
        }
    }
}
