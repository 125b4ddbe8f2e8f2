/*
 * Estimates the fundamental frequency of an audio frame, and converts between frequencies, note
 * numbers and note names. The constructor builds a grid of candidate frequencies spaced 1/96
 * octave apart, descending from just above maxFrequency, and stores each candidate's period in
 * samples. DetectPitch rejects quiet input, then FindPitch walks that grid one semitone at a time.
 * It scores each candidate by how closely the signal repeats after one period, climbs to the best
 * nearby bin and checks that this bin stands out from its neighbours, and RefinePitch then narrows
 * the result with a finer, interpolated search. The last accepted bin is kept between calls and
 * loosens the acceptance test for a nearby pitch, so each result depends on the call before.
 */
using System;
using Localization;

namespace App.Sampling
{
    public class PitchTracker
    {
        /// <summary>
        /// Multiplying a base-10 logarithm by this gives the base-2 logarithm, which the note
        /// conversions below use to count octaves.
        /// </summary>
        public static readonly double InverseLog10Of2 = 1.0d / Math.Log10(2.0d); // 3.321928094887362

        /// <summary>
        /// At 96 steps per octave, one semitone is 96 / 12 = 8 steps, which is why FindPitch
        /// advances its coarse scan by 8 bins.
        /// </summary>
        const int StepsPerOctave = 96;	// log2 steps per octave
        const int SearchWindow = 31;	// log2 steps in search window

        /// <summary>
        /// RefinePitch scales a bin's period by powers of this ratio, from 1.005^15 ≈ 1.078 down to
        /// 1.005^-15 ≈ 0.928. One grid step is 2^(1/96) ≈ 1.0072, so its 31 steps reach roughly ten
        /// grid bins on either side.
        /// </summary>
        const float StepRatio = 1.005f;  	// ratio between neighbouring search window steps

        const int FirstNote = 21; // A0 is the first note on a piano

        const int LastNote = 108; // C8 is the last note on a piano

        const double PI = Math.PI;
        const double NUM2PI = 2.0 * Math.PI;

        // Locals
        float minFrequency; // first frequency to search for, Hz
        float maxFrequency; // last frequency to search for, Hz

        int lowNote;              // lowest note number plus a 2 note margin
        int highNote;             // highest note number minus a 2 note margin

        int quarterWindow;        // search window length / 4
        int halfWindow;           // search window length / 2
        int threeQuarterWindow;   // search window length * 3/4
        int windowSize;           // search window length, samples
        double sampleRate;
        float threshold;
        int binCount;
        float[] periods; // sampleRate / frequency of each search step
        float[] frequencies; // frequency of each search step, Hz

        int lastBin;
        float[] windowWeights;	// relative powers for the search window
        float[] matchScores;	// saved match results
        float[] distortions; // saved distortions

        /// <summary>
        /// All tables are filled here and never resized, so the sample rate and frequency range
        /// stay fixed for the tracker's lifetime. Frames must be long enough for the scoring
        /// methods, which read samples a full candidate period beyond each compared sample.
        /// </summary>
        public PitchTracker(double sampleRate, float minFrequency, float maxFrequency, float threshold)
        {
            this.sampleRate = sampleRate;
            this.minFrequency = minFrequency;
            this.maxFrequency = maxFrequency;
            this.threshold = threshold;

            // round to nearest note number, then back off a bit
            lowNote = (int)(FrequencyToNote(this.minFrequency) + 0.5F) + 2;
            // Worked example: minFrequency 50 Hz gives note 31.35, which rounds to 31 and is
            // raised to lowNote 33. maxFrequency 2000 Hz gives note 95.21, which rounds to 95 and
            // is lowered to highNote 93.
            highNote = (int)(FrequencyToNote(this.maxFrequency) + 0.5F) - 2;

            // This is one period of the lowest searched frequency in samples, rounded. At 44100 Hz
            // and 50 Hz it is 882, and the quarter, half and three-quarter values below are 220,
            // 441 and 661.
            windowSize = (int)(this.sampleRate / this.minFrequency + 0.5d);
            threeQuarterWindow = windowSize * 3 / 4;
            halfWindow = windowSize / 2;
            quarterWindow = windowSize / 4;

            // This counts the 1/96-octave steps between the two limits and adds 3 spare bins. From
            // 50 to 2000 Hz is log2(40) ≈ 5.32 octaves; 5.32 × 96 + 0.5 truncates to 511, so
            // binCount is 514.
            binCount = (int)((Math.Log((double)this.maxFrequency / (double)this.minFrequency) / Math.Log(2.0d)) * StepsPerOctave + 0.5d) + 3;

            periods = new float[binCount + 10000];
            frequencies = new float[binCount + 10000];
            distortions = new float[binCount];

            // m is 2^(-1/96), so the loop starts one step above maxFrequency and descends. Bin i
            // holds maxFrequency × 2^((1 − i)/96): bin 1 equals maxFrequency and bin 97 is one
            // octave lower. Periods therefore grow with the bin index.
            double m = 1.0 / Math.Pow(2.0, 1.0 / StepsPerOctave);

            double frequencyStep = (double)this.maxFrequency / m;
            for (int i = 0; i < binCount; i++)
            {
                frequencies[i] = (float)frequencyStep;
                periods[i] = (float)(this.sampleRate / frequencyStep);
                frequencyStep *= m;
            }

            windowWeights = new float[SearchWindow];

            // calculate search window
            for (int i = 0; i < SearchWindow; ++i)
            {
                // Centre index 15 has weight 1. Index 0 gives 1.005^15 ≈ 1.078 (a longer period)
                // and index 30 gives ≈ 0.928 (a shorter one) once RefinePitch multiplies them into
                // periods[n].
                windowWeights[i] = (float)Math.Pow(StepRatio, 15 - i);
            }

            matchScores = new float[SearchWindow];
        }

