namespace Robo2DataDisplay
{
	/// <summary>
	/// Initial axis setup of a plot panel. Min and span are raw values (X in µs); the axis shows
	/// raw × unit factor.
	/// </summary>
	public class PropertyGUIMode
	{
		public string PlotAxisXLabel { get; set; } = "";
		public double PlotAxisXMin { get; set; }
		public double PlotAxisXSpan { get; set; } = 1;
		public double PlotAxisXUnitFactor { get; set; } = 1;
		public string PlotAxisYLabel { get; set; } = "";
		public double PlotAxisYMin { get; set; }
		public double PlotAxisYSpan { get; set; } = 1;
		public double PlotAxisYUnitFactor { get; set; } = 1;
	}
}
