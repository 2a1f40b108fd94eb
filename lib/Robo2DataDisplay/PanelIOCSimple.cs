using ZedGraph;

namespace Robo2DataDisplay
{
	/// <summary>Plain XY plot (raw values × unit factors); each channel is a trace of added points.</summary>
	public class PanelIOCSimple : PanelIOC
	{
		public PanelIOCSimple(PropertyGUIMode prop) : base(prop)
		{
		}

		public void ToolStripVisible(bool visible)
		{
			toolStrip.Visible = visible;
		}

		/// <summary>Adds an empty trace and returns its handle for AddXY (valid until RemoveChannels).</summary>
		public int AddChannel()
		{
			pane.AddCurve(null, new PointPairList(), TraceColors[pane.CurveList.Count % TraceColors.Length], SymbolType.None);
			return pane.CurveList.Count - 1;
		}

		public void AddXY(int channel, double x, double y)
		{
			pane.CurveList[channel].AddPoint(x * xFactor, y * yFactor);
			Redraw(x * xFactor);
		}
	}
}
