using System;
using System.Collections.Generic;

namespace RoboPropDll
{
	public enum enChannelUnit { None, mV, nA, uA }

	/// <summary>One amplifier channel.</summary>
	public class PropChannel
	{
		/// <summary>Sample rate in Hz.</summary>
		public int SampleRate { get; set; }
		public enChannelUnit ChUnit { get; set; }
		/// <summary>Time per sample in µs.</summary>
		public double Tick { get { return 1e6 / SampleRate; } }
	}

	/// <summary>
	/// The amplifier's channel table. A hardware frame holds NUM_AMP_CHANNELS values in CHID order;
	/// the last one (MAGIC2) carries the real-time table marker.
	/// </summary>
	public class PropAmplifier
	{
		public const int CHID_INVALID = -1;
		public const int CHID_MAGIC1 = 0;
		public const int CHID_UV = 1;
		public const int CHID_US = 2;
		public const int CHID_UC = 3;
		public const int CHID_IC = 4;
		public const int CHID_MAGIC2 = 5;
		public const int NUM_AMP_CHANNELS = 6;

		public static int DefaultPCoefficient = 1000;
		public static int DefaultICoefficient = 100;

		/// <summary>The allowed rates: the divisors of the hardware rate offered to the user.</summary>
		private static readonly int[] sampleRates = { 1, 2, 5, 10, 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000, 20000 };

		public PropAmplifier()
		{
			InitChannels();
		}

		/// <summary>Hardware rate in Hz; every channel rate divides it.</summary>
		public int HwSampleRate { get { return 20000; } }

		public PropChannel[] ChannelInfo { get; private set; }

		public int NumAmpChannels { get { return ChannelInfo.Length; } }

		/// <summary>Resets all channels to 1000 Hz with their units.</summary>
		public void InitChannels()
		{
			enChannelUnit[] units = { enChannelUnit.None, enChannelUnit.mV, enChannelUnit.mV, enChannelUnit.mV, enChannelUnit.nA, enChannelUnit.None };
			ChannelInfo = new PropChannel[NUM_AMP_CHANNELS];
			for (int i = 0; i < NUM_AMP_CHANNELS; i++)
				ChannelInfo[i] = new PropChannel { SampleRate = 1000, ChUnit = units[i] };
		}

		/// <summary>The allowed rate nearest to the requested one (the lower on a tie).</summary>
		public static int GetAllowedSampleRate(int requested)
		{
			int best = sampleRates[0];
			foreach (int rate in sampleRates)
				if (Math.Abs(rate - requested) < Math.Abs(best - requested))
					best = rate;
			return best;
		}

		public static List<int> GetListOfAvailableSampleRates()
		{
			return new List<int>(sampleRates);
		}

		/// <summary>True for the measured channels, false for the test ramps.</summary>
		public static bool IsRecordingChannel(int chID)
		{
			return chID >= CHID_UV && chID <= CHID_IC;
		}
	}
}
