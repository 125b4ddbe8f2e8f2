/*
 * Plays a WaveStream through the ALSA "default" playback device on a background thread. Load stops
 * any current playback and swaps in the new stream, Play starts a thread running Run on it, and
 * Stop raises the stopping flag and waits for that thread to end. The state and stopping fields
 * are volatile because the calling thread and the playback thread both read and write them, and
 * Run sets the state back to Stopped in a finally block.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using NAudio.Wave;

namespace App.Sampling {
	public class PlaybackEngine {
		/// <summary>
		/// The ALSA library is loaded by this shared-object name, so playback needs it present on
		/// the system.
		/// </summary>
		private const string Alsa = "libasound.so.2";

		private const int FormatS16LE = 2;

		private const int AccessRwInterleaved = 3;

		private WaveStream stream;

		private Thread thread;

		private volatile bool stopping;

		private volatile PlaybackState state = PlaybackState.Stopped;

		[DllImport(Alsa)]
		private static extern int snd_pcm_open(out IntPtr pcm, string name, int stream, int mode);

		[DllImport(Alsa)]
		private static extern int snd_pcm_set_params(IntPtr pcm, int format, int access, uint channels, uint rate, int softResample, uint latency);

		[DllImport(Alsa)]
		private static extern IntPtr snd_pcm_writei(IntPtr pcm, IntPtr buffer, IntPtr frames);

		[DllImport(Alsa)]
		private static extern int snd_pcm_recover(IntPtr pcm, int error, int silent);

		[DllImport(Alsa)]
		private static extern int snd_pcm_drain(IntPtr pcm);

		[DllImport(Alsa)]
		private static extern int snd_pcm_drop(IntPtr pcm);

		[DllImport(Alsa)]
		private static extern int snd_pcm_close(IntPtr pcm);

		public PlaybackState GetState() {
			return state;
		}

		public void Load(WaveStream source) {
			Stop();
			stream = source;
		}

		public void Play() {
			// A second Play while playing is ignored, and nothing happens before Load has supplied
			// a stream.
			if (stream == null || state == PlaybackState.Playing) {
				return;
			}
			stopping = false;
			// Set before the thread starts, so GetState right after Play already reports Playing.
			state = PlaybackState.Playing;
			thread = new Thread(Run);
			thread.IsBackground = true;
			thread.Start(stream);
		}

		public void Stop() {
			// Harmless when nothing plays: the flag stays set until the next Play clears it. Once
			// Join returns, Run's finally has run, so the state is Stopped.
			stopping = true;
			if (thread != null) {
				thread.Join();
				thread = null;
			}
		}

		private void Run(object argument) {
			WaveStream source = (WaveStream)argument;
			WaveFormat format = source.WaveFormat;
			IntPtr pcm;
			try {
				// Stream 0 selects playback and mode 0 opens in blocking mode; if the device
				// cannot be opened, the thread exits and finally resets the state.
				if (snd_pcm_open(out pcm, "default", 0, 0) < 0) {
					return;
				}
				// Samples are sent as signed 16-bit little-endian interleaved frames with the
				// source's channel count and rate, software resampling allowed, and a latency of
				// 100000 microseconds, that is 0.1 s.
				if (snd_pcm_set_params(pcm, FormatS16LE, AccessRwInterleaved, (uint)format.Channels, (uint)format.SampleRate, 1, 100000) >= 0) {
					// Room for 1024 frames: with 16-bit stereo, BlockAlign is 4 and the buffer is
					// 4096 bytes. Pinning keeps its address fixed while ALSA reads from it.
					byte[] buffer = new byte[format.BlockAlign * 1024];
					GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
					int read;
					while (!stopping && (read = source.Read(buffer, 0, buffer.Length)) > 0) {
						// A trailing partial frame in a read is not sent.
						int frames = read / format.BlockAlign;
						int done = 0;
						while (done < frames && !stopping) {
							// snd_pcm_writei may accept fewer frames than offered, so the loop
							// continues from the first frame not yet written.
							long written = snd_pcm_writei(pcm, Marshal.UnsafeAddrOfPinnedArrayElement(buffer, done * format.BlockAlign), (IntPtr)(frames - done)).ToInt64();
							if (written >= 0) {
								done += (int)written;
							}
							else if (snd_pcm_recover(pcm, (int)written, 1) < 0) {
								stopping = true;
							}
						}
					}
					handle.Free();
					// On a stop, pending audio is discarded; on a normal end, the call waits until
					// the queued audio has played.
					if (stopping) {
						snd_pcm_drop(pcm);
					}
					else {
						snd_pcm_drain(pcm);
					}
				}
				snd_pcm_close(pcm);
			}
			finally {
				state = PlaybackState.Stopped;
			}
		}
	}
}
