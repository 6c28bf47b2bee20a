namespace SilentOrbit.ProtocolBuffers
{
	/// <summary>
	/// The wire types of a protocol-buffer field.
	/// </summary>
	public enum Wire
	{
		Varint = 0,
		Fixed64 = 1,
		LengthDelimited = 2,
		Fixed32 = 5,
	}
}
