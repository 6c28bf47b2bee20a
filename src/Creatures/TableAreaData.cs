using System;

//203_Area
namespace Creatures
{
	/// <summary>
	/// One dungeon area row: its kind and its board size in tiles.
	/// </summary>
	public class TableAreaData
	{
		protected int _no;
		protected AreaType _type;
		protected int _tileXCount;
		protected int _tileYCount;

		public TableAreaData(string[] splitData)
		{
			_no = Convert.ToInt32(splitData[0]);
			_type = (AreaType)Convert.ToInt32(splitData[1]);
			_tileXCount = Convert.ToInt32(splitData[2]);
			_tileYCount = Convert.ToInt32(splitData[3]);
		}

		public int no { get { return _no; } }
		public AreaType type { get { return _type; } }
		public int tileXCount { get { return _tileXCount; } }
		public int tileYCount { get { return _tileYCount; } }
	}
}
