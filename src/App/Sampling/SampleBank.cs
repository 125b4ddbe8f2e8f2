using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;

namespace App.Sampling {
	internal static class Program {
		[STAThread]
		private static void Main() {
			global::System.Windows.Forms.Application.EnableVisualStyles();
			global::System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
			global::System.Windows.Forms.Application.Run(new MainForm());
		}
	}
}
namespace App.Sampling {
	internal class DeviceUploader {
		public struct UploadPacket {
			public PatchHeader Identity;
			public StartChunk Start;
			public TableChunk Table;
			public DataChunk Data;
			public UploadPacket(bool o) {
				Identity = default(PatchHeader);
				Identity.RiffId = Localization.StringTable.GetString245().ToCharArray();
				Identity.WaveId = Localization.StringTable.GetString246().ToCharArray();
				Start = new StartChunk(false);
				Start.Payload = Localization.StringTable.GetString247().ToCharArray();
				Start.Size = 16u;
				Table = new TableChunk();
				Table.Payload = Localization.StringTable.GetString243().ToCharArray();
				Table.Size = 0u;
				Table.Sampler.Manufacturer = 0u;
				Table.Sampler.Product = 0u;
				Table.Sampler.PitchFraction = 0;
				Table.Sampler.SmpteFormat = 0u;
				Table.Sampler.SmpteOffset = 0u;
				Table.Sampler.SamplerDataSize = 0u;
				Table.Sampler.Loops = new Segment[1];
				Table.Sampler.Loops[0].CuePointId = 0u;
				Table.Sampler.Loops[0].Type = 0u;
				Table.Sampler.Loops[0].Fraction = 0u;
				Table.Sampler.Loops[0].PlayCount = 0u;
				Data = new DataChunk();
				Data.Payload = Localization.StringTable.GetString248().ToCharArray();
				Data.Blocks = new Fragment[1];
			}
		}
		public class ChunkBase {
			public char[] Payload;

			public uint Size;
		}
		public class StartChunk : ChunkBase {
			public ToneInfo Format;

			public StartChunk(bool o = false) {
				Format = default(ToneInfo);
			}

			public struct ToneInfo {
				public short FormatTag;

				public short Channels;

				public uint SampleRate;

				public uint ByteRate;

				public short BlockAlign;

				public short BitsPerSample;
			}
		}
		public class TableChunk : ChunkBase {
			public TableInfo Sampler;

			public TableChunk() {
				Sampler = default(TableInfo);
			}

			internal struct TableInfo {
				public uint Manufacturer;

				public uint Product;

				public uint SamplePeriod;

				public uint UnityNote;

				public int PitchFraction;

				public uint SmpteFormat;

				public uint SmpteOffset;

				public uint LoopCount;

				public uint SamplerDataSize;

				public Segment[] Loops;

				public uint ExtHighNote;

				public uint ExtFlags;

				public uint ExtInverted;

				public uint ExtStart;

				public int ExtLevel;

				public int ExtWidth;

				public int ExtPan;
			}
		}
		public class DataChunk : ChunkBase {
			public Fragment[] Blocks;
		}
		public struct Segment {
			public uint CuePointId;

			public uint Type;

			public uint LoopStart;

			public uint LoopEnd;

			public uint Fraction;

			public uint PlayCount;
		}
		public struct Fragment {
			public byte[] Bytes;
		}
		public enum Lookup {
			Code1 = 1,
			Code2 = 2,
			Code3 = 3,
			Code5 = 5,
			Code6 = 6,
			Code7 = 7,
			Code16 = 16,
			Code17,
			Code18 = 18,
			Code19,
			Code20 = 20,
			Code21 = 21,
			Code22 = 22,
			Code23 = 23,
			Code32 = 32,
			Code33 = 33,
			Code34 = 34,
			Code35 = 35,
			Code36 = 36,
			Code37 = 37,
			Code38 = 38,
			Code48 = 48,
			Code49 = 49,
			Code51 = 51,
			Code52 = 52,
			Code53 = 53,
			Code54 = 54,
			Code55 = 55,
			Code56 = 56,
			Code57 = 57,
			Code58 = 58,
			Code80 = 80,
			Code85 = 85,
			Code105 = 105,
			Code512 = 512,
			Code514 = 514,
			Code515 = 515,
			Code768 = 768,
			Code4096 = 4096,
			Code4097 = 4097,
			Code4098 = 4098,
			Code4099 = 4099,
			Code4100 = 4100
		}
		internal struct PatchHeader {
			public char[] RiffId;

