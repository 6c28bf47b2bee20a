/*
 * Pairs a protocol buffer field number with its wire type; both stay mutable after construction,
 * and ToString prints them as "[Key: field, wiretype]".
 */
namespace SilentOrbit.ProtocolBuffers
{
	public class Key
	{
		public Key(uint field, Wire wireType)
		{
			this.Field = field;
			this.WireType = wireType;
		}
		
		public uint Field
		{
			get;
			set;
		}
		
		public Wire WireType
		{
			get;
			set;
		}
		
		public override string ToString()
		{
			return string.Format("[Key: {0}, {1}]", Field, WireType);
		}
	}
}
