namespace Roboocyte2Tools.LiquidSetup
{
	/// <summary>A compound and its concentration, as filled into a valve's reservoir or a rack tube.</summary>
	public class ValveCompoundInfo
	{
		public string Compound { get; set; }
		public decimal Concentration { get; set; }
		public ConcentrationUnit Unit { get; set; }
	}

	/// <summary>The rack in a Gilson slot and the compounds of its tubes (Tubes[t], null for an empty tube).</summary>
	public class RackCompoundInfo
	{
		public string RackName { get; set; }
		public ValveCompoundInfo[] Tubes { get; private set; }
		public int NumberOfTubes { get { return Tubes.Length; } }

		public RackCompoundInfo(string rackName, int numberOfTubes)
		{
			RackName = rackName;
			Tubes = new ValveCompoundInfo[numberOfTubes];
		}
	}
}
