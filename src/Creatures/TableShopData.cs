using System;

//520_Shop
namespace Creatures
{
	/// <summary>
	/// One shop row. itemIndex is the skill number of a battle buff, or -1 when the row is no skill;
	/// storeTableId is the store item paid in a market, 0 when the row is bought with game money.
	/// </summary>
	public class TableShopData
	{
		protected int _no;
		protected ItemType _itemType;
		protected int _itemIndex;
		protected int _buyCostAmount;
		protected int _storeTableId;

		public TableShopData(string[] splitData)
		{
			_no = Convert.ToInt32(splitData[0]);
			_itemType = (ItemType)Convert.ToInt32(splitData[1]);
			_itemIndex = Convert.ToInt32(splitData[2]);
			_buyCostAmount = Convert.ToInt32(splitData[3]);
			_storeTableId = Convert.ToInt32(splitData[4]);
		}

		public int no { get { return _no; } }
		public ItemType itemType { get { return _itemType; } }
		public int itemIndex { get { return _itemIndex; } }
		public int buyCostAmount { get { return _buyCostAmount; } }
		public int storeTableId { get { return _storeTableId; } }
	}
}
