/*
 * Exercises the ZedGraph plot panels of Robo2DataDisplay through their public methods and checks
 * the GraphPane's axis scales, curves, points and graph objects. Raw data arrive with X in µs and
 * Y in 1e-4 units, and the PropertyGUI unit factors scale them, so most expected numbers are raw
 * values times those factors. Tests that need mouse or toolbar behaviour first put the panel on a
 * shown form.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Robo2DataDisplay;
using Xunit;
using ZedGraph;

namespace Roboocyte2.Tests
{
	public class DataDisplayTests
	{
		const int IC = 4, UV = 1, UC = 3;

		static double[] Xs(CurveItem c)
		{
			return Enumerable.Range(0, c.NPts).Select(i => c.Points[i].X).ToArray();
		}

		/// <summary>
		/// Puts the panel on a 700 x 400 form and shows it; the caller disposes the form, as the
		/// using blocks do.
		/// </summary>
		static Form Show(Control panel)
		{
			var form = new Form { Size = new Size(700, 400) };
			form.Controls.Add(panel);
			form.Show();
			// DoEvents processes the pending messages so the form is laid out and painted before
			// the test acts on it.
			Application.DoEvents();
			return form;
		}

		[Fact]
		public void RecordingPanelDrawsSegmentsByDisplayMode()
		{
			// As MainForm: X µs shown in ms, Y in 1e-4 nA shown in nA.
			var p = new PanelIOCModeRecording(new PropertyGUIMode { PlotAxisXUnitFactor = 1e-3, PlotAxisXSpan = 5000000, PlotAxisYUnitFactor = 1e-4, PlotAxisYMin = -1e6, PlotAxisYSpan = 1.1e6 });
			GraphPane g = Ui.Pane(p);
			// A span of 5000000 µs times 1e-3 gives a 5000 ms axis, and -1e6 times 1e-4 gives -100
			// nA.
			Assert.Equal(5000, g.XAxis.Scale.Max);
			Assert.Equal(-100, g.YAxis.Scale.Min, 9);
			p.AddChannel(IC);
			p.AddRawDataSegment(IC, 0, 1, 1000, new[] { 10000, 20000 }, 500);
			p.AddRawDataSegment(IC, 0, 1, 2000, new[] { 30000 }, 500);
			p.AddRawDataSegment(UV, 0, 1, 0, new[] { 1 }, 500);
			// The points at 1000 and 1500 µs and then 2000 µs become 1, 1.5 and 2 ms, and 30000
			// times 1e-4 gives Y 3. The UV segment gives no curve, since only IC was added.
			Assert.Equal(new[] { 1, 1.5, 2 }, Xs(g.CurveList.Single()));
			Assert.Equal(3, g.CurveList[0].Points[2].Y, 9);

			// Overwrite (default) keeps only the newest recording, Overlay lays them over each other,
			// Concatenate starts after the end of the data shown.
			p.AddRawDataSegment(IC, 0, 2, 0, new[] { 5, 6 }, 500);
			Assert.Equal(new[] { 0, 0.5 }, Xs(g.CurveList.Single()));
			p.DisplayMode = PanelIOCMode.enDisplayMode.Overlay;
			p.AddRawDataSegment(IC, 0, 3, 0, new[] { 7 }, 500);
			p.DisplayMode = PanelIOCMode.enDisplayMode.Concatenate;
			p.AddRawDataSegment(IC, 0, 4, 0, new[] { 8 }, 500);
			// Recording 3 overlays at 0. Recording 4, concatenated, starts at 1.0, the last point
			// shown (0.5 ms) plus one 500 µs interval.
			Assert.Equal(new[] { 0.0, 0.0, 1.0 }, g.CurveList.Select(c => c.Points[0].X));

			p.SetTraceStyle(PanelIOCMode.enTraceStyle.markersAndTraces);
			Assert.All(g.CurveList, c => Assert.Equal(SymbolType.Circle, ((LineItem)c).Symbol.Type));
			p.SetTraceStyle(PanelIOCMode.enTraceStyle.tracesOnly);
			Assert.Equal(SymbolType.None, ((LineItem)g.CurveList[0]).Symbol.Type);

			// RemoveChannels empties the plot; the channel's later data are drawn again.
			p.RemoveChannels();
			Assert.Empty(g.CurveList);
			p.AddRawDataSegment(IC, 1, 5, 0, new[] { 1000000, 2000000 }, 1000);

			p.XMin = 2000;
			p.XSpan = 3000;
			p.YMin = -2e6;
			p.YSpan = 1e6;
			// XMin and XSpan are raw µs (2 to 5 ms), and YMin and YSpan are raw 1e-4 units (-200
			// to -100).
			Assert.Equal(new[] { 2.0, 5.0, -200, -100 }, new[] { g.XAxis.Scale.Min, g.XAxis.Scale.Max, g.YAxis.Scale.Min, g.YAxis.Scale.Max }.Select(v => System.Math.Round(v, 9)));
			p.ZoomToFitX();
			p.ZoomToFitY();
			// The data lie at 0 and 1 ms with Y 100 and 200. Fitting must enclose them, bring X
			// max below 5 ms and lift Y min above 0.
			Assert.True(g.XAxis.Scale.Min <= 0 && g.XAxis.Scale.Max >= 1 && g.XAxis.Scale.Max < 5);
			Assert.True(g.YAxis.Scale.Min <= 100 && g.YAxis.Scale.Max >= 200 && g.YAxis.Scale.Min > 0);

			// Tracking: Y max follows new data, a fixed Y min stays.
			p.EnableTrackYMax(true);
			p.AddRawDataSegment(IC, 1, 5, 2000, new[] { 5000000 }, 1000);
			Assert.True(g.YAxis.Scale.Max >= 500);
			Assert.True(g.YAxis.Scale.Min > 0);
			Assert.True(p.IsTrackYMaxEnabled());
			Assert.False(p.IsTrackYMinEnabled() || p.IsXAxisTrackingEnabled());
		}

		[Fact]
		public void DraggingRoiCursorEdgeRaisesItsNewRange()
		{
			var p = new PanelIOCModeRecording(new PropertyGUIMode { PlotAxisXUnitFactor = 1e-3, PlotAxisXSpan = 5000000 });
			p.RoiCursorsLeftBoundedToZero = true;
			PanelIOC.ROICursorEventArgs moved = null;
			p.EvtROICursor += (s, e) => moved = e;
			p.AddROICursor(7, Color.Red, 1000000, 2000000, true);
			ZedGraphControl zg = p.Controls.OfType<ZedGraphControl>().Single();
			GraphPane g = zg.GraphPane;
			using (Show(p))
			{
				// Left edge dragged below zero stops at 0.
				Ui.Drag(zg, 1000, -500);
				// The event is expected to carry cursor ID 7, the clamped left edge 0 and the
				// untouched right edge 2000000 µs.
				Assert.Equal(new long[] { 7, 0, 2000000 }, new[] { moved.ID, moved.Left, moved.Right });
				Assert.Equal(0, g.GraphObjList[0].Location.X);

				Ui.Drag(zg, 2000, 3000);
				Assert.InRange(moved.Right, 2990000, 3010000);

				// Script cursors (as MainForm) are not dragged.
				moved = null;
				p.RoiCursorsUserCanMove = false;
				Ui.Drag(zg, 0, 1000);
				Assert.Null(moved);
			}

			p.SetROICursor(7, 500, 600);
			// SetROICursor takes µs: 500 µs shows at 0.5 ms.
			Assert.Equal(0.5, g.GraphObjList[0].Location.X, 9);
			p.AddROICursor(8, Color.Blue, 0, 1, false);
			p.RemoveROICursor(7);
			// Removing ID 7 leaves only cursor 8's object; RemoveROICursor without an ID then
			// removes the rest.
			Assert.Single(g.GraphObjList);
			p.RemoveROICursor();
			Assert.Empty(g.GraphObjList);
		}

		[Fact]
		public void LongTermPanelPutsCurrentOnYAndVoltagesOnY2()
		{
			// As DlgManualMode: time windows with a 10 s default, X shown in s, mV/nA from 1e-4 units.
			var prop = new PropertyGUI2Y(new[] { "1 s", "10 s", "60 s" }, "10 s") { PlotAxisXUnitFactor = 1e-6, PlotAxisXSpan = 5000000, PlotAxisYUnitFactor = 1e-4, PlotAxisY2UnitFactor = 1e-4, PlotAxisY2Min = -800000, PlotAxisY2Span = 1.2e6, PlotAxisY2Color = Color.Blue };
			var p = new PanelIOC2YLongTerm(prop);
			GraphPane g = Ui.Pane(p);
			// The default window "10 s" gives a 10 s X range. Y2 starts at -800000 and spans 1.2e6
			// raw units, so it shows -80 to 40.
			Assert.Equal(10, g.XAxis.Scale.Max - g.XAxis.Scale.Min, 9);
			Assert.Equal(-80, g.Y2Axis.Scale.Min, 9);
			Assert.Equal(40, g.Y2Axis.Scale.Max, 9);

			p.AddChannel(IC);
			p.AddChannelY2(UV);
			p.AddChannelY2(UC, Color.Chartreuse);
			p.AddChannel(IC);
			// Adding IC a second time adds no curve, so three remain, and the two Y2 curves take
			// indices 0 and 1 ahead of IC. UV gets PlotAxisY2Color because it is given no colour.
			Assert.Equal(3, g.CurveList.Count);
			CurveItem ic = g.CurveList.Single(c => !c.IsY2Axis), uv = g.CurveList[0], uc = g.CurveList[1];
			Assert.Equal(new[] { Color.Blue, Color.Chartreuse }, new[] { uv.Color, uc.Color });

			p.AddRawDataSegment(UV, 0, new[] { -600000, -600000 }, 1000);
			p.AddRawDataSegment(2, 0, new[] { 1 }, 1000);
			Assert.Equal(-60, uv.Points[1].Y, 9);
			p.EnableXAxisTracking(true);
			// With tracking on, data at 30 s in 1 s steps (X factor 1e-6) move the 10 s window to
			// 21..31.
			p.AddRawDataSegment(IC, 30000000, new[] { 10000, 20000 }, 1000000);
			Assert.Equal(new double[] { 30, 31 }, Xs(ic));
			Assert.Equal(new[] { 21.0, 31.0 }, new[] { g.XAxis.Scale.Min, g.XAxis.Scale.Max }.Select(v => System.Math.Round(v, 9)));
			Assert.True(p.IsXAxisTrackingEnabled());

			p.ClearChannels();
			// ClearChannels empties only the curves on Y; UV keeps its two points until
			// ClearChannelsY2.
			Assert.Equal(new[] { 0, 2 }, new[] { ic.NPts, uv.NPts });
			p.ClearChannelsY2();
			Assert.Equal(0, uv.NPts);
			p.Y2Min = -1000000;
			p.Y2Span = 2000000;
			Assert.Equal(100, g.Y2Axis.Scale.Max, 9);
		}

		[Fact]
		public void SimplePanelDrawsStepOutline()
		{
			var p = new PanelIOCSimple(new PropertyGUIMode { PlotAxisXUnitFactor = 1, PlotAxisXSpan = 5000000 });
			GraphPane g = Ui.Pane(p);
			int ch = p.AddChannel();
			foreach (var xy in new[] { (0, 0), (0, -80), (100, -80), (100, -70), (300, -70) })
				p.AddXY(ch, xy.Item1, xy.Item2);
			// AddChannel returns the new curve's index, 0 then 1; after RemoveChannels it starts
			// again at 0.
			Assert.Equal(1, p.AddChannel());
			Assert.Equal(new double[] { 0, 0, 100, 100, 300 }, Xs(g.CurveList[ch]));
			Assert.Equal(-70, g.CurveList[ch].Points[4].Y);
			p.ZoomToFitX();
			p.ZoomToFitY();
			Assert.True(g.XAxis.Scale.Max >= 300 && g.XAxis.Scale.Max < 1000 && g.YAxis.Scale.Min <= -80);

			p.RemoveChannels();
			Assert.Equal(0, p.AddChannel());
			using (Show(p))
			{
				ToolStrip bar = p.Controls.OfType<ToolStrip>().Single();
				Assert.True(bar.Visible);
				p.ToolStripVisible(false);
				Assert.False(bar.Visible);
			}
		}
	}
}
