/*
 * Wraps another Stream and forwards every property and method to it unchanged, so it can stand in
 * wherever a Stream is expected while the wrapped stream does all the work.
 */
using System.IO;

namespace App.Sampling {
	public class BankFileStream : Stream {
		private readonly Stream file;

		/// <summary>
		/// The stream is stored as given; a null argument only shows up as an exception on the
		/// first member used. Dispose is not overridden, so disposing this wrapper leaves the
		/// wrapped stream open.
		/// </summary>
		public BankFileStream(Stream file) {
			this.file = file;
		}

		public override bool CanRead {
			get {
				return file.CanRead;
			}
		}

		public override bool CanSeek {
			get {
				return file.CanSeek;
			}
		}

		public override bool CanWrite {
			get {
				return file.CanWrite;
			}
		}

		public override long Length {
			get {
				return file.Length;
			}
		}

		public override long Position {
			get {
				return file.Position;
			}
			set {
				file.Position = value;
			}
		}

		public override void Flush() {
			file.Flush();
		}

		public override int Read(byte[] buffer, int offset, int count) {
			return file.Read(buffer, offset, count);
		}

		public override long Seek(long offset, SeekOrigin origin) {
			return file.Seek(offset, origin);
		}

		public override void SetLength(long value) {
			file.SetLength(value);
		}

		public override void Write(byte[] buffer, int offset, int count) {
			file.Write(buffer, offset, count);
		}
	}
}