        public float MaxFrequency
        {
            get
            {
                return maxFrequency;
            }
        }

        public float MinFrequency
        {
            get
            {
                return minFrequency;
            }
        }

        public int HighNote
        {
            get
            {
                return highNote;
            }
        }

        public int LowNote
        {
            get
            {
                return lowNote;
            }
        }

        // determine frequency in Hz for audio buffer
        public float DetectPitch(float[] frame, float[] previousFrame, int n)
        {
            // check for zero or near-zero input levels
            if (!HasEnergyAbove(previousFrame, n, threshold) &&
                !HasEnergyAbove(frame, n, threshold))
            {
                // 0 means no pitch. It is returned here only when neither frame has a sample,
                // among its first n, whose magnitude reaches threshold. A null or empty frame
                // counts as silent.
                return 0;
            }

            return FindPitch(frame, previousFrame);
        }

        //returns pitch of audio frame in Hz
        private float FindPitch(float[] frame, float[] previousFrame)
        {
            // Cached scores belong to the frames of this call, so they are wiped before any bin is
            // measured.
            ArrayExtensions.Clear(distortions);
            float highDistortion = 200f;
            float noMansPitch = 600f;
            bool mixed = false;
            for (int i = 0; i < binCount; i += 8)		// iterate over all note numbers
            {
                // Compares at most two periods, capped at the window: a 100-sample period compares
                // 200 samples unless windowSize is smaller.
                int distLimit = Math.Min(windowSize, (int)periods[i] * 2);
                float[] framePtr = null;
                if (i < 258)
                {
                    framePtr = previousFrame;
                }
                else
                {
                    // Bins below 258 are measured on previousFrame and the rest on frame. The
                    // first time the scan switches frames, cached scores for bins 247 to 269
                    // inclusive are discarded. The climb around this bin then measures them again
                    // on frame instead of reusing values taken from previousFrame.
                    if (!mixed)
                    {
                        distortions.ClearRange(247, 269);
                        mixed = true;
                    }
                    framePtr = frame;
                }

                // Used as the stride of the presence test, so about ten samples are compared
                // whatever the period.
                int samples = Math.Max(1, distLimit / 10);
                // Stride for the cached measurements, growing from 1 to at most 5 as periods
                // lengthen. With binCount 514, bin 0 gives 0 (raised to 1), bin 256 gives 2 and
                // bin 512 gives 4.
                int distStep = Math.Max(1, Math.Min(5, i * 5 / binCount)); // calculate the step distance

                // test for pitch presence using a subset of samples
                if (MeasureDistortion(framePtr, i, distLimit, samples, false) <= highDistortion) // not present
                    continue;

                // search for the pitch using larger step if it is present
                int bestI = -1;
                float best = 0;
                float lower = 0;
                // The hill climb stays inside bins i − 11 to i + 10, starting at i with a step of
                // 4 bins, and every score it measures is cached. lower holds the previous score
                // and starts at 0, which no score falls below, so the first step never reverses.
                int step = 4;
                int j = i;
                int begin = Math.Max(i - 11, 0);
                int end = Math.Min(i + 11, binCount - 1);

                while ((j >= begin) && (j < end))
                {
                    float res = MeasureDistortion(framePtr, j, distLimit, distStep, true);
                    if (best < res)
                    {
                        best = res;
                        bestI = j;
                    }

                    if (lower > res)
                    {
                        // When the score falls, the step reverses and halves. Because >> on a
                        // negative int rounds down, the sequence is 4, −2, 1, −1, 0, so the climb
                        // reverses twice at single-bin steps before it stops.
                        step = -step >> 1;
                        if (step == 0)
                        {
                            // The peak must score above 600 and lie at least 6 bins from either
                            // end, so that the probes 5 bins on either side stay inside the
                            // tables.
                            if (best > noMansPitch && bestI >= 6 && bestI <= binCount - 7)
                            {
                                float prob = MeasureDistortion(framePtr, bestI - 5, distLimit, distStep, true);
                                float post = MeasureDistortion(framePtr, bestI + 5, distLimit, distStep, true);

                                // weight is the peak divided by the mean of the two probes: a peak
                                // of 1200 against 500 and 700 gives 2.0.
                                float weight = best / (prob + post) * 2f;

                                // A peak within 10 bins of the last accepted bin needs only 1.2
                                // times its neighbours' mean. Otherwise, or after a call that
                                // found nothing (lastBin 0), it needs 1.5.
                                var ratio = lastBin > 0 && Math.Abs(lastBin - bestI) < 10 ? 1.2f : 1.5f;

                                if (weight <= ratio) // is it a valid pitch?
                                {
                                    break;
                                }
                                // A rejected peak, or a refined result of 1 Hz or less, ends only
                                // this climb; the scan continues with the next semitone.
                                var pitch = RefinePitch(framePtr, bestI);
                                if (pitch <= 1f) // get the "exact" pitch
                                {
                                    break;
                                }
                                lastBin = bestI;
                                return pitch;
                            }

                            break;
                        }
                    }

                    lower = res;
                    j += step;
                }
            }

            // No candidate passed, so the next call applies the stricter 1.5 ratio everywhere.
            lastBin = 0;
            return 0f;
        }

