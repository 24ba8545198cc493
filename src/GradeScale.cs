using System.Drawing;
using System.Windows.Forms;

namespace WelneVio
{
    /// <summary>
    /// Evenly spaced tick marks down the control's height, every tenth of the scale, the middle
    /// one longer.
    /// </summary>
    public class GradeScale : Control
    {
        public GradeScale()
        {
            ResizeRedraw = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int bottom = ClientSize.Height - 1;
            using (Pen pen = new Pen(ForeColor))
            {
                for (int i = 0; i <= 10; i++)
                {
                    int y = bottom - bottom * i / 10;
                    int left = i % 5 == 0 ? 0 : ClientSize.Width / 2;
                    e.Graphics.DrawLine(pen, left, y, ClientSize.Width, y);
                }
            }
        }
    }
}
