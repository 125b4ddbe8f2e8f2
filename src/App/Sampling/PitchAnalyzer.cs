/*
 * Runs pitch detection over a buffer of float samples, frame by frame. Analyze walks the input in
 * fixed steps; each step is high-passed at the minimum frequency, then low-passed twice, at a
 * quarter of the maximum frequency and at the maximum, into two ring buffers. Once a full frame
 * has been collected, both band frames go to a PitchTracker, and each detected frequency is stored
 * as a PitchResult with its nearest note and cents. The setters must be called before Analyze,
 * which reads them when it starts.
 */
using System.Collections.Generic;

namespace App.Sampling {
	public class PitchAnalyzer {
		private readonly float minFrequency;

		private readonly float maxFrequency;

		private readonly List<PitchResult> results = new List<PitchResult>();

		private bool detailed;

		private int startOffset;

		private int sampleRate = 44100;

		private float threshold = 0.01f;

		public PitchAnalyzer(float minFrequency, float maxFrequency) {
			this.minFrequency = minFrequency;
			this.maxFrequency = maxFrequency;
		}

		public void SetDetailed(bool value) {
			detailed = value;
		}

		public void SetStartOffset(int value) {
			startOffset = value;
		}

		public void SetSampleRate(int value) {
			sampleRate = value;
		}

		public void SetThreshold(float value) {
			threshold = value;
		}

		/// <summary>
		/// Returns the live list, which the next Analyze clears and refills.
		/// </summary>
		public List<PitchResult> GetResults() {
			return results;
		}

		public void Analyze(float[] samples, int count) {
			results.Clear();
			// A count of zero or less means the whole array.
			int length = count > 0 ? count : samples.Length;
			// The window holds one period of the lowest frequency, rounded: 44100 / 50 Hz gives
			// 882 samples, so frameLength is 882 * 9 / 4 = 1984 and the detailed step is 496.
			int windowSize = (int)(sampleRate / minFrequency + 0.5f);
			int frameLength = windowSize * 9 / 4;
			// Detailed mode overlaps frames by stepping a quarter frame, giving up to four times
			// as many results.
			int step = detailed ? frameLength / 4 : frameLength;
			PitchTracker tracker = new PitchTracker(sampleRate, minFrequency, maxFrequency, threshold);
			IirFilterDesigner highPass = CreateFilter(IirFilterDesigner.FilterResponse.HighPass, minFrequency);
			IirFilterDesigner lowBand = CreateFilter(IirFilterDesigner.FilterResponse.LowPass, maxFrequency / 4);
			IirFilterDesigner highBand = CreateFilter(IirFilterDesigner.FilterResponse.LowPass, maxFrequency);
			RingBuffer<float> lowFrames = new RingBuffer<float>(frameLength);
			RingBuffer<float> highFrames = new RingBuffer<float>(frameLength);
			float[] block = new float[step];
			float[] filtered = new float[step];
			float[] lowFrame = new float[frameLength];
			float[] highFrame = new float[frameLength];
			// Only whole steps are processed; samples after the last full step are ignored.
			for (int position = startOffset; position + step <= length; position += step) {
				// The high-passed block feeds both low-pass filters, so each band is limited at
				// both ends. The filtered scratch array is shared by both bands, which works
				// because each band is written to its ring buffer before the next Process call
				// overwrites it.
				highPass.Process(samples, position, block, 0, step);
				lowBand.Process(block, 0, filtered, 0, step);
				lowFrames.Write(filtered, step);
				highBand.Process(block, 0, filtered, 0, step);
				highFrames.Write(filtered, step);
				// The position test skips frames that start before startOffset + frameLength: with
				// full steps the first result comes from the second block, and in detailed mode
				// from the fifth.
				if (lowFrames.Count == frameLength && position >= startOffset + frameLength) {
					lowFrames.TryRead(lowFrame, lowFrames.Offset, frameLength);
					highFrames.TryRead(highFrame, highFrames.Offset, frameLength);
					results.Add(new PitchResult(tracker.DetectPitch(lowFrame, highFrame, frameLength)));
				}
			}
		}

		/// <summary>
		/// Low-pass and high-pass responses use a single cutoff, so both edges are set to it; each
		/// filter is a fourth-order Butterworth at the current sample rate.
		/// </summary>
		private IirFilterDesigner CreateFilter(IirFilterDesigner.FilterResponse response, float edge) {
			IirFilterDesigner filter = new IirFilterDesigner();
			filter.SampleRate = sampleRate;
			filter.LowerEdge = edge;
			filter.UpperEdge = edge;
			filter.Response = response;
			filter.Approximation = IirFilterDesigner.FilterApproximation.Butterworth;
			filter.Order = 4;
			return filter;
		}

		public class PitchResult {
			private readonly float frequency;

			private readonly int note;

			private readonly int cents;

			public PitchResult(float frequency) {
				this.frequency = frequency;
				// The return value is ignored, so note and cents keep whatever the call wrote to
				// them.
				PitchTracker.TryFrequencyToNearestNote(frequency, out note, out cents);
			}

			public float GetFrequency() {
				return frequency;
			}

			public int GetNote() {
				return note;
			}

			public int GetCents() {
				return cents;
			}
		}
	}
}
