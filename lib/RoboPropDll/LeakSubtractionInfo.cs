namespace RoboPropDll
{
	/// <summary>Leak subtraction settings of a voltage-step protocol.</summary>
	public class LeakSubtractionInfo
	{
		public bool Enabled { get; set; }
		/// <summary>Holding voltage of the leak sweeps in mV.</summary>
		public int HoldingVoltage { get; set; }
		public int LeakSweeps { get; set; }
		public enLeakType Type { get; set; }

		public LeakSubtractionInfo Copy()
		{
			return (LeakSubtractionInfo)MemberwiseClone();
		}
	}
}
