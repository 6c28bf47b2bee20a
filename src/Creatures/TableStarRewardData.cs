/*
 * Holds one row of the star reward table: the constructor turns the row's tab-split text columns
 * into numbers and enum values, and the read-only properties give them back.
 */
using System;

//509_StarReward
namespace Creatures
{
	/// <summary>
	/// One star reward row.
	/// The row needs at least 8 columns, in the order of the fields below.
	/// </summary>
	public class TableStarRewardData
	{
		protected int _no;
		protected int _tier;
		protected StarRewardFunction _questFunction;
		protected int _functionValue;
		protected ItemType _rewardType;
		protected int _rewardNo;
		protected int _rewardAmount;
		protected int _linkedRewardNo;

		/// <summary>
		/// A column that is not an integer makes Convert.ToInt32 throw FormatException, and the
		/// enum casts keep numbers even when no StarRewardFunction or ItemType member matches.
		/// </summary>
		public TableStarRewardData(string[] splitData)
		{
			_no = Convert.ToInt32(splitData[0]);
			_tier = Convert.ToInt32(splitData[1]);
			_questFunction = (StarRewardFunction)Convert.ToInt32(splitData[2]);
			_functionValue = Convert.ToInt32(splitData[3]);
			_rewardType = (ItemType)Convert.ToInt32(splitData[4]);
			_rewardNo = Convert.ToInt32(splitData[5]);
			_rewardAmount = Convert.ToInt32(splitData[6]);
			// Columns after the eighth are ignored.
			_linkedRewardNo = Convert.ToInt32(splitData[7]);
		}

		public int no { get { return _no; } }
		public int tier { get { return _tier; } }
		public StarRewardFunction questFunction { get { return _questFunction; } }
		public int functionValue { get { return _functionValue; } }
		public ItemType rewardType { get { return _rewardType; } }
		public int rewardNo { get { return _rewardNo; } }
		public int rewardAmount { get { return _rewardAmount; } }
		public int linkedRewardNo { get { return _linkedRewardNo; } }
	}
}
