/*
 * Draws a custom-painted user control: each Paint draws a diagonal line and an arc along the
 * bottom edge.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RoboGUI
{
    public partial class EppendorfTube : UserControl
    {
        public EppendorfTube()
        {
            InitializeComponent();
        }
        private void EppendorfTube_Paint(object sender, PaintEventArgs e)
        {
            Pen tubeBorderPen = new Pen(Color.Black);
            e.Graphics.DrawLine(tubeBorderPen, 20, 20, 50, 50);

            int tubeBottom, tubeWidth;
            Rectangle area;

            area = this.ClientRectangle;
            tubeBottom = area.Height;
            tubeWidth = ClientRectangle.Width;
            // For a 100x60 client area the arc box is (0, 40, 50, 20); the arc starts at 30
            // degrees and sweeps 150 degrees clockwise.
            area = new Rectangle(0, tubeBottom - 20, tubeWidth / 2, 20);
            e.Graphics.DrawArc(tubeBorderPen, area, 30.0f, 150.0f);

        }


    }
}
