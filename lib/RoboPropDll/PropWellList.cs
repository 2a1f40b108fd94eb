using System.Collections.Generic;

namespace RoboPropDll
{
	/// <summary>One well of the plate.</summary>
	public class PropWell
	{
		public int Index { get; set; }
		/// <summary>A well that is never recorded (e.g. broken).</summary>
		public bool IsVoid { get; set; }
		public bool Recorded { get; set; }
		public bool SelectedForRecording { get; set; }
	}

	/// <summary>The wells of a plate in index order.</summary>
	public class PropWellList
	{
		public List<PropWell> WellList { get; set; } = new List<PropWell>();

		/// <summary>Indices of the wells selected for recording.</summary>
		public List<int> GetSelectedForRecording()
		{
			return WellList.FindAll(w => w.SelectedForRecording).ConvertAll(w => w.Index);
		}

		/// <summary>Indices of the usable wells that have not been recorded yet.</summary>
		public List<int> GetNotRecorded()
		{
			return WellList.FindAll(w => !w.Recorded && !w.IsVoid).ConvertAll(w => w.Index);
		}

		/// <summary>A 96-well list with A1..A3 selected, for the debug dummy plate.</summary>
		public static PropWellList GenerateTestWellList()
		{
			PropWellList list = new PropWellList();
			for (int i = 0; i < 96; i++)
				list.WellList.Add(new PropWell { Index = i, SelectedForRecording = i < 3 });
			return list;
		}
	}
}
