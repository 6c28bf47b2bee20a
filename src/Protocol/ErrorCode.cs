namespace creatures
{
	/// <summary>
	/// The server's answer to a request; success has two names, which the callers use alike.
	/// </summary>
	public enum ErrorCode
	{
		kNone = 0,
		kSuccess = 0,
		kFieldMissing,
		kInvalidShopItemID,
		kCannotBought,
	}
}
