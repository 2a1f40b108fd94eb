namespace RoboTools
{
	/// <summary>
	/// Unit conversions.
	/// </summary>
	public static class Conv
	{
		/// <summary>Number of samples in a time span, e.g. 5000 µs at 10000 Hz gives 50.</summary>
		public static int TimeToSamples(long timeMicroseconds, int sampleRateHz)
		{
			return (int)(timeMicroseconds * sampleRateHz / 1000000L);
		}
	}
}
