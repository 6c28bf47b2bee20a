using System;
using System.Globalization;

//530_VipBenefit
namespace Creatures
{
	/// <summary>
	/// One VIP benefit row: the auto-play speed rate and the continue count for a VIP level.
	/// </summary>
	public class TableVipBenefitData
	{
		protected int _no;
		protected float _vipAutoSpeedRate;
		protected int _vipContinueCount;

		public TableVipBenefitData(string[] splitData)
		{
			_no = Convert.ToInt32(splitData[0]);
			_vipAutoSpeedRate = Convert.ToSingle(splitData[1], CultureInfo.InvariantCulture);
			_vipContinueCount = Convert.ToInt32(splitData[2]);
		}

		public int no { get { return _no; } }
		public float vipAutoSpeedRate { get { return _vipAutoSpeedRate; } }
		public int vipContinueCount { get { return _vipContinueCount; } }
	}
}
