namespace Creatures
{
	/// <summary>
	/// The shop tab a store item is sold in.
	/// </summary>
	public enum ShopCategory
	{
		None,
		Charge,
		ChargeGL,
		ChargeGlobal,
		ChargeKorGoogle,
		ChargeMJ,
	}
}
