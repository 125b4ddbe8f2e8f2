/*
 * Buffers, copies and filters sample data. RingBuffer keeps the most recent capacity items under
 * global positions: Write appends and, once the buffer is full, overwrites the oldest items while
 * advancing Offset. TryRead copies any span whose positions are still held, using
 * PitchTracker.CopyElements. IirFilterDesigner holds Butterworth or Chebyshev low-pass, high-pass
 * or band-pass settings, and every setter reruns Design. Design does nothing until the settings
 * pass IsValid; then it places poles, expands them into coefficients and scales the peak gain to 0
 * dB. Process and ProcessSample run the recursion over a 32-entry circular history, using
 * ArrayExtensions to reset it.
 */
using System;

namespace App.Sampling
{
    // Circular FIFO container. Because our container is FIFO, we can safely reference the
    // stored FIFO contents using a global index.
    public class RingBuffer<T> : IDisposable
    {
        // Variables
        int capacity;    	// capacity in # of frames
        /// <summary>
        /// While the buffer is filling, head stays 0 and items sit at 0..count − 1. Once full, head
        /// marks the oldest item and may equal capacity, which reads reduce modulo capacity.
        /// </summary>
        int head;    	// buffer index of the oldest stored frame
        int count;    	// number of stored frames
        /// <summary>
        /// Held items have global positions Offset to EndOffset − 1. Offset moves forward by
        /// however many items a write pushes out.
        /// </summary>
        long offset;    	// global index of read pointer

        T[] buffer;

        // Constructors
        public RingBuffer()
        {
        }

        /// <summary>
        /// Allocates storage at once. The parameterless constructor leaves capacity 0 and no array
        /// until Resize is called.
        /// </summary>
        public RingBuffer(int capacity)
        {
            Resize(capacity);
        }

        // IDisposable
        public void Dispose()
        {
            // Releases the array by resizing to 0, which also resets the positions.
            Resize(0);
        }

        /// <summary>
        /// Forgets all items and restarts global positions at 0, without touching the stored array.
        /// </summary>
        public void Reset()
        {
            head = 0;
            count = 0;
            offset = (long)0;
        }

        /// <summary>
        /// Always empties the buffer first. When the capacity is unchanged, the existing array is
        /// kept with its old contents, which can no longer be read because count is 0. A capacity
        /// of 0 or less leaves no array.
        /// </summary>
        public void Resize(int newCapacity)
        {
            Reset();

            if (capacity == newCapacity)
            {
                return;
            }

            if (buffer != null)
            {
                buffer = null;
            }

            capacity = newCapacity;

            if (capacity > 0)
            {
                buffer = new T[capacity];
            }
        }

