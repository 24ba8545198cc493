/*
 * Draws a vertical fill bar. OnPaint turns Value into a fraction of Minimum..Maximum, clamps it to
 * 0..1 and fills that share of the height up from the bottom. Setting Color, Minimum, Maximum or
 * Value invalidates the control so it repaints. BorderStyle, Orientation, Style and Step are only
 * stored; OnPaint never reads them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelneVio
{
    public enum BorderStyles { None }
    public enum Orientations { Vertical }
    public enum Styles { Solid }

    /// <summary>
    /// A solid bar in Color, filled from the bottom in proportion to Value between Minimum and
    /// Maximum. A Value outside that range is kept and drawn at the end it passed.
    /// </summary>
    public class CustomProgressBar : Control
    {
        private int _minimum;
        private int _maximum = 100;
        private int _value;
        private Color _color = Color.RoyalBlue;

        public CustomProgressBar()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            double fraction = (_value - _minimum) / (double)(_maximum - _minimum);
            // The clamp draws an out-of-range Value at the end it passed: Value 150 on 0..100
            // gives 1.5, held at 1.0 for a full bar.
            fraction = Math.Max(0.0, Math.Min(1.0, fraction));
            // On a 200-pixel-high control, Value 25 on 0..100 gives 50 pixels, filled from y 150
            // down to the bottom.
            int height = (int)Math.Round(fraction * ClientSize.Height);
            using (SolidBrush brush = new SolidBrush(_color))
                e.Graphics.FillRectangle(brush, 0, ClientSize.Height - height, ClientSize.Width, height);
        }

        public BorderStyles BorderStyle { get; set; }
        public Orientations Orientation { get; set; }
        public Styles Style { get; set; }
        public int Step { get; set; }

        public Color Color
        {
            get { return _color; }
            set { _color = value; Invalidate(); }
        }

        public int Minimum
        {
            get { return _minimum; }
            set { _minimum = value; Invalidate(); }
        }

        public int Maximum
        {
            get { return _maximum; }
            set { _maximum = value; Invalidate(); }
        }

        public int Value
        {
            get { return _value; }
            set { _value = value; Invalidate(); }
        }
    }
}
