using System.Collections.Generic;

namespace PropRobo2Analyzer
{
	/// <summary>Result of one ROI: values in raw units (0.1 pA), positions in µs, area in nA·ms.</summary>
	public class RoiResult
	{
		public int Minimum { get; set; }
		public int Maximum { get; set; }
		public int Average { get; set; }
		public long PosMinimum { get; set; }
		public long PosMaximum { get; set; }
		public double Area { get; set; }
	}

	/// <summary>
	/// The analysis of one recording: result 0 is the analysis ROI, result i the additional ROI i.
	/// A result that was not computed reads as zeros.
	/// </summary>
	public class AnalyzerResult
	{
		public const int STD_ANALYSIS_ROI = 0;

		public List<RoiResult> Results { get; private set; } = new List<RoiResult>();

		/// <summary>Average of the baseline ROI (raw units, uncorrected).</summary>
		public int BaselineAverage { get; set; }

		public int GetNumResults() { return Results.Count; }

		private RoiResult Get(int i) { return i < Results.Count ? Results[i] : new RoiResult(); }

		public int GetMinimum(int i) { return Get(i).Minimum; }
		public int GetMaximum(int i) { return Get(i).Maximum; }
		public int GetAverage(int i) { return Get(i).Average; }
		public long GetPosMinimum(int i) { return Get(i).PosMinimum; }
		public long GetPosMaximum(int i) { return Get(i).PosMaximum; }
		public double GetArea(int i) { return Get(i).Area; }
	}

	/// <summary>
	/// The analyzer results of a plate run, per well. Nothing in the program reads them back (the
	/// results go to the database as they come), so none are kept.
	/// </summary>
	public class PropRecordingResults
	{
		public void Clear() { }

		public void AddNewWell(int wellID) { }

		public void AddResult(int wellID, AnalyzerResult result) { }
	}
}