        /// <summary>
        /// Tries 31 scaled versions of bin n's period, from 1.078 times down to 0.928 times, to
        /// find the one whose cubic-interpolated one-period lag best matches the frame over
        /// windowSize samples. It climbs from centre index 15 with steps 4, −2, 1, −1, as FindPitch
        /// does, then fits a parabola to the log scores around the best index. Returns 0 if the
        /// climb leaves the window before the step reaches zero.
        /// </summary>
        private float RefinePitch(float[] frame, int n)
        {
            int bestI = -1;
            float best = 0.0f;
            int winStep = 4;
            int i = 15;

            ArrayExtensions.Clear(matchScores);

            while (i >= 0 && i < SearchWindow)
            {
                // Zero marks an unmeasured step. MatchScore returns a positive value for a
                // non-empty window, so a measured step is never mistaken for an empty one.
                if (matchScores[i] == 0.0)
                {
                    // match score for this step of the search window
                    matchScores[i] = MatchScore(frame, windowWeights[i] * periods[n], windowSize, 1);
                }

                if (bestI < 0 || (matchScores[bestI] < matchScores[i]))
                {
                    bestI = i;
                }

                // best holds the score of the previous step, not the highest so far; bestI tracks
                // the highest.
                if (best > matchScores[i])
                {
                    winStep = -winStep >> 1;
                    if (winStep == 0)
                    {
                        // parabolic fit
                        float edge = Math.Min(matchScores[bestI - 1], matchScores[bestI + 1]);
                        // edge is the smaller neighbour reduced by 1/32, so every logarithm below
                        // takes a positive argument.
                        edge -= edge * 0.03125f;

                        float alpha = (float)Math.Log10(matchScores[bestI - 1] - edge);
                        float beta = (float)Math.Log10(matchScores[bestI] - edge);
                        float gamma = (float)Math.Log10(matchScores[bestI + 1] - edge);

                        // This is the vertex of the parabola through (bestI − 1, alpha), (bestI,
                        // beta) and (bestI + 1, gamma). Equal neighbours put it exactly at bestI;
                        // gamma above alpha shifts it toward bestI + 1.
                        float position = bestI + (gamma - alpha) / (2f * (2f * beta - alpha - gamma));

                        // The window index maps back to frequency by 1.005^(position − 15).
                        // Position 17 gives about 1.01 times frequencies[n], matching the shorter
                        // period that index 17 tested.
                        return (float)Math.Pow(StepRatio, position - 15f) * frequencies[n];
                    }
                }

                best = matchScores[i];
                i += winStep;
            }
            return 0f;
        }

