using System;

//202_Region
namespace Creatures
{
	/// <summary>
	/// One region row: its kind and the run of dungeons it holds, from startDungeonNo.
	/// </summary>
	public class TableRegionData
	{
		protected int _no;
		protected string _regionName;
		protected RegionType _type;
		protected int _startDungeonNo;
		protected int _dungeonCount;

		public TableRegionData(string[] splitData)
		{
			_no = Convert.ToInt32(splitData[0]);
			_regionName = splitData[1];
			_type = (RegionType)Convert.ToInt32(splitData[2]);
			_startDungeonNo = Convert.ToInt32(splitData[3]);
			_dungeonCount = Convert.ToInt32(splitData[4]);
		}

		public int no { get { return _no; } }
		public string regionName { get { return _regionName; } }
		public RegionType type { get { return _type; } }
		public int startDungeonNo { get { return _startDungeonNo; } }
		public int dungeonCount { get { return _dungeonCount; } }
	}
}
