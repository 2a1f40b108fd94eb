using System.Drawing;

namespace Robo2DataDisplay
{
	/// <summary>
	/// Axis setup of the long-term panel: current on Y, voltages on a second Y axis, and optionally
	/// the time windows ("&lt;seconds&gt; s") offered for the X axis.
	/// </summary>
	public class PropertyGUI2Y : PropertyGUIMode
	{
		public Color PlotAxisYColor { get; set; } = Color.Black;
		public double PlotAxisY2Min { get; set; }
		public double PlotAxisY2Span { get; set; } = 1;
		public string PlotAxisY2Label { get; set; } = "";
		public double PlotAxisY2UnitFactor { get; set; } = 1;
		public Color PlotAxisY2Color { get; set; } = Color.Black;

		internal string[] TimeWindows { get; }
		internal string TimeWindow { get; }

		public PropertyGUI2Y()
		{
		}

		/// <summary>The time window choices; defaultChoice, one of them, is the X span at start.</summary>
		public PropertyGUI2Y(string[] timeWindowChoices, string defaultChoice)
		{
			TimeWindows = timeWindowChoices;
			TimeWindow = defaultChoice;
		}
	}
}
