/*
 * Wraps another stream for reading only and adds to BytesRead as Read and ReadByte pass bytes
 * through. Position reports that running total, while Length comes from the inner stream. Seek,
 * SetLength, Write, Flush and the Position setter all throw NotImplementedException.
 */
using System;
using System.IO;

namespace SilentOrbit.ProtocolBuffers
{
	/// <summary>
	/// Helper class to count number of bytes read
	/// </summary>
	public class StreamRead : Stream
	{
		Stream stream;
		
		public StreamRead(Stream baseStream)
			: base()
		{
			this.stream = baseStream;
		}
		
		public int BytesRead
		{
			get;
			private set;
		}
	
		
		public override void Flush ()
		{
			throw new NotImplementedException ();
		}
		public override int Read (byte[] buffer, int offset, int count)
		{
			// Adds the count the inner stream actually returned, which can be less than count, and
			// is 0 at end of stream.
			int c = this.stream.Read (buffer, offset, count);
			this.BytesRead += c;
			return c;
		}
		public override int ReadByte ()
		{
			int b = this.stream.ReadByte ();
			// ReadByte returns -1 at end of stream, and that result is not counted.
			if (b >= 0)
				this.BytesRead++;
			return b;
		}
		public override long Seek (long offset, SeekOrigin origin)
		{
			throw new NotImplementedException ();
		}
		public override void SetLength (long value)
		{
			throw new NotImplementedException ();
		}
		public override void Write (byte[] buffer, int offset, int count)
		{
			throw new NotImplementedException ();
		}
		public override bool CanRead {
			get {
				return true;
			}
		}
		public override bool CanSeek {
			get {
				return false;
			}
		}
		public override bool CanWrite {
			get {
				return false;
			}
		}
		public override long Length {
			get {
				return this.stream.Length;
			}
		}
		public override long Position {
			get {
				// The total starts at zero when the wrapper is created, so it differs from the
				// inner stream's Position if that stream had already been advanced.
				return this.BytesRead;
			}
			set {
				throw new NotImplementedException ();
			}
		}

		public override void Close ()
		{
			base.Close ();
		}
		protected override void Dispose (bool disposing)
		{
			// Disposing this wrapper also disposes the wrapped stream, which the caller can't use
			// afterwards.
			this.stream.Dispose ();
			base.Dispose (disposing);
		}
	}
}
