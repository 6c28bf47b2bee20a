namespace creatures
{
	/// <summary>
	/// An item as the game server sends it.
	/// </summary>
	public class Item
	{
		public int item_id;
		public int item_data_id;
		public int level;
		public int exp;
		public int option_data_id;
		public int plus_level;
		public int plus_bonus_rate;
		public bool item_lock;
	}
}