        /// <summary>
        /// Zeroes the storage but leaves head, count and Offset unchanged, so held positions still
        /// read back, now as default values.
        /// </summary>
        public void Clear()
        {
            Array.Clear(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Setting Offset relabels the held items with new global positions; nothing is moved or
        /// discarded.
        /// </summary>
        public long Offset
        {
            get
            {
                return offset;
            }
            set
            {
                offset = value;
            }
        }

        /// <summary>
        /// One past the newest held position, which is where the next write's first item lands.
        /// </summary>
        public long EndOffset
        {
            get
            {
                return offset + (long)count;
            }
        }

        public int Count
        {
            get
            {
                return count;
            }
            // Sets the held count directly, at most capacity, without touching the data or head.
            set
            {
                count = Math.Min(value, capacity);
            }
        }

        /// <summary>
        /// Appends up to capacity items from the start of items and returns how many were taken; a
        /// longer input keeps only its first capacity items.
        /// </summary>
        public int Write(T[] items, int length)
        {
            length = Math.Min(length, capacity);

            // Appends after the last held item while filling, or over the oldest item once full.
            int writeIndex = (count < capacity) ? count : head;

            // firstPart runs to the end of the array and secondPart wraps round to index 0.
            int firstPart = Math.Min(length, capacity - writeIndex);
            int secondPart = length - firstPart;

            PitchTracker.CopyElements<T>(items, 0, buffer, writeIndex, firstPart);

            if (secondPart > 0)
            {
                PitchTracker.CopyElements<T>(items, firstPart, buffer, 0, secondPart);
            }

            // Without a wrap the items fit. While filling, only count grows; a full buffer drops
            // the same number of oldest items, so head and Offset both advance by length.
            if (secondPart == 0)
            {
                if (count < capacity)
                {
                    count += length;
                }
                else
                {
                    head += length;
                    offset += (long)length;
                }
            }
            else
            {
                // After a wrap the buffer is full and the oldest item sits right after the last
                // one written. When filling from count, only the secondPart items that spill over
                // replace old ones. Capacity 8, count 6 and 5 new items give firstPart 2 and
                // secondPart 3, so Offset rises by 3 and head becomes 3.
                if (count < capacity)
                {
                    offset += (long)secondPart;
                }
                else
                {
                    offset += (long)length;
                }
                head = secondPart;
                count = capacity;
            }

            return length;
        }

        /// <summary>
        /// Copies length items, starting at global position position, into destination from index
        /// 0. Returns false without copying if any of them is older than Offset or not yet written.
        /// </summary>
        public bool TryRead(T[] destination, long position, int length)
        {
            int end = (int)(position + (long)length);
            int available = (int)(offset + (long)count);

            if (position < offset || end > available)
            {
                return false;
            }

            // Continuing the example, with Offset 3 and head 3, position 5 maps to (5 − 3 + 3) % 8
            // = 5. Reading 4 items takes 3 from indices 5 to 7 and 1 from index 0, which holds
            // position 8.
            int readIndex = (int)((position - offset + (long)head)%capacity);

            int firstPart = Math.Min(length, capacity - readIndex);
            int secondPart = length - firstPart;

            PitchTracker.CopyElements<T>(buffer, readIndex, destination, 0, firstPart);

            if (secondPart > 0)
            {
                PitchTracker.CopyElements<T>(buffer, 0, destination, firstPart, secondPart);
            }

            return true;
        }
    }

    public static class ArrayExtensions
    {
        public static void Clear(this float[] array)
        {
            Array.Clear(array, 0, array.Length);
        }

        public static void Clear(this double[] array)
        {
            Array.Clear(array, 0, array.Length);
        }

        /// <summary>
        /// Copies length elements, clipping the range so that neither array is read or written
        /// outside its bounds. Clipped parts are dropped and the rest keep their relative
        /// positions. Returns without copying when destination is null or either array is empty.
        /// </summary>
        public static void CopyRange(this float[] source, float[] destination, int sourceIndex, int destinationIndex, int length)
        {
            if (destination == null || source.Length == 0 || destination.Length == 0)
            {
                return;
            }

            int sourceStart = sourceIndex;
            int sourceEnd = sourceIndex + length - 1;
            int destinationStart = destinationIndex;
            int destinationEnd = destinationIndex + length - 1;

            // Example: a source of 10, sourceIndex −2, destinationIndex 0 and length 5 copy source
            // 0..2 to destination 2..4; the two positions before the source start are dropped.
            if (sourceStart < 0)
            {
                destinationStart -= sourceStart;
                sourceStart = 0;
            }
            if (destinationStart < 0)
            {
                sourceStart -= destinationStart;
                destinationStart = 0;
            }
            if (sourceEnd >= source.Length)
            {
                destinationEnd -= sourceEnd - source.Length + 1;
                sourceEnd = source.Length - 1;
            }
            if (destinationEnd >= destination.Length)
            {
                sourceEnd -= destinationEnd - destination.Length + 1;
                destinationEnd = destination.Length - 1;
            }

            // Copying backwards when the source starts before the destination lets both be the
            // same array with overlapping ranges, because no element is overwritten before it is
            // read.
            if (sourceStart < destinationStart)
            {
                for (int from = sourceEnd, to = destinationEnd; from >= sourceStart; --from, --to)
                {
                    destination[to] = source[from];
                }
            }
            else
            {
                for (int from = sourceStart, to = destinationStart; from <= sourceEnd; ++from, ++to)
                {
                    destination[to] = source[from];
                }
            }
        }

        /// <summary>
        /// last is inclusive: first 247 and last 269 clear 23 elements.
        /// </summary>
        public static void ClearRange(this float[] array, int first, int last)
        {
            Array.Clear(array, first, last-first+1);
        }

        public static void Fill(this double[] array, double value)
        {
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = value;
            }
        }
    }

