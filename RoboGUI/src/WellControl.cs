/*
 * Draws one well as a circle on a panel that fills the control, using the well and sample infos
 * passed to the constructor. A void well gets a cross and nothing else. Otherwise each of the
 * well's sample IDs fills an equal pie slice in its colour from SampleColors, injected samples get
 * a shaded wedge, and the recording flags add a triangle. SampleColors must be set before the
 * first paint and hold a colour for every sample ID of the well.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using RoboPropDll;

namespace RoboGUI
{
    public partial class WellControl : UserControl
    {
        /// <summary>
        /// Pixels trimmed from each side of the panel so the outline fits inside it.
        /// </summary>
        const int m_nBorderWidth = 2;

        // public fields --------------------------------------------------------

        public PropWellSampleInfos WellSampleInfos { get; private set; }
        public PropWell Well;

        public Color BorderColor { get; set; }
        public Color InnerColor { get; set; }
        /// <summary>
        /// Read by sample ID while painting, so an ID with no entry makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        public Dictionary<int, Color> SampleColors { private get; set; }

        // ctor/dtor ------------------------------------------------------------

        public WellControl(PropWell well, PropWellSampleInfos wellSampleInfos)
        {
            InitializeComponent();

            BorderColor = Color.Black;
            InnerColor = Color.White;

            WellSampleInfos = wellSampleInfos;
            Well = well;
        }

        // private methods ------------------------------------------------------

        private void RoboWellControl_Load(object sender, EventArgs e)
        {
            // Registers the panel with the tool tip, with empty text.
            toolTip.SetToolTip(WellPanel, "");
        }

        private void WellPanel_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            Rectangle r = WellPanel.ClientRectangle;
            // Example: a 90x87 panel gives an 86x83 rectangle at (2,2).
            r.Inflate(-m_nBorderWidth, -m_nBorderWidth);
            if ((r.Width <= 0) || (r.Height <= 0))
                return;

            // Draw the 'empty' part of the well:
            e.Graphics.DrawEllipse(new Pen(BorderColor), r);

            if (Well.IsVoid)
            {
                e.Graphics.DrawEllipse(new Pen(Color.Black, 2.0F), r);

                #region void cross

                // Ends of the diagonals lie on a circle of about half the radius. r.Width / 2 and
                // r.Width / 4 are integer divisions, so for width 86 with Left 2 this gives x1 = 2
                // + (43 + 21*1.414 + 1) = 75.7, truncated to 75.
                int x1 = (int)(r.Left + ((r.Width / 2) + (r.Width / 4) * Math.Sqrt(2) + 1));
                int y1 = (int)(r.Top + ((r.Height / 2) - (r.Height / 4) * Math.Sqrt(2)));
                int x2 = (int)(r.Left + ((r.Width / 2) - (r.Width / 4) * Math.Sqrt(2)));
                int y2 = (int)(r.Top + ((r.Height / 2) + (r.Height / 4) * Math.Sqrt(2) + 1));
                Point p00 = new Point(x1, y1), p01 = new Point(x2, y2);
                e.Graphics.DrawLine(new Pen(Color.Black, 2.0F), p00, p01);

                x1 = (int)(r.Left + ((r.Width / 2) - (r.Width / 4) * Math.Sqrt(2)));
                y1 = (int)(r.Top + ((r.Height / 2) - (r.Height / 4) * Math.Sqrt(2)));
                x2 = (int)(r.Left + ((r.Width / 2) + (r.Width / 4) * Math.Sqrt(2)));
                y2 = (int)(r.Top + ((r.Height / 2) + (r.Height / 4) * Math.Sqrt(2)));
                Point p10 = new Point(x1, y1), p11 = new Point(x2 + 1, y2 + 1);
                e.Graphics.DrawLine(new Pen(Color.Black, 2.0F), p10, p11);

                #endregion // void cross

                // A void well shows no slices or recording markers.
                return;
            }

            int nNrOfSamples = WellSampleInfos.GetSamplesCount(Well.Index);

            // Sweep of one slice, for example 120 degrees for three samples.
            float angle = 360.0f / nNrOfSamples;

            if (nNrOfSamples == 0)
            {
                // With no samples, the inside is shrunk by one more pixel and filled, so the
                // outline stays visible.
                r.Inflate(-1, -1);
                if ((r.Width <= 0) || (r.Height <= 0))
                    return;
                e.Graphics.FillEllipse(new SolidBrush(InnerColor), r);
            }

            List<int> colorIDs = WellSampleInfos.GetSampleIDs(Well.Index);
            for (int i = 0; i < nNrOfSamples; i++)
            {
                // In GDI+, -90 is the top and the sweep runs clockwise. Each next slice starts one
                // angle further counter-clockwise, so with four samples slice 0 covers top to
                // right and slice 1 covers left to top.
                e.Graphics.FillPie(new SolidBrush(SampleColors[colorIDs[i]]), r, -90.0f - angle * i, angle);

                // Mark the injected colors:
                if (WellSampleInfos.IsInjected(Well.Index, colorIDs[i]))
                    r = DrawInjectionMarker(e, r, nNrOfSamples, angle, colorIDs, i);
            }

            // Mark if well was selected as manual output well
            if (Well.SelectedForRecording)
            {
                // Both recording markers use the whole client rectangle, not the inset one.
                DrawSelectedForRecordingMarker(e, WellPanel.ClientRectangle);
            }

            // Mark recorded well
            if (Well.Recorded)
            {
                DrawRecordingMarker(e, WellPanel.ClientRectangle);
            }
        }

        /// <summary>
        /// Draws a 20-degree wedge from the centre to the rim. It is centred on slice i's bisector,
        /// measured counter-clockwise from the x axis with y flipped, which is 90 - angle/2 +
        /// i*angle. r is returned unchanged.
        /// </summary>
        private Rectangle DrawInjectionMarker(PaintEventArgs e, Rectangle r, int num, float angle, List<int> IDs, int i)
        {
            float x = r.X + r.Width / 2.0F, y = r.Y + r.Height / 2.0F;
            PointF p0 = new PointF(r.X + r.Width / 2.0F, r.Y + r.Height / 2.0F);
            float rad = (float)Math.PI / 180.0F, a_a = 10.0F;
            float xx1 = angle / 2.0F;
            float a1 = 90.0F - xx1 + a_a + i * angle;
            float a2 = 90.0F - xx1 - a_a + i * angle;
            // With one or two samples the wedge is turned away from the bisector: by 135 degrees,
            // or by +45 and -45.
            if (num == 1)
            {
                a1 = a1 + 135;
                a2 = a2 + 135;
            }
            if (num == 2)
            {
                if (i == 0)
                {
                    a1 = a1 + 45;
                    a2 = a2 + 45;
                }
                else
                {
                    a1 = a1 - 45;
                    a2 = a2 - 45;
                }
            }
            PointF p1 = new PointF(x + (float)Math.Cos(a1 * rad) * r.Width / 2.0F, y - (float)Math.Sin(a1 * rad) * r.Height / 2.0F);
            PointF p2 = new PointF(x + (float)Math.Cos(a2 * rad) * r.Width / 2.0F, y - (float)Math.Sin(a2 * rad) * r.Height / 2.0F);
            PointF[] p = { p0, p1, p2 };

            e.Graphics.DrawPolygon(new Pen(Color.Black), p);

            Color c = new Color();
            // Fill shade is the slice colour passed through HSBColor.ShiftBrighness with -80.
            c = HSBColor.ShiftBrighness(SampleColors[IDs[i]], -80.0f);

            e.Graphics.FillPolygon(new SolidBrush(c), p);
            return r;
        }

        /// <summary>
        /// Draws a square outline inset by 8 pixels and a red triangle pointing down. For a 90x87
        /// panel, r becomes 72x69 at (9,9), giving the points (45, 60.75), (10, 25.25) and (79,
        /// 25.25).
        /// </summary>
        private void DrawSelectedForRecordingMarker(PaintEventArgs e, Rectangle r)
        {
            r.Inflate(-8, -8);
            if ((r.Width <= 0) || (r.Height <= 0))
                return;

            e.Graphics.DrawRectangle(new Pen(Color.Black, 1.0F), r);

            r.Inflate(-1, -1);
            if ((r.Width <= 0) || (r.Height <= 0))
                return;

            float x = r.X + r.Width / 2.0F;
            PointF p3 = new PointF(x, r.Height * 3 / 4.0f + 8 + 1);
            PointF p4 = new PointF(10, r.Height * 1 / 4.0f + 8);
            PointF p5 = new PointF(r.Width + 8 - 1, r.Height * 1 / 4.0f + 8);
            PointF[] p = { p3, p4, p5 };

            e.Graphics.DrawPolygon(new Pen(Color.Red, 2.0F), p);
        }

        /// <summary>
        /// Uses the same triangle as the selection marker, filled yellow without the square.
        /// </summary>
        private void DrawRecordingMarker(PaintEventArgs e, Rectangle r)
        {
            r.Inflate(-8, -8);
            if ((r.Width <= 0) || (r.Height <= 0))
                return;

            r.Inflate(-1, -1);
            if ((r.Width <= 0) || (r.Height <= 0))
                return;

            float x = r.X + r.Width / 2.0F;
            PointF p3 = new PointF(x, r.Height * 3 / 4.0f + 8 + 1);
            PointF p4 = new PointF(10, r.Height * 1 / 4.0f + 8);
            PointF p5 = new PointF(r.Width + 8 - 1, r.Height * 1 / 4.0f + 8);
            PointF[] p = { p3, p4, p5 };

            e.Graphics.FillPolygon(new SolidBrush(Color.Yellow), p);
        }

        /// <summary>
        /// Left empty, so the tool tip pops up unchanged.
        /// </summary>
        private void toolTip_Popup(object sender, PopupEventArgs e)
        {
        }
    }
}
