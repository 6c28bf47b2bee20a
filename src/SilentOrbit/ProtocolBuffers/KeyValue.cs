/*
 * Pairs a Key with the raw bytes of that field. ToString reads Key.Field, Key.WireType and
 * Value.Length, so it throws if Key or Value is null.
 */
namespace SilentOrbit.ProtocolBuffers
{
	public class KeyValue
	{
		public KeyValue(Key key, byte[] value)
		{
			this.Key = key;
			this.Value = value;
		}
		
		public Key Key
		{
			get;
			set;
		}
		
		public byte[] Value
		{
			get;
			set;
		}
		
		public override string ToString()
		{
			return string.Format("[KeyValue: {0}, {1}, {2} bytes]", Key.Field, Key.WireType, Value.Length);
		}
	}
}