    // General polynomial allpole/allzero IIR filter.
    internal class IirFilterDesigner
    {
        /// <summary>
        /// Histories are indexed with &amp; BufferMask, which wraps correctly only because
        /// BufferSize is a power of two. Its 32 entries exceed the lookback of 16 needed by the
        /// highest order.
        /// </summary>
        const int BufferMask = 31;           // buffer mask
        const int BufferSize = (BufferMask + 1);     // buffer size; must be a power of 2

        const double PI = Math.PI;
        const double HALFPI = Math.PI / 2.0;

        public enum FilterResponse
        {
            None = 0,
            LowPass,
            HighPass,
            BandPass
        }

        public enum FilterApproximation
        {
            None = 0,
            Butterworth,
            Chebyshev
        }

        // Settables
        int order;                     // filter order
        FilterApproximation approximation;                    // approximation type
        FilterResponse response;                 // filter type
        float lowerEdge;                   // lower band edge, Hz
        float upperEdge;                   // upper band edge, Hz
        float nyquist;                   // sample rate * 0.5
        float ripple;                   // passband ripple, dB
        float sampleRate;                   // sample rate, Hz
        // Working variables
        double[] poleReal;
        double[] poleImag;
        double[] zeros;
        double[] numerator;                // allzero coefficients
        double[] denominator;                // allpole coefficients
        double[] inputHistory;
        double[] outputHistory;

        /// <summary>
        /// Index of the next history slot to write, shared by Process and ProcessSample.
        /// </summary>
        int position;                     // delay line counter
        /// <summary>
        /// Flips on every Process call to alternate the sign of the tiny offset added to that
        /// call's input.
        /// </summary>
        bool denormalToggle;                    // for denormal kill

        // Constructors and destructors
        public IirFilterDesigner()
        {

        }

        // Check for filter validity
        public bool IsValid()
        {
            // Valid settings need order 1..16, a chosen approximation and response, a positive
            // sample rate and the band edges the response uses, with lower below upper for
            // band-pass.
            if (order < 1 || order > 16 || approximation == FilterApproximation.None ||
                response == FilterResponse.None || sampleRate <= 0.0 || nyquist <= 0.0)
            {
                return false;
            }

            switch (response)
            {
                case FilterResponse.LowPass:
                    if (upperEdge <= 0.0)
                    {
                        return false;
                    }
                    break;
                case FilterResponse.BandPass:
                    if (lowerEdge <= 0.0 || upperEdge <= 0.0 || lowerEdge >= upperEdge)
                    {
                        return false;
                    }
                    break;
                case FilterResponse.HighPass:
                    if (lowerEdge <= 0.0)
                    {
                        return false;
                    }
                    break;
            }
            // Band-pass needs an even order because ComputePoles builds a prototype of half the
            // order and turns each of its poles into two.
            if (response == FilterResponse.BandPass && (order & 1) != 0)
            {
                return false;
            }

            return true;
        }

        public FilterApproximation Approximation
        {
            get
            {
                return approximation;
            }
            set
            {
                // Each setter redesigns at once, so settings can be given in any order;
                // coefficients appear only when the last missing one makes IsValid pass.
                approximation = value;
                Design();
            }
        }

        public FilterResponse Response
        {
            get
            {
                return response;
            }
            set
            {
                response = value;
                Design();
            }
        }

