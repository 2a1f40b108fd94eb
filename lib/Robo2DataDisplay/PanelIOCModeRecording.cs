using System;
using System.Collections.Generic;
using ZedGraph;

namespace Robo2DataDisplay
{
	/// <summary>
	/// Recording (sweep) display: one trace per channel, well and recording, laid out by DisplayMode.
	/// Data of channels not added are not drawn.
	/// </summary>
	public class PanelIOCModeRecording : PanelIOCMode
	{
		/// <summary>Tag of a trace; Offset (axis units) shifts a concatenated recording.</summary>
		class Trace
		{
			public int ChID, WellIndex, RecordingID;
			public double Offset;
		}

		readonly HashSet<int> channels = new HashSet<int>();

		/// <summary>Raised when the user moves a line cursor (the program places none).</summary>
		public event LineCursorEventHandler EvtLineCursor;

		public PanelIOCModeRecording(PropertyGUIMode prop) : base(prop)
		{
		}

		/// <summary>Hides or shows the toolbar's X tracking button.</summary>
		public void ShowXTrackingButton(bool show)
		{
			buttonTrackX.Visible = show;
		}

		/// <summary>Data of channel chID are drawn (from now on; RemoveChannels keeps the channel).</summary>
		public void AddChannel(int chID)
		{
			channels.Add(chID);
		}

		/// <summary>
		/// Draws a block of raw samples of recording (wellIndex, recordingID): sample i at
		/// timeStampRecording + i × tick µs of that recording.
		/// </summary>
		public void AddRawDataSegment(int chID, int wellIndex, int recordingID, long timeStampRecording, int[] data, long tick)
		{
			if (!channels.Contains(chID))
				return;
			CurveItem curve = pane.CurveList.Find(c => c.Tag is Trace t && t.ChID == chID && t.WellIndex == wellIndex && t.RecordingID == recordingID);
			if (curve == null)
			{
				var trace = new Trace { ChID = chID, WellIndex = wellIndex, RecordingID = recordingID };
				if (DisplayMode == enDisplayMode.Overwrite)
					pane.CurveList.Clear();
				else if (DisplayMode == enDisplayMode.Concatenate)
					foreach (CurveItem c in pane.CurveList)
						if (c.NPts > 0)
							trace.Offset = Math.Max(trace.Offset, c.Points[c.NPts - 1].X + tick * xFactor);
				curve = pane.AddCurve(null, new PointPairList(), TraceColors[pane.CurveList.Count % TraceColors.Length], symbol);
				curve.Tag = trace;
			}
			double x0 = ((Trace)curve.Tag).Offset + timeStampRecording * xFactor;
			for (int i = 0; i < data.Length; i++)
				curve.AddPoint(x0 + i * tick * xFactor, data[i] * yFactor);
			Redraw(x0 + (data.Length - 1) * tick * xFactor);
		}
	}
}
