/*
 * Converts any IWaveProvider to 16-bit PCM at a target sample rate with NAudio's WdlResampler. The
 * source goes through a float sample provider, is mixed from stereo to mono when the target asks
 * for one channel, and is resampled on demand as Read asks for output frames; Read then writes the
 * floats back as little-endian 16-bit samples. Disposing the reader disposes the source if it is
 * disposable.
 */
using System;
using NAudio.Dsp;
using NAudio.Wave;

namespace App.Sampling {
	public class ResamplingReader : IWaveProvider, IDisposable {
		private readonly IWaveProvider source;

		private readonly ISampleProvider samples;

		private readonly WaveFormat format;

		private readonly WdlResampler resampler;

		private float[] output = new float[0];

		private int quality;

		public ResamplingReader(IWaveProvider source, WaveFormat target) {
			this.source = source;
			samples = source.ToSampleProvider();
			// Each channel is weighted 0.5, so two identical full-scale channels stay at full
			// scale.
			if (source.WaveFormat.Channels == 2 && target.Channels == 1) {
				samples = samples.ToMono(0.5f, 0.5f);
			}
			// The channel count comes from the sample provider, not the target, so only the
			// stereo-to-mono case changes it; a mono source stays mono even for a stereo target.
			format = new WaveFormat(target.SampleRate, 16, samples.WaveFormat.Channels);
			resampler = new WdlResampler();
			Quality = 30;
			resampler.SetFilterParms(0.693f, 0.707f);
			// With feed mode off, ResamplePrepare is told how many output frames are wanted and
			// reports how many input frames it needs.
			resampler.SetFeedMode(false);
			resampler.SetRates(source.WaveFormat.SampleRate, target.SampleRate);
		}

		public ResamplingReader(IWaveProvider source, int sampleRate) : this(source, new WaveFormat(sampleRate, 16, source.WaveFormat.Channels)) {
		}

		public WaveFormat WaveFormat {
			get {
				return format;
			}
		}

		public int Quality {
			get {
				return quality;
			}
			set {
				// Clamped to 1 to 60 and mapped to the filter count as quality * 4 / 60, at least
				// 1: 30 gives 2, 60 gives 4, and anything below 15 gives 1.
				quality = Math.Max(1, Math.Min(60, value));
				resampler.SetMode(true, Math.Max(1, quality * 4 / 60), false, 64, 32);
			}
		}

		public int Read(byte[] buffer, int offset, int count) {
			int channels = format.Channels;
			// Requests are rounded down to whole frames: 4000 bytes of 16-bit stereo, with
			// BlockAlign 4, ask for 1000 frames. The float buffer only ever grows.
			int wanted = count / format.BlockAlign;
			if (output.Length < wanted * channels) {
				output = new float[wanted * channels];
			}
			int produced = 0;
			while (produced < wanted) {
				float[] input;
				int inputOffset;
				int needed = resampler.ResamplePrepare(wanted - produced, channels, out input, out inputOffset);
				// samples.Read counts individual samples, so dividing by channels turns the count
				// into frames for ResampleOut.
				int read = samples.Read(input, inputOffset, needed * channels) / channels;
				int made = resampler.ResampleOut(output, produced * channels, read, wanted - produced, channels);
				// When no frame comes out, the call returns what it has, which is zero once the
				// source is used up.
				if (made == 0) {
					break;
				}
				produced += made;
			}
			for (int i = 0; i < produced * channels; i++) {
				// Scaled by 32768 and clamped, so 1.0 becomes 32767 and -1.0 becomes -32768; the
				// low byte is written first.
				short value = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(output[i] * 32768.0)));
				buffer[offset + i * 2] = (byte)value;
				buffer[offset + i * 2 + 1] = (byte)(value >> 8);
			}
			return produced * format.BlockAlign;
		}

		public void Dispose() {
			IDisposable disposable = source as IDisposable;
			if (disposable != null) {
				disposable.Dispose();
			}
		}
	}
}