			public uint FileSize;

			public char[] WaveId;
		}
	}
}
namespace App.Sampling {
	internal partial class UploadController {
		private const Patch.Kind DefaultKind = Patch.Kind.Primary;

		private const int VendorId = 1155;

		private const int ProductId = 41633;

		private const string DeviceName = "WaveReX";

		private BindingList<Patch> patches;

		private Patch selected;

		private DeviceList<Patch> devices;

		private BackgroundWorker worker;

		private ProgressChangedEventHandler progressChanged;

		private RunWorkerCompletedEventHandler workerCompleted;

		public BindingList<Patch> GetPatches() {
			return patches;
		}

		private void SetPatches(BindingList<Patch> value) {
			patches = value;
		}

		private Patch GetSelected() {
			return selected;
		}

		private void SetSelected(Patch value) {
			selected = value;
		}

		public UploadController() {
			devices = new DeviceList<Patch>();
			SetPatches(devices.GetDevices());
			worker = new BackgroundWorker();
			worker.WorkerReportsProgress = true;
			worker.WorkerSupportsCancellation = true;
			worker.ProgressChanged += new ProgressChangedEventHandler(OnProgressChanged);
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnWorkerCompleted);
			worker.DoWork += new DoWorkEventHandler(OnDoWork);
			Reload();
		}

		public void AddProgressChanged(ProgressChangedEventHandler handler) {
			ProgressChangedEventHandler current = progressChanged;
			ProgressChangedEventHandler expected;
			do {
				expected = current;
				ProgressChangedEventHandler value = (ProgressChangedEventHandler)Delegate.Combine(expected, handler);
				current = Interlocked.CompareExchange(ref progressChanged, value, expected);
			}
			while ((object)current != expected);
		}

		public void RemoveProgressChanged(ProgressChangedEventHandler handler) {
			ProgressChangedEventHandler current = progressChanged;
			ProgressChangedEventHandler expected;
			do {
				expected = current;
				ProgressChangedEventHandler value = (ProgressChangedEventHandler)Delegate.Remove(expected, handler);
				current = Interlocked.CompareExchange(ref progressChanged, value, expected);
			}
			while ((object)current != expected);
		}

		public void AddWorkerCompleted(RunWorkerCompletedEventHandler handler) {
			RunWorkerCompletedEventHandler current = workerCompleted;
			RunWorkerCompletedEventHandler expected;
			do {
				expected = current;
				RunWorkerCompletedEventHandler value = (RunWorkerCompletedEventHandler)Delegate.Combine(expected, handler);
				current = Interlocked.CompareExchange(ref workerCompleted, value, expected);
			}
			while ((object)current != expected);
		}

		public void RemoveWorkerCompleted(RunWorkerCompletedEventHandler handler) {
			RunWorkerCompletedEventHandler current = workerCompleted;
			RunWorkerCompletedEventHandler expected;
			do {
				expected = current;
				RunWorkerCompletedEventHandler value = (RunWorkerCompletedEventHandler)Delegate.Remove(expected, handler);
				current = Interlocked.CompareExchange(ref workerCompleted, value, expected);
			}
			while ((object)current != expected);
		}

		public void Reload() {
			devices.Refresh(VendorId, ProductId);
			if (GetSelected() != null && !devices.GetDevices().Contains(GetSelected())) {
				SetSelected(null);
			}
		}

		public void Select(Patch patch) {
			SetSelected(patch);
		}

		public void Upload(byte[] data) {
			worker.RunWorkerAsync(data);
		}

