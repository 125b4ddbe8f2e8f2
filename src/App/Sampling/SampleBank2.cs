/*
 * Loads audio files into a bank of SampleSlot entries, converting each to 16-bit mono PCM at 31250
 * Hz. LoadSample picks a reader by file extension. For the WaveFileReader path it also reads tone,
 * loop and extension values from a matching extra chunk. Slots without that chunk take their root
 * note from a note name found in the file name. Clone and CopyFrom give a bank its own deep copies
 * of the slots, and only Name raises PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using NAudio.Wave;
using Localization;

namespace App.Sampling
{
	public class SampleBank2 : INotifyPropertyChanged
	{
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				// SetField raises PropertyChanged only when the value differs, whereas the Mode
				// and Settings setters assign without notifying.
				this.SetField<string>(ref this.name, value, StringTable.GetString101());
			}
		}
		
		public Availability Mode
		{
			get
			{
				return this.mode;
			}
			set
			{
				this.mode = value;
			}
		}
		
		public Status Settings
		{
			get
			{
				return this.settings;
			}
			set
			{
				this.settings = value;
			}
		}
		
		/// <summary>
		/// Returns false only for an unrecognized extension, and exceptions from opening the file
		/// propagate to the caller. On success the new slot is appended to Samples.
		/// </summary>
		public bool LoadSample(string path)
		{
			SampleSlot slot = new SampleSlot();
			slot.Name = Path.GetFileNameWithoutExtension(path);
			bool hasSamplerChunk = false;
			string text = Path.GetExtension(path).ToLower();
			WaveStream source;
			// The lowercased extension selects one of three readers: WaveFileReader, a headerless
			// raw stream, or AiffFileReader (which serves two extensions).
			if (!(text == StringTable.GetString86()))
			{
				if (!(text == StringTable.GetString212()))
				{
					if (!(text == StringTable.GetString213()) && !(text == StringTable.GetString214()))
					{
						return false;
					}
					source = new AiffFileReader(path);
				}
				else
				{
					// Raw files carry no header, so they are read as 31250 Hz, 16-bit, mono.
					source = new RawSourceWaveStream(File.OpenRead(path), new WaveFormat(31250, 16, 1));
				}
			}
			else
			{
				source = new WaveFileReader(path);
				try
				{
					WaveFileReader reader = source as WaveFileReader;
					foreach (RiffChunk chunk in reader.ExtraChunks)
					{
						if (chunk.IdentifierAsString == StringTable.GetString243())
						{
							byte[] chunkData = reader.GetChunkData(chunk);
							// Chunk offsets: 12 is the root note, 16 is the fine tune and 28 is
							// the loop count. Loop records start at 36 and are 24 bytes each.
							// Every record overwrites Loop.End and Loop.Length, so the last
							// record's values are kept.
							slot.Tone.RootNote = (byte)BitConverter.ToInt32(chunkData, 12);
							slot.Tone.FineTune = (sbyte)BitConverter.ToInt32(chunkData, 16);
							int loopCount = BitConverter.ToInt32(chunkData, 28);
							int offset = 36;
							int i = 0;
							while (i < loopCount)
							{
								BitConverter.ToInt32(chunkData, offset);
								BitConverter.ToInt32(chunkData, offset + 4);
								slot.Loop.End = (int)BitConverter.ToUInt32(chunkData, offset + 8);
								slot.Loop.Length = (int)BitConverter.ToUInt32(chunkData, offset + 12);
								BitConverter.ToInt32(chunkData, offset + 16);
								BitConverter.ToInt32(chunkData, offset + 20);
								offset += 24;
								i++;
							}
							// Offset 32 holds the extra-data size. When it is 28 and enough bytes
							// remain, seven 4-byte fields after the loop records are read, in the
							// order SampleSlot.Save writes them.
							if (BitConverter.ToInt32(chunkData, 32) == 28 && chunkData.Length >= offset + 28)
							{
								slot.Tone.HighNote = (byte)BitConverter.ToInt32(chunkData, offset);
								slot.Flags = (Permissions)BitConverter.ToInt32(chunkData, offset + 4);
								slot.Inverted = BitConverter.ToInt32(chunkData, offset + 8) > 0;
								slot.Loop.Start = (int)BitConverter.ToUInt32(chunkData, offset + 12);
								slot.Tone.Level = (sbyte)BitConverter.ToInt32(chunkData, offset + 16);
								slot.Tone.Width = (sbyte)BitConverter.ToInt32(chunkData, offset + 20);
								slot.Tone.Pan = (sbyte)BitConverter.ToInt32(chunkData, offset + 24);
							}
							hasSamplerChunk = true;
						}
					}
				}
				catch (Exception)
				{
					// A parse failure, such as reading past a short chunk, restores all defaults
					// so no partial values survive. The name-based note detection then runs
					// instead.
					slot.Tone = ToneDefaults.Default;
					slot.Loop = SampleRegion.Empty;
					slot.Flags = Permissions.None;
					slot.Inverted = false;
					hasSamplerChunk = false;
				}
			}
			using (source)
			{
				// This format is 16-bit PCM mono, so a source that matches in rate, channels and
				// bits is copied without conversion.
				WaveFormat target = new WaveFormat(31250, 1);
				if (source.WaveFormat.SampleRate == target.SampleRate && source.WaveFormat.Channels == target.Channels && source.WaveFormat.BitsPerSample == target.BitsPerSample)
				{
					byte[] samples = new byte[source.Length];
					source.Read(samples, 0, samples.Length);
					slot.Data = samples;
				}
				else
				{
					byte[] original = new byte[source.Length];
					source.Read(original, 0, original.Length);
					// The source is tiled 64 times before resampling and only the first count
					// bytes are kept. The count is frames divided by ratio, times 2 bytes. For
					// example, one second at 44100 Hz mono gives 44100 frames; divided by the
					// ratio 1.4112 that is 31250, so 62500 bytes.
					byte[] repeated = new byte[original.Length * 64];
					for (int j = 0; j < 64; j++)
					{
						Array.Copy(original, 0, repeated, j * original.Length, original.Length);
					}
					using (ResamplingReader resampler = new ResamplingReader(new RawSourceWaveStream(repeated, 0, repeated.Length, source.WaveFormat), target))
					{
						double ratio = (double)source.WaveFormat.SampleRate / 31250.0;
						int count = Convert.ToInt32(source.Length / source.BlockAlign / ratio) * 2;
						byte[] converted = new byte[count];
						resampler.Read(converted, 0, count);
						slot.Data = converted;
						// Resampled slots have any note names stripped from their name, then a
						// note suffix derived from the new length is appended.
						slot.NormalizeName();
						slot.ResetName();
					}
				}
			}
			if (!hasSamplerChunk)
			{
				// A note name found in the file name sets RootNote, and HighNote becomes root plus
				// 11 capped at 127 (for example, 60 gives 71).
				MatchResult match = NoteTable.FindInName(slot.Name);
				if (match.Success)
				{
					slot.Tone.RootNote = match.Note;
					slot.Tone.HighNote = (byte)Math.Min(match.Note + 11, 127);
				}
			}
			// Default loop points are applied only if the loop has no range yet.
			slot.TryResetLoop(this.Mode);
			this.Samples.Add(slot);
			return true;
		}
		
		/// <summary>
		/// MemberwiseClone copies name, mode and settings. Subscribers are dropped so the clone
		/// never notifies the original's listeners, and each slot is deep-copied.
		/// </summary>
		public SampleBank2 Clone()
		{
			SampleBank2 bank = (SampleBank2)this.MemberwiseClone();
			bank.PropertyChanged = null;
			bank.Samples = new BindingList<SampleSlot>();
			foreach (SampleSlot slot in this.Samples)
			{
				bank.Samples.Add(slot.Clone());
			}
			return bank;
		}
		
		/// <summary>
		/// Cloning first means this bank shares no slot objects with other. Name goes through its
		/// setter and may notify, while replacing Samples does not.
		/// </summary>
		public void CopyFrom(SampleBank2 other)
		{
			SampleBank2 copy = other.Clone();
			this.Name = copy.Name;
			this.Mode = copy.Mode;
			this.Settings = copy.Settings;
			this.Samples = copy.Samples;
		}
		
		public override string ToString()
		{
			return this.Name;
		}
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// A null field always counts as changed, so assigning null over null still raises the
		/// event.
		/// </summary>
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
		
		public BindingList<SampleSlot> Samples = new BindingList<SampleSlot>();
		
		private Availability mode;
		
		private Status settings;
		
		private string name;
	}
}
