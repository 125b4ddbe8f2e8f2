/*
 * Holds one sample: 16-bit mono PCM at 31250 Hz in Data, plus a loop region, tone values, flags
 * and an inversion switch. Save writes these as a WAV file with a sampler table and seven
 * extension fields, the layout SampleBank2.LoadSample reads back. Loop points move one sample at a
 * time or snap to zero crossings, which are computed lazily and cached until Data is replaced.
 * Eight saved loop slots, loop-based tuning, fixed setups for power-of-two lengths, resampling and
 * note-name handling complete it. Most mutators return whether anything changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using NAudio.Wave;
using Localization;

namespace App.Sampling
{
	public class SampleSlot : INotifyPropertyChanged
	{
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.SetField<string>(ref this.name, value, StringTable.GetString101());
			}
		}

		public bool Inverted
		{
			get
			{
				return this.inverted;
			}
			set
			{
				this.inverted = value;
			}
		}

		public Permissions Flags
		{
			get
			{
				return this.flags;
			}
			set
			{
				this.flags = value;
			}
		}

		public byte[] Data
		{
			get
			{
				return this.data;
			}
			set
			{
				this.data = value;
				// Clearing the cache makes the next snapped move recompute crossings from the new
				// samples.
				this.zeroCrossings = null;
			}
		}

		public ModeSlot[] ZeroCrossings
		{
			get
			{
				return this.zeroCrossings;
			}
			private set
			{
				this.zeroCrossings = value;
			}
		}

		/// <summary>
		/// Returns false if building or writing throws, and the stream is flushed and disposed
		/// either way. An exception while creating the FileStream propagates. Loop.End is written
		/// as the loop start and Loop.Length as the loop end, the same mapping LoadSample reads.
		/// </summary>
		public bool Save(string path)
		{
			FileStream stream = new FileStream(path, FileMode.Create);
			try
			{
				short channels = 1;
				int sampleCount = this.Data.Length / 2;
				DeviceUploader.UploadPacket packet = new DeviceUploader.UploadPacket(true);
				packet.Start.Format.FormatTag = 1;
				packet.Start.Format.Channels = channels;
				packet.Start.Format.SampleRate = 31250u;
				packet.Start.Format.BitsPerSample = 16;
				// For mono 16-bit this gives BlockAlign 2 and ByteRate 62500.
				packet.Start.Format.BlockAlign = (short)(channels * ((packet.Start.Format.BitsPerSample + 7) / 8));
				packet.Start.Format.ByteRate = (uint)(31250 * packet.Start.Format.BlockAlign);
				// This is 1e9 times sampleCount over 31250; for example, 31250 samples gives 1e9.
				packet.Table.Sampler.SamplePeriod = (uint)(Math.Pow(10.0, 9.0) * sampleCount / 31250u);
				packet.Table.Sampler.UnityNote = this.Tone.RootNote;
				packet.Table.Sampler.PitchFraction = Convert.ToInt32(this.Tone.FineTune);
				packet.Table.Sampler.LoopCount = 1u;
				packet.Table.Sampler.Loops[0].LoopStart = (uint)this.Loop.End;
				packet.Table.Sampler.Loops[0].LoopEnd = (uint)this.Loop.Length;
				packet.Table.Sampler.ExtHighNote = this.Tone.HighNote;
				packet.Table.Sampler.ExtFlags = Convert.ToUInt32(this.Flags);
				packet.Table.Sampler.ExtInverted = Convert.ToUInt32(this.Inverted);
				packet.Table.Sampler.ExtStart = (uint)this.Loop.Start;
				packet.Table.Sampler.ExtLevel = this.Tone.Level;
				packet.Table.Sampler.ExtWidth = this.Tone.Width;
				packet.Table.Sampler.ExtPan = this.Tone.Pan;
				packet.Table.Sampler.SamplerDataSize = 28u;
				// With one loop entry this gives 36 + 24 + 28 = 88.
				packet.Table.Size = (uint)(36 + packet.Table.Sampler.Loops.Length * 24 + packet.Table.Sampler.SamplerDataSize);
				packet.Data.Blocks[0].Bytes = this.Data;
				packet.Data.Size = (uint)packet.Data.Blocks[0].Bytes.Length;
				// The 44 bytes cover the wave identifier (4), the format header and body (8 + 16),
				// and the table and data headers (8 each).
				packet.Identity.FileSize = 44u + packet.Table.Size + packet.Data.Size;
				BinaryWriter writer = new BinaryWriter(stream);
				// The write order fixes the offsets LoadSample relies on: root note at 12, fine
				// tune at 16, loop count at 28, extra size at 32, loops from 36, then the
				// extension fields.
				writer.Write(packet.Identity.RiffId);
				writer.Write(packet.Identity.FileSize);
				writer.Write(packet.Identity.WaveId);
				writer.Write(packet.Start.Payload);
				writer.Write(packet.Start.Size);
				writer.Write(packet.Start.Format.FormatTag);
				writer.Write(packet.Start.Format.Channels);
				writer.Write(packet.Start.Format.SampleRate);
				writer.Write(packet.Start.Format.ByteRate);
				writer.Write(packet.Start.Format.BlockAlign);
				writer.Write(packet.Start.Format.BitsPerSample);
				writer.Write(packet.Table.Payload);
				writer.Write(packet.Table.Size);
				writer.Write(packet.Table.Sampler.Manufacturer);
				writer.Write(packet.Table.Sampler.Product);
				writer.Write(packet.Table.Sampler.SamplePeriod);
				writer.Write(packet.Table.Sampler.UnityNote);
				writer.Write(packet.Table.Sampler.PitchFraction);
				writer.Write(packet.Table.Sampler.SmpteFormat);
				writer.Write(packet.Table.Sampler.SmpteOffset);
				writer.Write(packet.Table.Sampler.LoopCount);
				writer.Write(packet.Table.Sampler.SamplerDataSize);
				writer.Write(packet.Table.Sampler.Loops[0].CuePointId);
				writer.Write(packet.Table.Sampler.Loops[0].Type);
				writer.Write(packet.Table.Sampler.Loops[0].LoopStart);
				writer.Write(packet.Table.Sampler.Loops[0].LoopEnd);
				writer.Write(packet.Table.Sampler.Loops[0].Fraction);
				writer.Write(packet.Table.Sampler.Loops[0].PlayCount);
				writer.Write(packet.Table.Sampler.ExtHighNote);
				writer.Write(packet.Table.Sampler.ExtFlags);
				writer.Write(packet.Table.Sampler.ExtInverted);
				writer.Write(packet.Table.Sampler.ExtStart);
				writer.Write(packet.Table.Sampler.ExtLevel);
				writer.Write(packet.Table.Sampler.ExtWidth);
				writer.Write(packet.Table.Sampler.ExtPan);
				writer.Write(packet.Data.Payload);
				writer.Write(packet.Data.Size);
				writer.Write(packet.Data.Blocks[0].Bytes);
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				stream.Flush();
				stream.Dispose();
			}
			return true;
		}

		public bool UpdateFlags(bool add, Permissions value)
		{
			if (add)
			{
				return this.AddFlags(value);
			}
			return this.RemoveFlags(value);
		}

		/// <summary>
		/// Adding Execute alone replaces every flag with Execute. Any other flag is OR-ed in
		/// together with Execute; for example, None plus X gives X with Execute.
		/// </summary>
		public bool AddFlags(Permissions value)
		{
			Permissions updated = this.Flags;
			if (value == Permissions.Execute)
			{
				updated = value;
			}
			else
			{
				updated |= value | Permissions.Execute;
			}
			if (this.Flags != updated)
			{
				this.Flags = updated;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Removing Execute clears everything. Removing another flag keeps Execute only while a bit
		/// of Default remains, otherwise all flags are cleared.
		/// </summary>
		public bool RemoveFlags(Permissions value)
		{
			Permissions updated = this.Flags;
			if (value == Permissions.Execute)
			{
				updated = Permissions.None;
			}
			else
			{
				updated &= ~value;
				if ((updated & Permissions.Default) != 0)
				{
					updated |= Permissions.Execute;
				}
				else
				{
					updated = Permissions.None;
				}
			}
			if (this.Flags != updated)
			{
				this.Flags = updated;
				return true;
			}
			return false;
		}

		public bool TryResetLoop(Availability mode)
		{
			if (this.Loop.HasRange())
			{
				return false;
			}
			return this.ResetLoop(mode);
		}

		/// <summary>
		/// Sets Start to 0 and Length to the sample count. End becomes half the count when mode is
		/// Disabled, otherwise count minus 5. For 1000 samples that is 500 or 995.
		/// </summary>
		public bool ResetLoop(Availability mode)
		{
			int sampleCount = this.Data.Length / 2;
			int start = 0;
			int end = mode == Availability.Disabled ? sampleCount / 2 : sampleCount - 5;
			int length = sampleCount;
			if (this.Loop.Start != start || this.Loop.End != end || this.Loop.Length != length)
			{
				this.Loop.Start = start;
				this.Loop.End = end;
				this.Loop.Length = length;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Start moves forward no further than End and back no further than 0.
		/// </summary>
		public bool AdjustLoopStart(bool snap, bool forward)
		{
			int position;
			if (forward)
			{
				position = this.MoveNext(snap, this.Loop.Start, this.Loop.End);
			}
			else
			{
				position = this.MovePrevious(snap, this.Loop.Start, 0);
			}
			if (this.Loop.Start != position)
			{
				this.Loop.Start = position;
				return true;
			}
			return false;
		}

		/// <summary>
		/// End moves between 0 and Length.
		/// </summary>
		public bool AdjustLoopEnd(bool snap, bool forward)
		{
			int position;
			if (forward)
			{
				position = this.MoveNext(snap, this.Loop.End, this.Loop.Length);
			}
			else
			{
				position = this.MovePrevious(snap, this.Loop.End, 0);
			}
			if (this.Loop.End != position)
			{
				this.Loop.End = position;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Length, which marks the sample end, moves between End and the sample count.
		/// </summary>
		public bool AdjustSampleEnd(bool snap, bool forward)
		{
			int position;
			if (forward)
			{
				position = this.MoveNext(snap, this.Loop.Length, this.Data.Length / 2);
			}
			else
			{
				position = this.MovePrevious(snap, this.Loop.Length, this.Loop.End);
			}
			if (this.Loop.Length != position)
			{
				this.Loop.Length = position;
				return true;
			}
			return false;
		}

		/// <summary>
		/// savedLoops has eight entries, so an index outside 0 to 7 throws
		/// IndexOutOfRangeException.
		/// </summary>
		public void SaveSlot(int index)
		{
			this.savedLoops[index] = this.Loop;
		}

		public bool LoadSlot(int index)
		{
			SampleRegion region = this.savedLoops[index];
			if (!this.Loop.Equals(region))
			{
				this.Loop = region;
				return true;
			}
			return false;
		}

		public void ClearSlot(int index)
		{
			this.savedLoops[index] = SampleRegion.Empty;
		}

		public bool IsSlotSet(int index)
		{
			return this.savedLoops[index].HasRange();
		}

		public bool TuneToNearest()
		{
			bool inRange;
			return this.ComputeTuning(out inRange);
		}

		/// <summary>
		/// The loop runs End to Length. If it spans several periods of the root frequency, it is
		/// divided by the rounded cycle count before the cents offset is computed and clamped to
		/// ±120. For 440 Hz the period is 71.02, giving 71 samples per cycle. A 284-sample loop is
		/// therefore 4 cycles of 71 samples, or 440.14 Hz, which gives about -0.55 cents, rounded
		/// to -1. An empty loop counts as in range and changes nothing.
		/// </summary>
		public bool ComputeTuning(out bool inRange)
		{
			double frequency = NoteTable.GetByNote(this.Tone.RootNote).Frequency;
			double period = 31250.0 / frequency;
			double loopLength = this.Loop.Length - this.Loop.End;
			if (loopLength <= 0.0)
			{
				inRange = true;
				return false;
			}
			double cycles = Math.Round(loopLength / Math.Round(period - 0.5));
			if (cycles >= 2.0)
			{
				loopLength /= cycles;
			}
			double loopFrequency = 31250.0 / loopLength;
			int cents = Convert.ToInt32(1200.0 * Math.Log(frequency / loopFrequency, 2.0));
			inRange = cents > -120 && cents < 120;
			cents = Math.Max(-120, cents);
			cents = Math.Min(120, cents);
			if (this.Tone.FineTune != cents)
			{
				this.Tone.FineTune = (sbyte)cents;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Only sample counts that are powers of two from 4 to 512 get a setup; other lengths
		/// return false unchanged. The setup sets only Execute, Start at half the sample count, End
		/// 0, Length the full count, Level -15, and notes and fine tune chosen per length.
		/// </summary>
		public bool UpdateSampleSetup()
		{
			Permissions setupFlags = Permissions.Execute;
			SampleRegion region = this.Loop;
			region.Start = this.Data.Length / 4;
			region.End = 0;
			region.Length = this.Data.Length / 2;
			ToneDefaults tone = this.Tone;
			tone.Level = -15;
			switch (this.Data.Length / 2)
			{
			case 512:
				tone.RootNote = NoteTable.GetByName(StringTable.GetString227()).Note;
				tone.HighNote = NoteTable.GetByName(StringTable.GetString29()).Note;
				tone.FineTune = 14;
				break;
			case 256:
				tone.RootNote = NoteTable.GetByName(StringTable.GetString228()).Note;
				tone.HighNote = NoteTable.GetByName(StringTable.GetString229()).Note;
				tone.FineTune = 16;
				break;
			case 128:
				tone.RootNote = NoteTable.GetByName(StringTable.GetString230()).Note;
				tone.HighNote = NoteTable.GetByName(StringTable.GetString231()).Note;
				tone.FineTune = 17;
				break;
			case 64:
				tone.RootNote = NoteTable.GetByName(StringTable.GetString232()).Note;
				tone.HighNote = NoteTable.GetByName(StringTable.GetString233()).Note;
				tone.FineTune = 19;
				break;
			case 32:
				tone.RootNote = NoteTable.GetByName(StringTable.GetString234()).Note;
				tone.HighNote = NoteTable.GetByName(StringTable.GetString235()).Note;
				tone.FineTune = 20;
				break;
			case 16:
				tone.RootNote = NoteTable.GetByName(StringTable.GetString236()).Note;
				tone.HighNote = NoteTable.GetByName(StringTable.GetString237()).Note;
				tone.FineTune = 22;
				break;
			case 8:
				tone.RootNote = NoteTable.GetByName(StringTable.GetString238()).Note;
				tone.HighNote = NoteTable.GetByName(StringTable.GetString239()).Note;
				tone.FineTune = 23;
				break;
			case 4:
				tone.RootNote = NoteTable.GetByName(StringTable.GetString240()).Note;
				tone.HighNote = NoteTable.GetByName(StringTable.GetString241()).Note;
				tone.FineTune = 25;
				break;
			default:
				return false;
			}
			if (this.Flags != setupFlags || !this.Loop.Equals(region) || !this.Tone.Equals(tone))
			{
				this.Flags = setupFlags;
				this.Loop = region;
				this.Tone = tone;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Data is tiled 64 times and resampled in place. length is the buffer length divided by
		/// ratio, divided by 64 and rounded down to even bytes. The kept block starts 2 * length
		/// bytes into the output. For example, 1000 bytes at ratio 2 gives length 500, so bytes
		/// 1000 to 1499 are kept. The loop is then reset in Disabled mode.
		/// </summary>
		public void Resample(double ratio)
		{
			int targetRate = (int)(31250.0 / ratio);
			int repeats = 64;
			byte[] buffer = new byte[this.Data.Length * repeats];
			for (int i = 0; i < repeats; i++)
			{
				Array.Copy(this.Data, 0, buffer, this.Data.Length * i, this.Data.Length);
			}
			WaveFormat format = new WaveFormat(31250, 1);
			using (ResamplingReader resampler = new ResamplingReader(new RawSourceWaveStream(buffer, 0, buffer.Length, format), targetRate))
			{
				resampler.Quality = 60;
				resampler.Read(buffer, 0, buffer.Length);
				int length = (int)(buffer.Length / ratio) / repeats / 2 * 2;
				for (int i = 0; i < length; i++)
				{
					buffer[i] = buffer[i + length * 2];
				}
				Array.Resize<byte>(ref buffer, length);
				this.Data = buffer;
			}
			this.ResetLoop(Availability.Disabled);
		}

		/// <summary>
		/// For each note name in NoteTable, its last occurrence is removed, together with one '-'
		/// or '_' directly before it.
		/// </summary>
		public string GetBaseName()
		{
			string baseName = this.Name;
			foreach (MatchResult note in NoteTable.GetAll())
			{
				int index = baseName.LastIndexOf(note.Name);
				if (index >= 0)
				{
					int count = note.Name.Length;
					if (index > 0)
					{
						if (baseName[index - 1] == '-' || baseName[index - 1] == '_')
						{
							count++;
							index--;
						}
					}
					baseName = baseName.Remove(index, count);
				}
			}
			return baseName;
		}

		public void NormalizeName()
		{
			this.Name = this.GetBaseName();
		}

		public void AppendSuffix(MatchResult note)
		{
			this.Name = this.Name + StringTable.GetString242() + note.Name;
		}

		/// <summary>
		/// Appends the separator and the note that NoteTable derives from the sample count at 31250
		/// Hz.
		/// </summary>
		public void ResetName()
		{
			this.AppendSuffix(NoteTable.FromLength(this.Data.Length / 2, 31250));
		}

		/// <summary>
		/// Records index i + 1 wherever the sign changes between neighbouring samples: rising is
		/// On, falling is Off, and two zeros in a row record nothing. For the samples -3, 0, 5 both
		/// key 1 and key 2 are rising.
		/// </summary>
		private void FindZeroCrossings()
		{
			List<ModeSlot> crossings = new List<ModeSlot>();
			for (int i = 0; i < this.Data.Length / 2 - 1; i++)
			{
				short current = BitConverter.ToInt16(this.Data, i * 2);
				short next = BitConverter.ToInt16(this.Data, (i + 1) * 2);
				ModeSlot crossing;
				if ((current < 0 && next >= 0) || (current <= 0 && next > 0))
				{
					crossing = default(ModeSlot);
					crossing.CurrentMode = ModeSlot.Mode.On;
					crossing.Key = i + 1;
					crossings.Add(crossing);
				}
				else if ((current > 0 && next <= 0) || (current >= 0 && next < 0))
				{
					crossing = default(ModeSlot);
					crossing.CurrentMode = ModeSlot.Mode.Off;
					crossing.Key = i + 1;
					crossings.Add(crossing);
				}
			}
			this.ZeroCrossings = crossings.ToArray();
		}

		/// <summary>
		/// With snap, takes the largest crossing below position, or limit if there is none. Without
		/// snap, steps back one sample. The result never goes below limit.
		/// </summary>
		private int MovePrevious(bool snap, int position, int limit)
		{
			if (snap)
			{
				if (this.ZeroCrossings == null)
				{
					this.FindZeroCrossings();
				}
				bool found = false;
				for (int i = this.ZeroCrossings.Length - 1; i >= 0; i--)
				{
					if (this.ZeroCrossings[i].Key < position)
					{
						position = this.ZeroCrossings[i].Key;
						found = true;
						break;
					}
				}
				if (!found)
				{
					position = limit;
				}
			}
			else
			{
				position--;
			}
			return Math.Max(position, limit);
		}

		/// <summary>
		/// The mirror of MovePrevious: the smallest crossing above position, or one step forward,
		/// never beyond limit.
		/// </summary>
		private int MoveNext(bool snap, int position, int limit)
		{
			if (snap)
			{
				if (this.ZeroCrossings == null)
				{
					this.FindZeroCrossings();
				}
				bool found = false;
				for (int i = 0; i < this.ZeroCrossings.Length; i++)
				{
					if (this.ZeroCrossings[i].Key > position)
					{
						position = this.ZeroCrossings[i].Key;
						found = true;
						break;
					}
				}
				if (!found)
				{
					position = limit;
				}
			}
			else
			{
				position++;
			}
			return Math.Min(position, limit);
		}

		/// <summary>
		/// Data must be copied before ZeroCrossings, because the Data setter clears the cache. Loop
		/// and Tone come over through MemberwiseClone.
		/// </summary>
		public SampleSlot Clone()
		{
			SampleSlot copy = (SampleSlot)this.MemberwiseClone();
			if (this.Data != null)
			{
				copy.Data = new byte[this.Data.Length];
				Array.Copy(this.Data, copy.Data, this.Data.Length);
			}
			if (this.ZeroCrossings != null)
			{
				copy.ZeroCrossings = new ModeSlot[this.ZeroCrossings.Length];
				Array.Copy(this.ZeroCrossings, copy.ZeroCrossings, this.ZeroCrossings.Length);
			}
			copy.savedLoops = (SampleRegion[])this.savedLoops.Clone();
			copy.PropertyChanged = null;
			return copy;
		}

		public override string ToString()
		{
			return this.Name;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void SetField<T>(ref T field, T value, string propertyName)
		{
			bool changed = field == null || !field.Equals(value);
			if (changed)
			{
				field = value;
				if (this.PropertyChanged != null)
				{
					this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
				}
			}
		}

		/// <summary>
		/// Save and ComputeTuning treat End to Length as the loop. Start is a separate position
		/// that editing keeps at or below End.
		/// </summary>
		public SampleRegion Loop = SampleRegion.Empty;

		public ToneDefaults Tone = ToneDefaults.Default;

		/// <summary>
		/// These eight entries back SaveSlot, LoadSlot, ClearSlot and IsSlotSet.
		/// </summary>
		private SampleRegion[] savedLoops = new SampleRegion[]
		{
			SampleRegion.Empty,
			SampleRegion.Empty,
			SampleRegion.Empty,
			SampleRegion.Empty,
			SampleRegion.Empty,
			SampleRegion.Empty,
			SampleRegion.Empty,
			SampleRegion.Empty
		};

		private bool inverted;

		private Permissions flags;

		private byte[] data;

		private ModeSlot[] zeroCrossings;

		private string name;
	}
}
