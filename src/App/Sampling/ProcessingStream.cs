/*
 * Presents a WaveStream as a looping stream for one SampleSlot. It starts at the Loop.Start frame,
 * reads up to the Loop.Length frame position, and each time that point is reached jumps to the
 * Loop.End frame and reads on, so a Read fills the whole request as long as the jump yields data.
 * Disposing it disposes the source.
 */
using System;
using NAudio.Wave;

namespace App.Sampling {
	public class ProcessingStream : WaveStream {
		private readonly WaveStream source;

		private readonly SampleSlot slot;

		public ProcessingStream(WaveStream source, SampleSlot slot) {
			this.source = source;
			this.slot = slot;
			source.Position = (long)slot.Loop.Start * source.BlockAlign;
		}

		public override WaveFormat WaveFormat {
			get {
				return source.WaveFormat;
			}
		}

		public override long Length {
			get {
				return source.Length;
			}
		}

		public override long Position {
			get {
				return source.Position;
			}
			set {
				source.Position = value;
			}
		}

		public override int Read(byte[] buffer, int offset, int count) {
			// Loop values count frames and are scaled by BlockAlign to bytes: with BlockAlign 4
			// and a Loop.Length of 1000, reading stops at byte 4000.
			long end = (long)slot.Loop.Length * source.BlockAlign;
			int total = 0;
			bool restarted = false;
			while (total < count) {
				// wanted is zero or negative once the position is at or past end, which is treated
				// like running out of data.
				int wanted = (int)Math.Min(count - total, end - source.Position);
				int read = wanted > 0 ? source.Read(buffer, offset + total, wanted) : 0;
				if (read > 0) {
					total += read;
					restarted = false;
				}
				else if (restarted) {
					break;
				}
				else {
					source.Position = (long)slot.Loop.End * source.BlockAlign;
					restarted = true;
				}
			}
			return total;
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				source.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