        public int Order
        {
            get
            {
                return order;
            }
            set
            {
                // The absolute value is clamped to 1..16, then raised to the next even number for
                // band-pass: −5 becomes 5, or 6 if Response is already BandPass. Setting Response
                // to BandPass after an odd Order is not adjusted, and IsValid then rejects the
                // settings.
                order = Math.Min(16, Math.Max(1, Math.Abs(value)));
                if (response == FilterResponse.BandPass &&
                    this.IsOdd(order))
                {
                    order++;
                }
                Design();
            }
        }

        public float SampleRate
        {
            get
            {
                return sampleRate;
            }
            set
            {
                sampleRate = value;
                // Every edge is normalised against this Nyquist value, so a new rate shifts all
                // the poles.
                nyquist = 0.5F * sampleRate;
                Design();
            }
        }

        public float LowerEdge
        {
            get
            {
                return lowerEdge;
            }
            set
            {
                lowerEdge = value;
                Design();
            }
        }

        public float UpperEdge
        {
            get
            {
                return upperEdge;
            }
            set
            {
                upperEdge = value;
                Design();
            }
        }

        public float Ripple
        {
            get
            {
                return ripple;
            }
            set
            {
                ripple = value;
                Design();
            }
        }

        private bool IsOdd(int value)
        {
            return (value & 1) == 1;
        }

        private float Square(float value)
        {
            return (value * value);
        }

        private double Square(double value)
        {
            return (value * value);
        }

