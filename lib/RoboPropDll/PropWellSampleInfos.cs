using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace RoboPropDll
{
	/// <summary>Injection parameters of one sample into one well (volumes in nl, times in ms).</summary>
	public class PropInject
	{
		public long InjectVolume { get; set; }
		public int InjectVelocity { get; set; }
		public int InjectPrePause { get; set; }
		public int InjectPostPause { get; set; }
		public int MountImpalementPos { get; set; }
		public int MountImpalementVelocity { get; set; }
		public int MountInjectionPos { get; set; }
		public int MountInjectionVelocity { get; set; }
		public int WaitAfterImpalement { get; set; }
	}

	/// <summary>Key of a well/sample pair.</summary>
	public struct WellSampleInfosKey
	{
		public WellSampleInfosKey(int wellId, int sampleId)
		{
			WellID = wellId;
			SampleID = sampleId;
		}

		public int WellID;
		public int SampleID;
	}

	/// <summary>One sample assigned to one well.</summary>
	public class PropWellSampleInfo
	{
		public int WellID { get; set; }
		/// <summary>1-based sample (tube) ID.</summary>
		public int SampleID { get; set; }
		public bool Injected { get; set; }
		public PropInject PropInject { get; set; } = new PropInject();
	}

	/// <summary>Which samples go into which wells, and with what injection.</summary>
	public class PropWellSampleInfos
	{
		[XmlIgnore]
		public Dictionary<WellSampleInfosKey, PropWellSampleInfo> WellSampleInfos { get; private set; } = new Dictionary<WellSampleInfosKey, PropWellSampleInfo>();

		/// <summary>The entries, for the plate file.</summary>
		public PropWellSampleInfo[] Items
		{
			get { return WellSampleInfos.Values.ToArray(); }
			set { WellSampleInfos = value.ToDictionary(i => new WellSampleInfosKey(i.WellID, i.SampleID)); }
		}

		public int GetSamplesCount(int wellIndex)
		{
			return GetSampleIDs(wellIndex).Count;
		}

		public List<int> GetSampleIDs(int wellIndex)
		{
			return WellSampleInfos.Values.Where(i => i.WellID == wellIndex).Select(i => i.SampleID).OrderBy(id => id).ToList();
		}

		public bool IsInjected(int wellIndex, int sampleID)
		{
			PropWellSampleInfo info;
			return WellSampleInfos.TryGetValue(new WellSampleInfosKey(wellIndex, sampleID), out info) && info.Injected;
		}

		/// <summary>The samples in injection order (ascending ID).</summary>
		public List<int> GetInjectionSampleSequence()
		{
			return WellSampleInfos.Values.Select(i => i.SampleID).Distinct().OrderBy(id => id).ToList();
		}

		/// <summary>The wells that get the sample, in injection order (ascending index).</summary>
		public List<int> GetInjectionWellSequence(int sampleId)
		{
			return WellSampleInfos.Values.Where(i => i.SampleID == sampleId).Select(i => i.WellID).OrderBy(w => w).ToList();
		}

		/// <summary>The volume to aspirate for the sample: all its injections plus surplus, at most maxVolume.</summary>
		public long GetVolume(int sampleId, int maxVolume, long surplus)
		{
			long sum = WellSampleInfos.Values.Where(i => i.SampleID == sampleId).Sum(i => i.PropInject.InjectVolume);
			return Math.Min(sum + surplus, maxVolume);
		}

		public long GetVolumeOfFirstWell(int sampleId)
		{
			int well = GetInjectionWellSequence(sampleId)[0];
			return WellSampleInfos[new WellSampleInfosKey(well, sampleId)].PropInject.InjectVolume;
		}

		public void ClearInjected()
		{
			foreach (PropWellSampleInfo info in WellSampleInfos.Values)
				info.Injected = false;
		}
	}

	/// <summary>One sample tube.</summary>
	public class PropSample
	{
		public int SampleID { get; set; }
		/// <summary>Inject a test dose before the wells.</summary>
		public bool TestInjection { get; set; }
	}

	/// <summary>The sample tubes by 1-based ID.</summary>
	public class PropSampleList
	{
		[XmlIgnore]
		public Dictionary<int, PropSample> SampleList { get; private set; } = new Dictionary<int, PropSample>();

		/// <summary>The tubes, for the plate file.</summary>
		public PropSample[] Samples
		{
			get { return SampleList.Values.ToArray(); }
			set { SampleList = value.ToDictionary(s => s.SampleID); }
		}
	}

	/// <summary>Injector defaults for rinsing and aspiration (volumes in nl, velocities in steps/s, pauses in ms).</summary>
	public class PropRoboinjectDefaults
	{
		public class RinseDefaults
		{
			public int Repeat { get; set; } = 2;
			public long Volume { get; set; } = 300000;
		}

		public class AspirateDefaults
		{
			public long SurplusVolume { get; set; } = 1000;
			public int Velocity { get; set; } = 70000;
			public int PauseAfterAspiration { get; set; } = 1000;
		}

		public RinseDefaults Rinse { get; private set; } = new RinseDefaults();
		public AspirateDefaults Aspirate { get; private set; } = new AspirateDefaults();
	}
}
