using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ZedGraph;

namespace Robo2DataDisplay
{
	/// <summary>
	/// Long-term display: one trace per channel, current channels on the left Y axis, voltage
	/// channels on the right (Y2). With time windows in its setup, a toolbar box picks the X span.
	/// </summary>
	public class PanelIOC2YLongTerm : PanelIOC
	{
		readonly double y2Factor;
		readonly Color yColor, y2Color;

		public PanelIOC2YLongTerm(PropertyGUI2Y prop) : base(prop)
		{
			y2Factor = prop.PlotAxisY2UnitFactor;
			yColor = prop.PlotAxisYColor;
			y2Color = prop.PlotAxisY2Color;
			pane.YAxis.Color = pane.YAxis.Title.FontSpec.FontColor = yColor;
			pane.Y2Axis.IsVisible = true;
			pane.Y2Axis.Title.Text = prop.PlotAxisY2Label;
			pane.Y2Axis.Color = pane.Y2Axis.Title.FontSpec.FontColor = y2Color;
			SetRange(pane.Y2Axis.Scale, prop.PlotAxisY2Min * y2Factor, prop.PlotAxisY2Span * y2Factor);
			if (prop.TimeWindows != null)
			{
				var box = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
				box.Items.AddRange(prop.TimeWindows);
				box.SelectedIndexChanged += (s, e) => XSpan = (long)(double.Parse(((string)box.SelectedItem).Split(' ')[0], CultureInfo.InvariantCulture) * 1e6);
				toolStrip.Items.Add(box);
				box.SelectedItem = prop.TimeWindow;
			}
			zg.AxisChange();
		}

		/// <summary>Channel chID on the left Y axis, in the Y axis colour.</summary>
		public void AddChannel(int chID)
		{
			AddTrace(chID, yColor, false);
		}

		/// <summary>Channel chID on the right Y axis, in the Y2 axis colour.</summary>
		public void AddChannelY2(int chID)
		{
			AddTrace(chID, y2Color, true);
		}

		public void AddChannelY2(int chID, Color color)
		{
			AddTrace(chID, color, true);
		}

		void AddTrace(int chID, Color color, bool y2)
		{
			pane.CurveList.RemoveAll(c => Equals(c.Tag, chID));
			CurveItem curve = pane.AddCurve(null, new PointPairList(), color, SymbolType.None);
			curve.Tag = chID;
			curve.IsY2Axis = y2;
		}

		/// <summary>Empties the traces of the left Y axis; the channels stay.</summary>
		public void ClearChannels()
		{
			ClearTraces(false);
		}

		/// <summary>Empties the traces of the right Y axis; the channels stay.</summary>
		public void ClearChannelsY2()
		{
			ClearTraces(true);
		}

		void ClearTraces(bool y2)
		{
			foreach (CurveItem c in pane.CurveList)
				if (c.IsY2Axis == y2)
					c.Clear();
			zg.Invalidate();
		}

		/// <summary>Appends raw samples of channel chID, sample i at timeStamp + i × tick µs; other channels are ignored.</summary>
		public void AddRawDataSegment(int chID, long timeStamp, int[] data, long tick)
		{
			CurveItem curve = pane.CurveList.Find(c => Equals(c.Tag, chID));
			if (curve == null)
				return;
			double f = curve.IsY2Axis ? y2Factor : yFactor;
			for (int i = 0; i < data.Length; i++)
				curve.AddPoint((timeStamp + i * tick) * xFactor, data[i] * f);
			Redraw((timeStamp + (data.Length - 1) * tick) * xFactor);
		}

		public double Y2Min
		{
			set
			{
				SetMin(pane.Y2Axis.Scale, value * y2Factor);
			}
		}

		public double Y2Span
		{
			set
			{
				SetSpan(pane.Y2Axis.Scale, value * y2Factor);
			}
		}

		public void ZoomToFitY2()
		{
			FitScale(pane.Y2Axis.Scale);
		}

		/// <summary>The X axis keeps its span and follows the newest data.</summary>
		public void EnableXAxisTracking(bool enable)
		{
			buttonTrackX.Checked = enable;
		}

		/// <summary>Whether the user may zoom and pan the right Y axis (see SetYAxisLeftUserCanEdit).</summary>
		public void SetYAxisRightUserCanEdit(bool canEdit)
		{
			yRightUserCanEdit = canEdit;
			SetYAxisLeftUserCanEdit(yLeftUserCanEdit);
		}
	}
}