        /// <summary>
        /// Fills the first length entries of buffer with a sine and returns the phase after the
        /// last sample, so passing it back as phase continues the wave without a jump. At 48000 Hz
        /// and 1000 Hz the increment is about 0.131 radians, which is 48 samples per cycle.
        /// </summary>
        public static double GenerateSine(float[] buffer, int length, float sampleRate, float frequency, float amplitude, double phase)
        {
            double increment = frequency / sampleRate * PI * 2;
            double angle = phase;

            for (int i = 0; i < length; i++)
            {
                buffer[i] = (float)Math.Sin(angle) * amplitude;

                // Subtracts 2π as often as needed to keep the angle within −π to π, so it does not
                // grow without limit over long runs.
                for (angle += increment; angle > PI; angle -= NUM2PI)
                {
                }
            }

            return angle;
        }

        /// <summary>
        /// Checks only the first min(length, samples.Length) samples and stops at the first whose
        /// magnitude reaches level. A zero or negative length finds nothing.
        /// </summary>
        public bool HasEnergyAbove(float[] samples, int length, float level)
        {
            if (samples == null || samples.Length == 0)
            {
                return false;
            }

            for (int count = Math.Min(samples.Length, length), i = 0; i < count; ++i)
            {
                if (Math.Abs(samples[i]) >= level)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Copies forward, element by element, after checks. A negative length throws
        /// ArgumentOutOfRangeException. A null or too-short source or destination throws Exception,
        /// with messages from StringTable. RingBuffer uses this for both halves of a wrapped copy.
        /// </summary>
        public static void CopyElements<T>(T[] source, int sourceIndex, T[] destination, int destinationIndex, int length)
        {
            if (length < 0)
            {
                throw new ArgumentOutOfRangeException(StringTable.GetString0());
            }

            if (source == null || source.Length < (sourceIndex + length))
            {
                throw new Exception(StringTable.GetString1());
            }

            if (destination == null || destination.Length < (destinationIndex + length))
            {
                throw new Exception(StringTable.GetString2());
            }

            int from = sourceIndex;
            int to = destinationIndex;
            for (int i = 0; i < length; i++)
            {
                destination[to++] = source[from++];
            }

            return;
        }

        // Hermite spline interpolation xx = [x1 x2 x3 x4], fractional_index in [0, 1)
        private float HermiteInterpolate(float x0, float x1, float x2, float x3, float t)
        {
            float c0 = 0.5f * (x2 - x0);
            float c1 = 1.5f * (x1 - x2) + 0.5f * (x3 - x0);
            float c2 = x0 - x1 + c0 - c1;
            // Four-point cubic that passes through x1 at t = 0 and x2 at t = 1, with slopes taken
            // from the outer points x0 and x3.
            return ((c1 * t + c2) * t + c0) * t + x1;
        }

        // linear interpolation function
        private float Lerp(float from, float to, float t)
        {
            return from * (1f - t) + to * t;
        }

        /// <summary>
        /// Scores how closely the frame repeats after periods[bin] samples, using a linearly
        /// interpolated delayed sample. Because |a − b| never exceeds |a| + |b|, unrelated samples
        /// score near 100 or above, and the score grows large as the delayed signal matches. Reads
        /// up to index period + length. Only calls with useCache read or store distortions, and a
        /// stored 0 counts as absent.
        /// </summary>
        private float MeasureDistortion(float[] frame, int bin, int length, int step, bool useCache)
        {
            if (useCache && distortions[bin] > 0.0)
            {
                return distortions[bin];
            }

            int period = (int)periods[bin];
            float fraction = periods[bin] - period;
            float sum = 0f;
            // Starting at 0.01 keeps a silent or exactly repeating frame from dividing by zero,
            // capping the score at sum / 0.01 × 100.
            float difference = 0.01f;
            int steps = 0;

            for (int i = 0; i < length; i += step)
            {
                float sample = frame[i];
                float delayed = Lerp(frame[period + i], frame[period + i + 1], fraction);
                difference += Math.Abs(sample - delayed);
                sum += Math.Abs(sample) + Math.Abs(delayed);
                ++steps;
            }

            float result = sum / difference * 100f;
            if (useCache)
            {
                distortions[bin] = result;
            }
            return result;
        }

        /// <summary>
        /// Returns steps / error, the inverse of the mean absolute difference between each sample
        /// and the Hermite-interpolated sample a fractional period later, so a better match scores
        /// higher. error starts at 0.001, so a perfect match gives steps × 1000. Reads one sample
        /// before and two after each delayed position.
        /// </summary>
        private float MatchScore(float[] frame, float period, int length, int step)
        {
            int whole = (int)period;
            float fraction = period - whole;

            float error = 0.001f;
            int steps = 0;

            for (int i = 0; i < length; i += step)
            {
                int index = whole + i;
                error += Math.Abs(frame[i] - HermiteInterpolate(frame[index - 1], frame[index], frame[index + 1], frame[index + 2], fraction));
                steps++;
            }

            return steps / error;
        }

        /// <summary>
        /// Rounds to the nearest note number and reports cents as note minus exact value, truncated
        /// toward zero. 445 Hz gives exact 69.196, note 69 and cents −19, so a sharp input yields
        /// negative cents. Below 20 Hz it returns false with both outputs 0.
        /// </summary>
        public static bool TryFrequencyToNearestNote(float frequency, out int note, out int cents)
        {
            if (frequency < 20f)
            {
                note = 0;
                cents = 0;
                return false;
            }

            var exact = (float)(12d * Math.Log10(frequency / 55d) * InverseLog10Of2) + 33;

            note = (int)(exact + 0.5f);
            cents = (int)((note - exact) * 100);

            return true;
        }

        /// <summary>
        /// Computes 12 × log2(frequency / 55) + 33: 55 Hz gives 33, 110 Hz gives 45 and 440 Hz
        /// gives 69. A fractional result holds the extra semitones; anything below 20 Hz returns 0.
        /// </summary>
        public static float FrequencyToNote(float frequency)
        {
            if (frequency < 20f)
            {
                return 0f;
            }

            return (float)(12d * Math.Log10(frequency / 55d) * InverseLog10Of2) + 33;
        }

        /// <summary>
        /// Inverse of FrequencyToNote: note 69 gives 440 Hz. Returns 0 for notes below 21 and for
        /// results above this tracker's maxFrequency, so unlike the other conversions it depends on
        /// the instance.
        /// </summary>
        public float NoteToFrequency(float note)
        {
            if (note < FirstNote)
            {
                return 0f;
            }

            float res = (float)Math.Pow(10.0, ((note - 33f) / InverseLog10Of2) / 12d) * 55f;

            if (res > maxFrequency)
            {
                return 0f;
            }

            return res;
        }

        /// <summary>
        /// Returns null outside 21..108. The name is chosen by position within a 12-note cycle
        /// counted from note 21, and five positions pick between two StringTable entries by the
        /// sharp flag. withOctave appends a separator string and the octave number.
        /// </summary>
        public static string GetNoteName(int note, bool sharp, bool withOctave)
        {
            if (note < FirstNote || note > LastNote)
            {
                return null;
            }

            note -= FirstNote;

            // The octave number rises at index 3 of each 12-note cycle, not at index 0: note 21 is
            // octave 0, note 24 is octave 1 and note 60 is octave 4.
            var octave = (note + 9) / 12;

            note %= 12;
            string notes = null;
            switch (note)
            {
                case 0:
                    notes = StringTable.GetString3();
                    break;
                case 1:
                    notes = sharp ? StringTable.GetString5() : StringTable.GetString4();
                    break;
                case 2:
                    notes = StringTable.GetString6();
                    break;
                case 3:
                    notes = StringTable.GetString7();
                    break;
                case 4:
                    notes = sharp ? StringTable.GetString9() : StringTable.GetString8();
                    break;
                case 5:
                    notes = StringTable.GetString10();
                    break;
                case 6:
                    notes = sharp ? StringTable.GetString12() : StringTable.GetString11();
                    break;
                case 7:
                    notes = StringTable.GetString13();
                    break;
                case 8:
                    notes = StringTable.GetString14();
                    break;
                case 9:
                    notes = sharp ? StringTable.GetString16() : StringTable.GetString15();
                    break;
                case 10:
                    notes = StringTable.GetString17();
                    break;
                case 11:
                    notes = sharp ? StringTable.GetString19() : StringTable.GetString18();
                    break;
            }

            if (withOctave)
            {
                notes += StringTable.GetString20() + octave;
            }

            return notes;
        }
    }
}
