using System;

//122_Direction
namespace Creatures
{
	/// <summary>
	/// One direction row: an AttackDir and its horizontal mirror.
	/// </summary>
	public class TableDirectionData
	{
		protected int _no;
		protected AttackDir _flipDirection;

		public TableDirectionData(string[] splitData)
		{
			_no = Convert.ToInt32(splitData[0]);
			_flipDirection = (AttackDir)Convert.ToInt32(splitData[1]);
		}

		public int no { get { return _no; } }
		public AttackDir flipDirection { get { return _flipDirection; } }
	}
}