		private void OnDoWork(object sender, DoWorkEventArgs e) {
			byte[] data = e.Argument as byte[];
			worker.ReportProgress(0);
			if (GetSelected() == null) {
				e.Result = false;
				return;
			}
			try {
				GetSelected().SendCommand(false, 3, 0, 0, null);
			}
			catch {
			}
			try {
				GetSelected().SetTimeout(1, 750);
				GetSelected().SendCommand(false, 2, 0, 0, null);
				int chunkSize = 8192;
				for (int i = 0; i < data.Length / chunkSize; i++) {
					byte[] chunk = new byte[chunkSize];
					Array.Copy(data, i * chunkSize, chunk, 0, chunkSize);
					GetSelected().Write(1, chunk);
					worker.ReportProgress(100 * i / (data.Length / chunkSize));
				}
				GetSelected().SendCommand(false, 3, 0, 0, null);
			}
			catch {
				e.Result = false;
				return;
			}
			worker.ReportProgress(100);
			e.Result = true;
		}

		private void OnProgressChanged(object sender, ProgressChangedEventArgs e) {
			progressChanged(this, e);
		}

		private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			workerCompleted(this, e);
		}
	}
}
namespace App.Sampling {
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[DebuggerNonUserCode]
	internal class ImageResources {
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal ImageResources() {
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager Manager {
			get {
				if (resourceMan == null) {
					resourceMan = new ResourceManager("A.I", typeof(ImageResources).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}

		internal static Bitmap GetAddBitmap() {
			return (Bitmap)Manager.GetObject(Localization.StringTable.GetString215(), resourceCulture);
		}

		internal static Icon GetAppIcon() {
			return (Icon)Manager.GetObject(Localization.StringTable.GetString216(), resourceCulture);
		}

		internal static Bitmap GetRemoveBitmap() {
			return (Bitmap)Manager.GetObject(Localization.StringTable.GetString217(), resourceCulture);
		}

		internal static Bitmap GetLogoBitmap() {
			return (Bitmap)Manager.GetObject(Localization.StringTable.GetString218(), resourceCulture);
		}

		internal static Bitmap GetBadgeBitmap() {
			return (Bitmap)Manager.GetObject(Localization.StringTable.GetString219(), resourceCulture);
		}
	}
}
namespace App.Sampling {
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.5.0.0")]
	internal sealed class AppSettings : ApplicationSettingsBase {
		private static AppSettings defaultInstance = (AppSettings)SettingsBase.Synchronized(new AppSettings());

		public static AppSettings Instance() {
			return defaultInstance;
		}
	}
}
namespace App.Sampling {
	[Serializable]
	public class ProtocolException : Exception {
		public ProtocolException() {
		}

		public ProtocolException(string message) : base(message) {
		}

		public ProtocolException(string message, Exception inner) : base(message, inner) {
		}

		protected ProtocolException(SerializationInfo info, StreamingContext context) : base(info, context) {
		}
	}
}
namespace App.Sampling {
	[Serializable]
	public class SizeMismatchException : Exception {
		private int actualLength;

		private int expectedLength;

		public int GetActualLength() {
			return actualLength;
		}

		private void SetActualLength(int value) {
			actualLength = value;
		}

		public int GetExpectedLength() {
			return expectedLength;
		}

		private void SetExpectedLength(int value) {
			expectedLength = value;
		}

		public SizeMismatchException(int actual, int expected) : base(Localization.StringTable.GetString32()) {
			SetActualLength(actual);
			SetExpectedLength(expected);
		}

		protected SizeMismatchException(SerializationInfo info, StreamingContext context) : base(info, context) {
		}
	}
}
namespace App.Sampling {
	public class SampleBank {
		public const int MidiBaudRate = 31250;

		private string name;

		private BindingList<SampleBank2> presets;

		private BindingList<SampleBank2> waves;

		private int maxDataSize;

		private int totalSampleBytes;

		private int totalSampleCount;

		private bool modified;

		private const int HeaderSize = 64;

		private const int PresetRecordSize = 14;

		private const int WaveRecordSize = 12;

		private const int ZoneRecordSize = 10;

		public string GetName() {
			return name;
		}

		public void SetName(string value) {
			name = value;
		}

		public BindingList<SampleBank2> GetPresets() {
			return presets;
		}

		private void SetPresets(BindingList<SampleBank2> value) {
			presets = value;
		}

		public BindingList<SampleBank2> GetWaves() {
			return waves;
		}

		private void SetWaves(BindingList<SampleBank2> value) {
			waves = value;
		}

		public int GetMaxDataSize() {
			return maxDataSize;
		}

		public void SetMaxDataSize(int value) {
			maxDataSize = value;
		}

		public int GetTotalSampleBytes() {
			return totalSampleBytes;
		}

		private void SetTotalSampleBytes(int value) {
			totalSampleBytes = value;
		}

		public int GetTotalSampleCount() {
			return totalSampleCount;
		}

		private void SetTotalSampleCount(int value) {
			totalSampleCount = value;
		}

		public bool IsModified() {
			return modified;
		}

		public void SetModified(bool value) {
			modified = value;
			if (GetPresets().Count == 0 && GetWaves().Count == 0) {
				modified = false;
			}
		}

		public SampleBank() {
			SetName(Localization.StringTable.GetString77());
			SetPresets(new BindingList<SampleBank2>());
			SetWaves(new BindingList<SampleBank2>());
			SetMaxDataSize(524288);
		}

		public void Clear() {
			SetName(Localization.StringTable.GetString77());
			GetPresets().Clear();
			GetWaves().Clear();
			SetModified(false);
		}

		public void RecalculateTotals() {
			SetTotalSampleBytes(0);
			SetTotalSampleCount(0);
			List<string> names = new List<string>();
			foreach (SampleBank2 preset in GetPresets()) {
				foreach (SampleSlot sample in preset.Samples) {
					if (!names.Contains(sample.Name)) {
						names.Add(sample.Name);
						SetTotalSampleBytes(GetTotalSampleBytes() + sample.Data.Length);
						SetTotalSampleCount(GetTotalSampleCount() + 1);
					}
				}
			}
			foreach (SampleBank2 wave in GetWaves()) {
				foreach (SampleSlot sample in wave.Samples) {
					if (!names.Contains(sample.Name)) {
						names.Add(sample.Name);
						SetTotalSampleBytes(GetTotalSampleBytes() + sample.Data.Length);
						SetTotalSampleCount(GetTotalSampleCount() + 1);
					}
				}
			}
		}

		public void AddEntry(Availability mode) {
			if (mode == Availability.Disabled) {
				SampleBank2 preset = new SampleBank2();
				preset.Name = Localization.StringTable.GetString220() + (GetPresets().Count + 1).ToString();
				preset.Mode = mode;
				preset.Settings = Status.Inactive;
				GetPresets().Add(preset);
			}
			else {
				if (mode != Availability.Enabled) {
					return;
				}
				SampleBank2 wave = new SampleBank2();
				wave.Name = Localization.StringTable.GetString221() + (GetWaves().Count + 1).ToString();
				wave.Mode = mode;
				wave.Settings = Status.Inactive;
				GetWaves().Add(wave);
			}
			SetModified(true);
		}

		public void Load(Stream stream) {
			Clear();
			ASCIIEncoding encoding = new ASCIIEncoding();
			BinaryReader reader = new BinaryReader(stream, encoding, leaveOpen: true);
			stream.Position = 0L;
			if (encoding.GetString(reader.ReadBytes(4)) != Localization.StringTable.GetString222()) {
				throw new ProtocolException(Localization.StringTable.GetString223());
			}
			reader.ReadUInt16();
			SetName(encoding.GetString(reader.ReadBytes(10)).TrimEnd());
			int presetOffset = reader.ReadInt32();
			int presetCount = reader.ReadUInt16();
			reader.ReadUInt16();
			int waveOffset = reader.ReadInt32();
			int waveCount = reader.ReadUInt16();
			reader.ReadUInt16();
			int zoneOffset = reader.ReadInt32();
			reader.ReadUInt16();
			reader.ReadUInt16();
			int blockOffset = reader.ReadInt32();
			reader.ReadUInt16();
			reader.ReadUInt16();
			int sharedLength = 0;
			int sharedIndex = 0;
			for (int i = 0; i < presetCount; i++) {
				SampleBank2 preset = new SampleBank2();
				preset.Mode = Availability.Disabled;
				stream.Position = presetOffset * 2 + i * PresetRecordSize;
				int firstZone = reader.ReadUInt16();
				byte flags = reader.ReadByte();
				byte zoneCount = reader.ReadByte();
				preset.Name = encoding.GetString(reader.ReadBytes(10)).TrimEnd();
				bool shared = (flags & 2) == 2;
				preset.Settings = shared ? Status.Active : Status.Inactive;
				for (int j = firstZone; j < firstZone + zoneCount; j++) {
					SampleSlot sample = new SampleSlot();
					stream.Position = zoneOffset * 2 + j * ZoneRecordSize;
					int blockIndex = reader.ReadInt16();
					sample.Tone.HighNote = reader.ReadByte();
					sample.Tone.Depth = reader.ReadSByte();
					sample.Tone.FineTune = reader.ReadSByte();
					byte rootNote = reader.ReadByte();
					sample.Tone.RootNote = (byte)(rootNote & 0x7F);
					sample.Inverted = (rootNote & 0x80) != 0;
					sample.Tone.Level = reader.ReadSByte();
					sample.Tone.Width = reader.ReadSByte();
					sample.Tone.Pan = reader.ReadSByte();
					reader.ReadSByte();
					int blockPosition = blockOffset * 2 + blockIndex * 14;
					int sharedShift = sharedLength * sharedIndex / 2;
					ReadSampleBlock(reader, sample, blockPosition, shared, sharedShift);
					if (shared && sharedIndex == 0) {
						sharedLength += sample.Data.Length;
					}
					sample.Name = string.Format(Localization.StringTable.GetString224(), preset.Name, j - firstZone + 1);
					preset.Samples.Add(sample);
				}
				if (shared) {
					sharedIndex++;
				}
				GetPresets().Add(preset);
			}
			for (int k = 0; k < waveCount; k++) {
				SampleBank2 wave = new SampleBank2();
				wave.Mode = Availability.Enabled;
				stream.Position = waveOffset * 2 + k * WaveRecordSize;
				int blockIndex = reader.ReadUInt16();
				wave.Name = encoding.GetString(reader.ReadBytes(10)).TrimEnd();
				SampleSlot sample = new SampleSlot();
				int blockPosition = blockOffset * 2 + blockIndex * 14;
				ReadSampleBlock(reader, sample, blockPosition, false, 0);
				sample.Name = wave.Name;
				wave.Samples.Add(sample);
				GetWaves().Add(wave);
			}
		}

		public void Save(Stream stream, bool pad = false) {
			SortPresets(GetPresets());
			int sharedStart = -1;
			int sharedCount = 0;
			int sharedZones = 0;
			for (int i = 0; i < GetPresets().Count; i++) {
				if (GetPresets()[i].Settings == Status.Active) {
					sharedStart = i;
					sharedCount = GetPresets().Count - i;
					sharedZones = GetPresets()[i].Samples.Count;
					break;
				}
			}
			int position = 32;
			List<SampleBlock> blocks = new List<SampleBlock>();
			List<ZoneRecord> zones = new List<ZoneRecord>();
			List<PresetRecord> presetRecords = new List<PresetRecord>(GetPresets().Count);
			List<WaveRecord> waveRecords = new List<WaveRecord>(GetWaves().Count);
			if (sharedCount > 0) {
				int sharedLength = 0;
				for (int j = 0; j < sharedZones - 1; j++) {
					SampleSlot sample = GetPresets()[sharedStart].Samples[j];
					sharedLength += sample.Data.Length;
					zones.Add(new ZoneRecord(blocks.Count, sample));
					blocks.Add(new SampleBlock(position, sample, true));
					position += sample.Data.Length / 2;
				}
				SampleSlot last = GetPresets()[sharedStart].Samples[sharedZones - 1];
				sharedLength += last.Data.Length;
				zones.Add(new ZoneRecord(blocks.Count, last));
				SampleBlock sharedBlock = new SampleBlock(position, last, true, sharedLength * (sharedCount - 1));
				blocks.Add(sharedBlock);
				position += last.Data.Length / 2;
				int copyOffset = last.Data.Length;
				for (int k = sharedStart + 1; k < GetPresets().Count; k++) {
					foreach (SampleSlot item in GetPresets()[k].Samples) {
						Array.Copy(item.Data, 0, sharedBlock.Data, copyOffset, item.Data.Length);
						copyOffset += item.Data.Length;
						position += item.Data.Length / 2;
					}
				}
			}
			foreach (SampleBank2 preset in GetPresets()) {
				if (preset.Samples.Count == 0) {
					continue;
				}
				if (preset.Settings == Status.Active) {
					presetRecords.Add(new PresetRecord(0, preset));
				}
				else {
					if (preset.Settings != Status.Inactive) {
						continue;
					}
					presetRecords.Add(new PresetRecord(zones.Count, preset));
					foreach (SampleSlot sample in preset.Samples) {
						zones.Add(new ZoneRecord(blocks.Count, sample));
						blocks.Add(new SampleBlock(position, sample));
						position += sample.Data.Length / 2;
					}
				}
			}
			foreach (SampleBank2 wave in GetWaves()) {
				if (wave.Samples.Count != 0) {
					waveRecords.Add(new WaveRecord(blocks.Count, wave));
					blocks.Add(new SampleBlock(position, wave.Samples[0]));
					position += wave.Samples[0].Data.Length / 2;
				}
			}
			stream.Position = 0L;
			ASCIIEncoding encoding = new ASCIIEncoding();
			BinaryWriter writer = new BinaryWriter(stream, encoding, leaveOpen: true);
			writer.Write(encoding.GetBytes(Localization.StringTable.GetString222()));
			writer.Write((ushort)15);
			writer.Write(PadName(encoding, GetName()));
			int offset = position;
			writer.Write(offset);
			writer.Write((ushort)presetRecords.Count);
			writer.Write((ushort)(presetRecords.Count - sharedCount));
			offset += presetRecords.Count * PresetRecordSize / 2;
			writer.Write(offset);
			writer.Write((ushort)waveRecords.Count);
			writer.Write((ushort)0);
			offset += waveRecords.Count * WaveRecordSize / 2;
			writer.Write(offset);
			writer.Write((ushort)zones.Count);
			writer.Write((ushort)0);
			offset += zones.Count * ZoneRecordSize / 2;
			writer.Write(offset);
			writer.Write((ushort)blocks.Count);
			writer.Write((ushort)0);
			while (stream.Position < HeaderSize) {
				writer.Write((byte)0);
			}
			foreach (SampleBlock block in blocks) {
				writer.Write(block.Data);
			}
			foreach (PresetRecord record in presetRecords) {
				writer.Write(record.Offset);
				writer.Write(record.Kind);
				writer.Write(record.ZoneCount);
				writer.Write(PadName(encoding, record.Name));
			}
			foreach (WaveRecord record in waveRecords) {
				writer.Write(record.Offset);
				writer.Write(PadName(encoding, record.Name));
			}
			foreach (ZoneRecord zone in zones) {
				writer.Write(zone.Offset);
				writer.Write(zone.HighNote);
				writer.Write(zone.Depth);
				writer.Write(zone.FineTune);
				writer.Write(zone.RootNote);
				writer.Write(zone.Level);
				writer.Write(zone.Width);
				writer.Write(zone.Pan);
				writer.Write((byte)0);
			}
			foreach (SampleBlock block in blocks) {
				writer.Write(block.Index);
				writer.Write(block.DataOffset);
				writer.Write((ushort)(block.DataEnd & 0xFFFF));
				writer.Write((byte)(block.DataEnd >> 16));
				writer.Write(block.Kind);
				writer.Write(block.LoopEnd);
			}
			if (pad) {
				while (stream.Position < GetMaxDataSize()) {
					writer.Write(byte.MaxValue);
				}
			}
			if (pad && stream.Position > GetMaxDataSize()) {
				throw new SizeMismatchException((int)stream.Position, GetMaxDataSize());
			}
		}

		private static void ReadSampleBlock(BinaryReader reader, SampleSlot sample, int position, bool shared, int shift) {
			reader.BaseStream.Position = position;
			sample.Loop.Id = reader.ReadUInt16();
			sample.Loop.Start = reader.ReadInt32();
			sample.Loop.End = reader.ReadUInt16();
			sample.Loop.End |= reader.ReadByte() << 16;
			sample.Flags = (Permissions)reader.ReadByte();
			sample.Loop.Length = reader.ReadInt32();
			if (!shared) {
				sample.Loop.Start -= 2;
			}
			sample.Loop.Start += shift;
			sample.Loop.End += shift;
			sample.Loop.Length += shift;
			int baseOffset = Math.Min(sample.Loop.Start, sample.Loop.End);
			sample.Loop.Start -= baseOffset;
			sample.Loop.End -= baseOffset;
			sample.Loop.Length -= baseOffset;
			reader.BaseStream.Position = baseOffset * 2;
			sample.Data = reader.ReadBytes(sample.Loop.Length * 2);
		}

		private static void SortPresets(IList<SampleBank2> list) {
			int pass = 0;
			int count = list.Count;
			bool swapped = true;
			while (pass < count - 1 && swapped) {
				swapped = false;
				for (int i = 1; i < count - pass; i++) {
					if (list[i - 1].Settings == Status.Active && list[i].Settings == Status.Inactive) {
						SampleBank2 value = list[i - 1];
						list[i - 1] = list[i];
						list[i] = value;
						swapped = true;
					}
				}
			}
		}

		private static byte[] PadName(Encoding encoding, string name, int length = 10) {
			string text = name.TrimEnd();
			if (text.Length > length) {
				text = text.Substring(0, length);
			}
			if (text.Length < length) {
				text = text.PadRight(length);
			}
			return encoding.GetBytes(text);
		}

		private struct PresetRecord {
			public ushort Offset;

			public byte Kind;

			public byte ZoneCount;

			public string Name;

			public PresetRecord(int offset, SampleBank2 preset) {
				Offset = (ushort)offset;
				Kind = (byte)(preset.Settings == Status.Active ? 2 : 0);
				ZoneCount = (byte)preset.Samples.Count;
				Name = preset.Name;
			}
		}

		private struct WaveRecord {
			public ushort Offset;

			public string Name;

			public WaveRecord(int offset, SampleBank2 wave) {
				Offset = (ushort)offset;
				Name = wave.Name;
			}
		}

		private struct ZoneRecord {
			public ushort Offset;

			public byte HighNote;

			public sbyte Depth;

			public sbyte FineTune;

			public byte RootNote;

			public sbyte Level;

			public sbyte Width;

			public sbyte Pan;

			public ZoneRecord(int offset, SampleSlot sample) {
				Offset = (ushort)offset;
				HighNote = sample.Tone.HighNote;
				Depth = sample.Tone.Depth;
				FineTune = sample.Tone.FineTune;
				RootNote = (byte)((sample.Tone.RootNote & 0x7F) | (sample.Inverted ? 0x80 : 0));
				Level = sample.Tone.Level;
				Width = sample.Tone.Width;
				Pan = sample.Tone.Pan;
			}
		}

		private struct SampleBlock {
			public ushort Index;

			public int DataOffset;

			public int DataEnd;

			public byte Kind;

			public int LoopEnd;

			public byte[] Data;

			public SampleBlock(int offset, SampleSlot sample, bool shared = false, int extra = 0) {
				Index = (ushort)sample.Loop.Id;
				DataOffset = sample.Loop.Start + offset + (shared ? 0 : 2);
				DataEnd = sample.Loop.End + offset;
				Kind = (byte)sample.Flags;
				LoopEnd = sample.Loop.Length + offset;
				Data = new byte[sample.Data.Length + extra];
				Array.Copy(sample.Data, Data, sample.Data.Length);
			}
		}
	}
}
namespace App.Sampling {
	public struct SampleRegion {
		public int Id;

		public int Start;

		public int End;

		public int Length;

		public static readonly SampleRegion Empty = new SampleRegion {
			Id = 0,
			Start = -1,
			End = -1,
			Length = -1
		};

		public bool HasRange() {
			if (Start != -1 && End != -1) {
				return Length != -1;
			}
			return false;
		}
	}
	public struct ToneDefaults {
		public byte HighNote;

		public sbyte Depth;

		public sbyte FineTune;

		public byte RootNote;

		public sbyte Level;

		public sbyte Width;

		public sbyte Pan;

		public static readonly ToneDefaults Default = new ToneDefaults {
			HighNote = NoteTable.GetByName(Localization.StringTable.GetString225()).Note,
			Depth = 5,
			FineTune = 0,
			RootNote = NoteTable.GetByName(Localization.StringTable.GetString226()).Note,
			Level = 0,
			Width = 0,
			Pan = 0
		};
	}
}
