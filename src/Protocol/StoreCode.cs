namespace creatures
{
	/// <summary>
	/// The store a purchase is paid in; SK is ONE store.
	/// </summary>
	public enum StoreCode
	{
		GOOGLE,
		IOS,
		SK,
	}
}
