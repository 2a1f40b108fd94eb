using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace Robo2DataDisplay
{
	/// <summary>
	/// Base of the plot panels: a ZedGraph plot under a toolbar (Y min/max and X tracking), filling its
	/// parent. Values come raw (X in µs); the axes show raw × unit factor. ROI cursors are vertical
	/// bands whose edges the user may drag with the left mouse button.
	/// </summary>
	public class PanelIOC : UserControl
	{
		/// <summary>A ROI cursor moved by the user; Left and Right in raw X units.</summary>
		public class ROICursorEventArgs : EventArgs
		{
			public int ID { get; }
			public long Left { get; }
			public long Right { get; }

			public ROICursorEventArgs(int id, long left, long right)
			{
				ID = id;
				Left = left;
				Right = right;
			}
		}

		public delegate void ROICursorEventHandler(object sender, ROICursorEventArgs e);

		/// <summary>A line cursor moved by the user (the program places none).</summary>
		public class LineCursorEventArgs : EventArgs
		{
		}

		public delegate void LineCursorEventHandler(object sender, LineCursorEventArgs e);

		class RoiCursor
		{
			public int ID;
			public double Left, Right;
			public bool UserCanMove;
			public BoxObj Box;
		}

		/// <summary>Colours of successive traces.</summary>
		protected static readonly Color[] TraceColors = { Color.Red, Color.Blue, Color.Green, Color.Magenta, Color.DarkOrange, Color.DarkCyan, Color.Black };

		/// <summary>Pixels from a cursor edge within which a mouse press grabs it.</summary>
		const int GrabDistance = 4;

		protected readonly ZedGraphControl zg = new ZedGraphControl();
		protected readonly GraphPane pane;
		protected readonly ToolStrip toolStrip = new ToolStrip();
		protected readonly ToolStripButton buttonTrackX;
		protected readonly double xFactor, yFactor;
		protected bool yLeftUserCanEdit = true, yRightUserCanEdit = true;
		readonly ToolStripButton buttonTrackYMin, buttonTrackYMax;
		readonly Dictionary<int, RoiCursor> rois = new Dictionary<int, RoiCursor>();
		RoiCursor dragged;
		bool draggedLeftEdge;

		/// <summary>Raised when the user has dragged a ROI cursor edge (on mouse release).</summary>
		public event ROICursorEventHandler EvtROICursor;

		/// <summary>Dragging cannot move a cursor's left edge below zero.</summary>
		public bool RoiCursorsLeftBoundedToZero { get; set; }

		/// <summary>False: no cursor can be dragged; true: those added with userCanMove.</summary>
		public bool RoiCursorsUserCanMove { get; set; } = true;

		public PanelIOC(PropertyGUIMode prop)
		{
			xFactor = prop.PlotAxisXUnitFactor;
			yFactor = prop.PlotAxisYUnitFactor;
			pane = zg.GraphPane;
			pane.Title.IsVisible = false;
			pane.Legend.IsVisible = false;
			pane.XAxis.Title.Text = prop.PlotAxisXLabel;
			pane.YAxis.Title.Text = prop.PlotAxisYLabel;
			SetRange(pane.XAxis.Scale, prop.PlotAxisXMin * xFactor, prop.PlotAxisXSpan * xFactor);
			SetRange(pane.YAxis.Scale, prop.PlotAxisYMin * yFactor, prop.PlotAxisYSpan * yFactor);

			buttonTrackYMin = AddToggle("Track Y min");
			buttonTrackYMax = AddToggle("Track Y max");
			buttonTrackX = AddToggle("Track X");

			zg.Dock = DockStyle.Fill;
			zg.MouseDownEvent += OnPlotMouseDown;
			zg.MouseMoveEvent += OnPlotMouseMove;
			zg.MouseUpEvent += OnPlotMouseUp;
			Controls.Add(zg);
			Controls.Add(toolStrip);
			Dock = DockStyle.Fill;
			zg.AxisChange();
		}

		ToolStripButton AddToggle(string text)
		{
			var b = new ToolStripButton(text) { CheckOnClick = true };
			b.CheckedChanged += (s, e) => Redraw(null);
			toolStrip.Items.Add(b);
			return b;
		}

		protected static void SetRange(Scale s, double min, double span)
		{
			s.Min = min;
			s.Max = min + span;
		}

		/// <summary>Moves the scale to start at min, keeping its span, and redraws.</summary>
		protected void SetMin(Scale s, double min)
		{
			SetRange(s, min, s.Max - s.Min);
			Redraw(null);
		}

		/// <summary>Sets the span of the scale from its start, and redraws.</summary>
		protected void SetSpan(Scale s, double span)
		{
			s.Max = s.Min + span;
			Redraw(null);
		}

		/// <summary>Raw left end of the X axis; the span stays.</summary>
		public long XMin
		{
			set
			{
				SetMin(pane.XAxis.Scale, value * xFactor);
			}
		}

		/// <summary>Raw X span (&gt; 0).</summary>
		public long XSpan
		{
			set
			{
				SetSpan(pane.XAxis.Scale, value * xFactor);
			}
		}

		public double YMin
		{
			set
			{
				SetMin(pane.YAxis.Scale, value * yFactor);
			}
		}

		public double YSpan
		{
			set
			{
				SetSpan(pane.YAxis.Scale, value * yFactor);
			}
		}

		public void ZoomToFitX()
		{
			FitScale(pane.XAxis.Scale);
		}

		public void ZoomToFitY()
		{
			FitScale(pane.YAxis.Scale);
		}

		/// <summary>Sets the scale to the data once; later data leave it fixed (unless tracked).</summary>
		protected void FitScale(Scale s)
		{
			s.MinAuto = true;
			s.MaxAuto = true;
			zg.AxisChange();
			s.Min = s.Min;
			s.Max = s.Max;
			Redraw(null);
		}

		/// <summary>Y min follows the data continuously.</summary>
		public void EnableTrackYMin(bool enable)
		{
			buttonTrackYMin.Checked = enable;
		}

		public void EnableTrackYMax(bool enable)
		{
			buttonTrackYMax.Checked = enable;
		}

		public bool IsTrackYMinEnabled()
		{
			return buttonTrackYMin.Checked;
		}

		public bool IsTrackYMaxEnabled()
		{
			return buttonTrackYMax.Checked;
		}

		public bool IsXAxisTrackingEnabled()
		{
			return buttonTrackX.Checked;
		}

		/// <summary>
		/// Whether the user may zoom and pan the left Y axis. ZedGraph zooms all Y axes together, so
		/// vertical zoom is on only while every Y axis may be edited.
		/// </summary>
		public void SetYAxisLeftUserCanEdit(bool canEdit)
		{
			yLeftUserCanEdit = canEdit;
			zg.IsEnableVZoom = zg.IsEnableVPan = yLeftUserCanEdit && yRightUserCanEdit;
		}

		/// <summary>
		/// Applies tracking and repaints. newestX (axis units) is the end of data just added: with X
		/// tracking the axis keeps its span and ends there (starting at 0 at the least).
		/// </summary>
		protected void Redraw(double? newestX)
		{
			Scale x = pane.XAxis.Scale;
			if (newestX.HasValue && buttonTrackX.Checked)
				SetRange(x, Math.Max(0, newestX.Value - (x.Max - x.Min)), x.Max - x.Min);
			pane.YAxis.Scale.MinAuto = buttonTrackYMin.Checked;
			pane.YAxis.Scale.MaxAuto = buttonTrackYMax.Checked;
			zg.AxisChange();
			zg.Invalidate();
		}

		/// <summary>Removes all traces.</summary>
		public void RemoveChannels()
		{
			pane.CurveList.Clear();
			zg.Invalidate();
		}

		/// <summary>Adds (or replaces) ROI cursor id over raw X left..right.</summary>
		public void AddROICursor(int id, Color color, double left, double right, bool userCanMove)
		{
			RemoveROICursor(id);
			var c = new RoiCursor { ID = id, UserCanMove = userCanMove, Box = new BoxObj(0, 0, 0, 1, color, Color.FromArgb(40, color)) };
			c.Box.Location.CoordinateFrame = CoordType.XScaleYChartFraction;
			c.Box.ZOrder = ZOrder.E_BehindCurves;
			pane.GraphObjList.Add(c.Box);
			rois[id] = c;
			SetROICursor(id, left, right);
		}

		/// <summary>Moves ROI cursor id to raw X left..right; an unknown id is ignored.</summary>
		public void SetROICursor(int id, double left, double right)
		{
			RoiCursor c;
			if (!rois.TryGetValue(id, out c))
				return;
			c.Left = left;
			c.Right = right;
			c.Box.Location.X = left * xFactor;
			c.Box.Location.Width = (right - left) * xFactor;
			zg.Invalidate();
		}

		public void RemoveROICursor(int id)
		{
			RoiCursor c;
			if (rois.TryGetValue(id, out c))
			{
				pane.GraphObjList.Remove(c.Box);
				rois.Remove(id);
				zg.Invalidate();
			}
		}

		public void RemoveROICursor()
		{
			foreach (int id in new List<int>(rois.Keys))
				RemoveROICursor(id);
		}

		bool OnPlotMouseDown(ZedGraphControl sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || !RoiCursorsUserCanMove)
				return false;
			foreach (RoiCursor c in rois.Values)
			{
				if (!c.UserCanMove)
					continue;
				draggedLeftEdge = Math.Abs(PixelX(c.Left) - e.X) <= GrabDistance;
				if (draggedLeftEdge || Math.Abs(PixelX(c.Right) - e.X) <= GrabDistance)
				{
					dragged = c;
					return true;
				}
			}
			return false;
		}

		bool OnPlotMouseMove(ZedGraphControl sender, MouseEventArgs e)
		{
			if (dragged == null)
				return false;
			double x, y;
			pane.ReverseTransform(new PointF(e.X, e.Y), out x, out y);
			x /= xFactor;
			if (draggedLeftEdge)
				SetROICursor(dragged.ID, Math.Min(RoiCursorsLeftBoundedToZero ? Math.Max(0, x) : x, dragged.Right), dragged.Right);
			else
				SetROICursor(dragged.ID, dragged.Left, Math.Max(x, dragged.Left));
			return true;
		}

		bool OnPlotMouseUp(ZedGraphControl sender, MouseEventArgs e)
		{
			if (dragged == null)
				return false;
			RoiCursor c = dragged;
			dragged = null;
			EvtROICursor?.Invoke(this, new ROICursorEventArgs(c.ID, (long)Math.Round(c.Left), (long)Math.Round(c.Right)));
			return true;
		}

		float PixelX(double rawX)
		{
			return pane.GeneralTransform(rawX * xFactor, 0, CoordType.AxisXYScale).X;
		}
	}
}
