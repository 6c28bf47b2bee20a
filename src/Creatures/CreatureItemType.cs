namespace Creatures
{
	/// <summary>
	/// The slot an item equips to.
	/// </summary>
	public enum CreatureItemType
	{
		None,
		Weapon,
		Protection,
		Accessory,
		Rune,
	}
}