        // Calculate the positions of the poles from specifications.
        private void ComputePoles()
        {
            // Pole and zero tables are 1-based: index 0 is never used and entries 1..order hold
            // the result.
            poleReal = new double[order + 1];
            poleImag = new double[order + 1];
            zeros = new double[order + 1];

            double lnscale = Math.Log(10.0);
            int pcount = order;

            if (response == FilterResponse.BandPass)
            {
                // Bandpass calcs order by half how many real (?) poles.
                pcount /= 2;
            }
            // pcount poles are placed as conjugate pairs, plus one real pole when pcount is odd.
            // The loop runs once per pair: pcount 4 gives plimit 4, popp 5 and two pairs; pcount 5
            // gives plimit 6, popp 7, two pairs and the real pole.
            int podd = pcount % 2;
            int plimit = pcount + podd;
            int popp = ((3 * pcount) + podd) / 2 - 1;

            double warped;
            // High-pass is designed as a low-pass at the mirrored edge nyquist − lowerEdge, and
            // its poles are negated further down. Band-pass designs a low-pass as wide as the band
            // and transforms it afterwards.
            switch (response)
            {
                case FilterResponse.LowPass:
                    warped = upperEdge;	// no frequency warping for LPF
                    break;
                case FilterResponse.HighPass:
                    warped = nyquist - lowerEdge;	// warp HPF on the high edge
                    break;
                case FilterResponse.BandPass:
                    warped = (upperEdge - lowerEdge);	// warp BPF on the low edge
                    break;
                default:
                    warped = 0.0;	// prevent compiler warning
                    break;
            }
            // Bilinear prewarping of the edge: 6000 Hz at a 48000 Hz rate gives tan(π/8) ≈ 0.414.
            double omega = Math.Tan(HALFPI * warped / nyquist); // calculate bandwidth prewarping
            double omega2 = Square(omega);
            double tmp1 = 1.0;
            double tmp2 = 1.0;
            double tmp3 = 1.0;
            for (int pcnt = plimit; pcnt <= popp; pcnt++)
            {
                // Angles fall in the left half plane; pcount 4 gives 9π/8 and 11π/8.
                double phi = ((2 * pcnt) + 1 - podd) * PI / pcount / 2;
                switch (approximation)
                {
                    case FilterApproximation.None:
                        // do nothing
                        break;
                    case FilterApproximation.Butterworth:
                        {
                            // tmp2 and tmp3 are the real and imaginary parts of (1 + s) / (1 − s)
                            // for the analogue pole s = omega·e^(i·phi), and clim is |1 − s|².
                            double clim = 1.0 - 2.0 * omega * Math.Cos(phi) + omega2;
                            tmp2 = (1.0 - omega2) / clim;
                            tmp3 = 2.0 * omega * Math.Sin(phi) / clim;
                            break;
                        }
                    case FilterApproximation.Chebyshev:
                        {
                            // epsilon = 1 − 10^(−ripple/20), so tmp4 = 1 / sqrt(10^(ripple/10) −
                            // 1). v0 = e^(asinh(tmp4)/pcount), which makes tmp1 and tmp5 its sinh
                            // and cosh. The analogue pole a1 + i·b1 then goes through the same (1
                            // + s) / (1 − s) map.
                            double epsilon = 1.0 - Math.Exp(-0.05 * ripple * lnscale);
                            double tmp4 = 1.0 / Math.Sqrt((1.0 / Square(1 - epsilon)) - 1.0);
                            double v0 = Math.Pow(Math.Sqrt(tmp4 * tmp4 + 1) + tmp4, 1.0 / pcount);
                            tmp1 = 0.5 * (v0 - 1.0 / v0);
                            double tmp5 = 0.5 * (v0 + 1.0 / v0);
                            double a1 = tmp1 * omega * Math.Cos(phi);
                            double b1 = tmp5 * omega * Math.Sin(phi);
                            double clim = Square(1.0 - a1) + Square(b1);
                            tmp2 = 2.0 * (1.0 - a1) / clim - 1.0;
                            tmp3 = 2.0 * b1 / clim;
                            break;
                        }
                }

                // Pairs fill the indices from the top down: with pcount 4 the first pass writes
                // indices 3 and 4 and the second writes 1 and 2. An odd pcount shifts them up one,
                // leaving index 1 for the real pole.
                int index = 2 * (popp - pcnt) + 1;
                poleReal[index + podd] = tmp2;
                poleImag[index + podd] = Math.Abs(tmp3);
                poleReal[index + podd + 1] = tmp2;
                poleImag[index + podd + 1] = -Math.Abs(tmp3);
            }

            if (this.IsOdd(pcount))
            {
                switch (approximation)
                {
                    case FilterApproximation.None:
                        // do nothing
                        break;
                    case FilterApproximation.Butterworth:
                        // The real pole s = −omega under the same map, (1 − omega) / (1 + omega),
                        // written out.
                        tmp2 = (1 - omega2) / (1 + 2 * omega + omega2);
                        break;
                    case FilterApproximation.Chebyshev:
                        // The real pole s = −tmp1·omega under the same map: (1 − tmp1·omega) / (1
                        // + tmp1·omega).
                        tmp2 = 2.0 / (1.0 + tmp1 * omega) - 1.0;
                        break;
                }
                poleReal[1] = tmp2;
                poleImag[1] = 0.0;
            }

            switch (response)
            {
                // Low-pass zeros all sit at z = −1, the Nyquist frequency. High-pass mirrors the
                // poles and puts its zeros at z = 1, zero frequency.
                case FilterResponse.LowPass:
                    for (int i = 1; i <= pcount; i++)
                    {
                        zeros[i] = -1.0;
                    }
                    break;
                case FilterResponse.HighPass:
                    for (int i = 1; i <= pcount; i++)
                    {
                        poleReal[i] = -poleReal[i];
                        zeros[i] = 1.0;
                    }
                    break;
                case FilterResponse.BandPass:
                    {
                        double v2, v3, v4, v5;
                        double omegac, beta, cosb;

                        // Band-pass puts half its zeros at z = 1 and half at z = −1, blocking both
                        // zero frequency and Nyquist.
                        for (int i = 1; i <= pcount; i++)
                        {
                            zeros[i] = 1.0;
                            zeros[i + pcount] = -1.0;
                        }

                        omegac = HALFPI * lowerEdge / nyquist;
                        beta = HALFPI * upperEdge / nyquist;
                        // cosb = cos(ωl + ωu) / cos(ωu − ωl), with each edge scaled so that
                        // Nyquist maps to π/2.
                        cosb = Math.Cos(omegac + beta) / Math.Cos(beta - omegac);

                        for (int i = 0; i <= (order - 1) / 2; i++)
                        {
                            double s1, im1, tmpr1, tmpr2, tmpim1, tmpim2;
                            double poleRe = poleReal[2*i + 1];
                            double poleIm = poleImag[2*i + 1];

                            // test for real pole
                            if (Math.Abs(poleIm) < 0.0001)
                            {
                                // Each prototype pole p becomes the two roots of z² − 2·s1·z + p,
                                // namely s1 ± sqrt(s1² − p). They are real when s1² exceeds p, and
                                // a conjugate pair otherwise.
                                s1 = 0.5 * cosb * (1.0 + poleRe);
                                im1 = this.Square(s1) - poleRe;
                                if (im1 > 0.0)
                                {
                                    // real pole, DD factors
                                    tmpr1 = s1 + Math.Sqrt(im1);
                                    tmpr2 = s1 - Math.Sqrt(im1);
                                    tmpim1 = 0.0;
                                    tmpim2 = 0.0;
                                }
                                else
                                {
                                    // complex pole, DD factors
                                    tmpr1 = s1;
                                    tmpr2 = s1;
                                    tmpim1 = Math.Sqrt(Math.Abs(im1));
                                    tmpim2 = -tmpim1;
                                }
                            }
                            else
                            {
                                // complex pole, DD factors
                                v2 = cosb * 0.5 * (1.0 + poleRe);
                                v3 = cosb * 0.5 * poleIm;
                                // The same roots for a complex p, with v2 + i·v3 as s1. For w =
                                // (v2 + i·v3)² − p, v4 + i·v5 becomes its principal square root:
                                // sqrt((|w| + Re w)/2), with imaginary part Im w / (2·v4).
                                v4 = this.Square(v2) - this.Square(v3) - poleRe;
                                v5 = 2.0 * v2 * v3 - poleIm;
                                v4 = Math.Sqrt(0.5 * Math.Abs(v4 + Math.Sqrt(this.Square(v4) + this.Square(v5))));
                                v5 = v5 / (2 * v4);

                                tmpr1 = v2 + v4;
                                tmpim1 = v3 + v5;
                                tmpr2 = v2 - v4;
                                tmpim2 = v3 - v5;
                            }

                            poleReal[2*i+1] = tmpr1;
                            poleReal[2*i+2] = tmpr2;
                            poleImag[2*i+1] = tmpim1;
                            poleImag[2*i+2] = tmpim2;
                        }

                        if (this.IsOdd(pcount))
                        {
                            poleReal[2] = poleReal[pcount + 1];
                            poleImag[2] = poleImag[pcount + 1];
                        }

                        // Walking downward spreads the first pcount entries into conjugate pairs
                        // at 2i − 1 and 2i. Each target index is at least i, so no entry is
                        // overwritten before it is read.
                        for (int i = pcount; i >= 1; i--)
                        {
                            int target = 2*i - 1;
                            poleReal[target] = poleReal[i];
                            poleReal[target+1] = poleReal[i];
                            poleImag[target] = Math.Abs(poleImag[i]);
                            poleImag[target+1] = -Math.Abs(poleImag[i]);
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Expands the poles and zeros into direct-form coefficients numerator[0..order] and
        /// denominator[0..order], each with a leading 1. It allocates fresh, zeroed histories, so
        /// any settings change also clears the filter's memory. It then calls ComputeResponse to
        /// scale the numerator to a 0 dB peak.
        /// </summary>
        public void Design()
        {
            if (!this.IsValid())
            {
                return;
            }

            numerator = new double[order + 1];
            denominator = new double[order + 1];
            inputHistory = new double[BufferSize];
            outputHistory = new double[BufferSize];

            double[] tmpr = new double[order+1];
            double[] tmpi = new double[order+1];

            this.ComputePoles();              // calculate the poles

            numerator[0] = 1.0;
            denominator[0] = 1.0;
            // calculate the polynomial coefficients
            for (int i = 1; i <= order; i++)
            {
                numerator[i] = 0.0;
                denominator[i] = 0.0;
            }
            int oddOffset;
            int index;
            int length = order;
            int pairs = length / 2;
            // An odd order starts from the single real factors (1 − zero·z⁻¹) and (1 − pole·z⁻¹)
            // at index 1, and the pairs that follow begin after it.
            if (this.IsOdd(order))
            {
                // if order is odd
                numerator[1] = -zeros[1];
                denominator[1] = -poleReal[1];
                oddOffset = 1;
            }
            else
            {
                oddOffset = 0;
            }
            for (int n = 1; n <= pairs; n++)
            {
                index = 2*n-1+oddOffset;
                // Each pair multiplies the numerator by 1 + re1·z⁻¹ + im1·z⁻² for its two zeros.
                // It multiplies the denominator by 1 − 2·Re p·z⁻¹ + |p|²·z⁻² for a conjugate pole
                // pair.
                double re1 = -(zeros[index]+zeros[index+1]);
                double im1 = zeros[index]*zeros[index+1];
                double re2 = -2.0 * poleReal[index];
                double im2 = this.Square(poleReal[index]) + this.Square(poleImag[index]);

                // The products go to tmpr and tmpi first because each new coefficient reads the
                // old values at k − 1 and k − 2. Index 1 is computed on its own since it has no k
                // − 2 term.
                tmpr[1] = numerator[1] + re1*numerator[0];
                tmpi[1] = denominator[1] + re2*denominator[0];

                for (int k = 2; k <= length; k++)
                {
                    tmpr[k] = numerator[k] + re1*numerator[k-1] + im1*numerator[k-2];
                    tmpi[k] = denominator[k] + re2*denominator[k-1] + im2*denominator[k-2];
                }
                for (int k = 1; k <= length; k++)
                {
                    numerator[k] = tmpr[k];
                    denominator[k] = tmpi[k];
                }
            }

            // Called for its effect on numerator; the returned magnitudes are discarded.
            ComputeResponse(1000);
        }

        // reset the filter state
        public void ResetState()
        {
            // Before a successful Design the histories are null, and only position is reset.
            if (inputHistory != null)
            {
                inputHistory.Fill(0.0);
            }
            if (outputHistory != null)
            {
                outputHistory.Fill(0.0);
            }
            position = 0;
        }

        // set-fill the filter state
        public void PrimeHistory(double value)
        {
            // Fills the histories so the recursion starts from a constant input level rather than
            // from zero.
            position = 0;

            if (inputHistory == null || outputHistory == null)
            {
                return;
            }

            inputHistory.Fill(value);
            if (inputHistory != null)
            {
                // A high-pass or band-pass numerator contains the factor for a zero at z = 1, so
                // its settled response to a constant is 0, which a cleared output history matches.
                // A low-pass instead starts with its output equal to the input value.
                if (response == FilterResponse.LowPass)
                {
                    // set-fill the output history only for low-pass filters
                    outputHistory.Fill(value);
                }
                else
                {
                    outputHistory.Clear();
                }
            }
        }

        // filter a stream of floats
        public void Process(float[] input, long inputOffset, float[] output, long outputOffset, long count)
        {
            // Each output applies numerator to the last order + 1 inputs and subtracts
            // denominator[1..] applied to the last order outputs, reading back through the masked
            // histories. Needs a successful Design, plus count valid samples from inputOffset and
            // outputOffset.
            double denormal;
            // kludge to kill denormals
            denormalToggle = !denormalToggle;
            // Every sample in one call gets the same tiny offset, and its sign flips on the next
            // call; ProcessSample adds none.
            if (!denormalToggle)
            {
                denormal = -1E-15;
            }
            else
            {
                denormal = 1E-15;
            }

            for (int n = 0; n < count; n++)
            {
                double acc = 0.0;
                inputHistory[position] = input[inputOffset + n] + denormal;

                for (int i = 0; i < numerator.Length; i++)
                {
                    // (position − i) & BufferMask wraps backwards: position 0 and i = 1 read slot
                    // 31.
                    acc += numerator[i] * inputHistory[(position - i) & BufferMask];
                }

                for (int i = 1; i < denominator.Length; i++)
                {
                    acc -= denominator[i] * outputHistory[(position - i) & BufferMask];
                }

                outputHistory[position] = acc;
                position = (position + 1) & BufferMask;

                output[outputOffset + n] = (float)acc;
            }
        }

        // process a single float
        public float ProcessSample(float sample)
        {
            double acc = 0.0;

            // Performs the same step as one iteration of Process and shares position and the
            // histories, so the two methods can be mixed on one stream.
            inputHistory[position] = sample;

            for (int i = 0; i < numerator.Length; i++)
            {
                acc += numerator[i] * inputHistory[(position - i) & BufferMask];
            }

            for (int i = 1; i < denominator.Length; i++)
            {
                acc -= denominator[i] * outputHistory[(position - i) & BufferMask];
            }

            outputHistory[position] = acc;
            position = (position + 1) & BufferMask;

            return (float)acc;
        }

        // generate the magnitude response in dB (no start/stop frequencies)
        public float[] ComputeResponse(int points)
        {
            float[] magnitudes = new float[points];
            double re,r, i, num_re, num_im, den_re, den_im;
            // tmpmax starts at −100 dB, so a response whose peak is lower still is normalised
            // against −100 rather than its own peak.
            float tmpmax = -100.0F;
            float dbscale = 10.0F / (float)Math.Log(10.0);
            // Frequencies are spaced evenly from 0 to π radians per sample, 1000 of them when
            // called from Design, with the two ends nudged slightly inward.
            double domega = PI / (points - 1);

            for (int n = 0; n < points; n++)
            {
                r = n*domega;
                if (n == 0)
                {
                    r = 0.00031415926535897932385;   // avoid discontinuity at 0
                }
                if (n == (points - 1))
                {
                    r = 3.14127849432443401971;    // avoid discontinuity at PI
                }

                num_re = 0.0;
                num_im = 0.0;
                den_re = 0.0;
                den_im = 0.0;

                for (int k = 0; k <= order; k++)
                {
                    // Summing coefficients times the cosine and sine of k·r evaluates both
                    // polynomials at e^(i·r) up to conjugation, which leaves the magnitude
                    // unchanged.
                    re = Math.Cos(k * r);
                    i = Math.Sin(k * r);
                    num_re += re * numerator[k];
                    num_im += i * numerator[k];
                    den_re += re * denominator[k];
                    den_im += i * denominator[k];
                }

                // 10/ln 10 × ln(power ratio) equals 10·log10 of the power gain, which is the gain
                // in decibels.
                magnitudes[n] = dbscale * (float)Math.Log((Square(num_re) + Square(num_im)) / (Square(den_re) + Square(den_im)));
                tmpmax = Math.Max(tmpmax, magnitudes[n]);
            }
            for (int n = 0; n < points; n++)
            {
                magnitudes[n] -= tmpmax;  // normalize max at 0 dB
            }   

            // scale FIR section of filter by max gain
            float gscale = (float)Math.Pow(10.0, -0.05 * tmpmax);

            // Scaling the numerator by 10^(−tmpmax/20) brings the peak gain to 0 dB; a 6 dB peak
            // gives about 0.501. Once scaled, a later call finds a peak near 0 dB and leaves the
            // coefficients almost unchanged.
            for (int n = 0; n <= order; n++)
            {
                numerator[n] *= gscale;
            }

            return magnitudes;
        }
    }
}
