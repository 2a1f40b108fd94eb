using ZedGraph;

namespace Robo2DataDisplay
{
	/// <summary>Plot panel whose recordings are laid out by a display mode and drawn in a trace style.</summary>
	public class PanelIOCMode : PanelIOC
	{
		/// <summary>
		/// Overwrite: only the newest recording is shown. Overlay: recordings lie over each other, each
		/// at its own time. Concatenate: each recording starts where the previous one ended.
		/// ShowManual (the manual-mode dialog's step sweeps): as Overlay.
		/// </summary>
		public enum enDisplayMode { Overwrite, Overlay, Concatenate, ShowManual }

		public enum enTraceStyle { markersAndTraces, tracesOnly }

		/// <summary>Layout of recordings that start from now on.</summary>
		public enDisplayMode DisplayMode { get; set; }

		protected SymbolType symbol = SymbolType.None;

		public PanelIOCMode(PropertyGUIMode prop) : base(prop)
		{
		}

		/// <summary>Markers on the sample points of all traces, or lines only.</summary>
		public void SetTraceStyle(enTraceStyle style)
		{
			symbol = style == enTraceStyle.markersAndTraces ? SymbolType.Circle : SymbolType.None;
			foreach (CurveItem c in pane.CurveList)
				((LineItem)c).Symbol.Type = symbol;
			zg.Invalidate();
		}
	}
}
