/*
 * Saves sample banks to their file format, loads them back and checks what must survive: entry
 * names, settings, sample data, loops and flags, plus the tone and inversion of preset samples.
 * Other tests check three more things. Data that is not a bank is refused and leaves the bank
 * empty. A padded memory image is filled up to the size limit, and a bank over that limit raises a
 * size error. Bank totals count a sample shared between entries only once.
 */
using System;
using System.IO;
using App.Sampling;
using NAudio.Wave;
using Xunit;

namespace WaveReX.Tests {
	public class BankTests {
		/// <summary>
		/// Builds a sine sample at 31250 Hz whose loop runs from 0 to the loopStart argument, which
		/// is stored as Loop.End. The high note is set seven semitones above the root.
		/// </summary>
		private static SampleSlot Slot(int count, double frequency, int loopStart, byte root, Permissions flags, bool inverted) {
			SampleSlot slot = Ui.Slot("Sample", Ui.Sine(count, frequency, 31250));
			slot.Loop.Id = 3;
			slot.Loop.Start = 0;
			slot.Loop.End = loopStart;
			slot.Tone = new ToneDefaults { RootNote = root, HighNote = (byte)(root + 7), Depth = 4, FineTune = -6, Level = -40, Width = 9, Pan = -2 };
			slot.Flags = flags;
			slot.Inverted = inverted;
			return slot;
		}

		private static SampleBank2 Entry(string name, Availability mode, Status settings, params SampleSlot[] samples) {
			SampleBank2 entry = new SampleBank2();
			entry.Name = name;
			entry.Mode = mode;
			entry.Settings = settings;
			foreach (SampleSlot slot in samples) {
				entry.Samples.Add(slot);
			}
			return entry;
		}

		/// <summary>
		/// Tone and inversion are compared only when the expected entry's mode is Disabled, the
		/// mode used here for presets; the wave entry is checked without them.
		/// </summary>
		private static void AssertSame(SampleBank2 expected, SampleBank2 actual) {
			Assert.Equal(expected.Name, actual.Name);
			Assert.Equal(expected.Settings, actual.Settings);
			Assert.Equal(expected.Samples.Count, actual.Samples.Count);
			for (int i = 0; i < expected.Samples.Count; i++) {
				SampleSlot slot = expected.Samples[i];
				SampleSlot loaded = actual.Samples[i];
				Assert.Equal(slot.Data, loaded.Data);
				Assert.Equal(slot.Loop, loaded.Loop);
				Assert.Equal(slot.Flags, loaded.Flags);
				if (expected.Mode == Availability.Disabled) {
					Assert.Equal(slot.Tone, loaded.Tone);
					Assert.Equal(slot.Inverted, loaded.Inverted);
				}
			}
		}

		[Fact]
		public void ABankComesBackFromItsFileWithSeparateAndSharedPresetsAndWaves() {
			SampleBank bank = new SampleBank();
			bank.SetName("Demo");
			bank.GetPresets().Add(Entry("Shared A", Availability.Disabled, Status.Active, Slot(300, 100, 150, 48, Permissions.Read | Permissions.Execute, false), Slot(200, 200, 50, 60, Permissions.Execute, true)));
			bank.GetPresets().Add(Entry("Piano", Availability.Disabled, Status.Inactive, Slot(500, 300, 250, 60, Permissions.Delete | Permissions.Execute, true), Slot(120, 400, 0, 72, Permissions.None, false)));
			bank.GetPresets().Add(Entry("Shared B", Availability.Disabled, Status.Active, Slot(300, 150, 150, 48, Permissions.Read | Permissions.Execute, false), Slot(200, 250, 50, 60, Permissions.Execute, true)));
			bank.GetWaves().Add(Entry("Saw", Availability.Enabled, Status.Inactive, Slot(512, 61, 0, 60, Permissions.Execute, false)));
			MemoryStream file = new MemoryStream();
			bank.Save(new BankFileStream(file));

			SampleBank loaded = new SampleBank();
			loaded.Load(new BankFileStream(new MemoryStream(file.ToArray())));

			Assert.Equal("Demo", loaded.GetName());
			// The loaded presets come back in name order, not in the order they were added.
			Assert.Equal(new[] { "Piano", "Shared A", "Shared B" }, new[] { loaded.GetPresets()[0].Name, loaded.GetPresets()[1].Name, loaded.GetPresets()[2].Name });
			for (int i = 0; i < 3; i++) {
				// Each position in the saved bank is compared with the same position in the loaded
				// bank.
				AssertSame(bank.GetPresets()[i], loaded.GetPresets()[i]);
			}
			AssertSame(bank.GetWaves()[0], loaded.GetWaves()[0]);
			// Loaded samples are named after their entry and their 1-based position, so the second
			// sample of "Piano" becomes "Piano 2".
			Assert.Equal("Piano 2", loaded.GetPresets()[0].Samples[1].Name);
		}

		[Fact]
		public void ASampleAddedFromAFileAndNeverSelectedIsSavedWithItsDataAndLoop() {
			string file = Path.Combine(Ui.NewFolder(), "Bass_E2.wav");
			short[] tone = Ui.Sine(7813, 82.41, 31250);
			Ui.WriteWave(file, new WaveFormat(31250, 16, 1), tone);
			SampleBank bank = new SampleBank();
			bank.AddEntry(Availability.Disabled);
			Assert.True(bank.GetPresets()[0].LoadSample(file));
			MemoryStream saved = new MemoryStream();
			bank.Save(new BankFileStream(saved));

			SampleBank loaded = new SampleBank();
			loaded.Load(new BankFileStream(new MemoryStream(saved.ToArray())));
			SampleSlot slot = Assert.Single(loaded.GetPresets()[0].Samples);
			Assert.Equal(Ui.Bytes(tone), slot.Data);
			// A sample loaded from a 7813-frame file gets loop start 0, end 7813 / 2 = 3906 by
			// integer division, and length 7813.
			Assert.Equal(new[] { 0, 3906, 7813 }, new[] { slot.Loop.Start, slot.Loop.End, slot.Loop.Length });
		}

		[Fact]
		public void AFileThatIsNotABankIsRefusedAndLeavesAnEmptyBank() {
			SampleBank bank = new SampleBank();
			bank.AddEntry(Availability.Disabled);
			// The 256 zero bytes are not in the bank format, so Load must throw. Afterwards the
			// entry added before the load must be gone and the bank must not be marked modified.
			ProtocolException error = Assert.Throws<ProtocolException>(() => bank.Load(new MemoryStream(new byte[256])));
			Assert.Equal("This is not a WaveReX bank file.", error.Message);
			Assert.Empty(bank.GetPresets());
			Assert.False(bank.IsModified());
		}

		[Fact]
		public void APaddedImageFillsTheMemoryAndABankTooLargeIsRefused() {
			SampleBank bank = new SampleBank();
			bank.GetWaves().Add(Entry("Saw", Availability.Enabled, Status.Inactive, Slot(512, 61, 0, 60, Permissions.Execute, false)));
			bank.SetMaxDataSize(8192);
			MemoryStream image = new MemoryStream();
			bank.Save(image, true);
			Assert.Equal(8192, image.Length);
			// The space after the data is filled with 0xFF up to the 8192-byte limit, so checking
			// the last byte checks the padding.
			Assert.Equal(0xFF, image.ToArray()[8191]);

			bank.GetWaves()[0].Samples[0].Data = new byte[8192];
			// An 8192-byte sample fills the limit on its own, so the whole image exceeds it, and
			// the exception reports both the actual and the expected length.
			SizeMismatchException error = Assert.Throws<SizeMismatchException>(() => bank.Save(new MemoryStream(), true));
			Assert.True(error.GetActualLength() > 8192);
			Assert.Equal(8192, error.GetExpectedLength());
		}

		[Fact]
		public void TotalsCountEachDistinctSampleOnce() {
			SampleBank bank = new SampleBank();
			SampleSlot kick = Ui.Slot("Kick", Ui.Sine(100, 100, 31250));
			bank.GetPresets().Add(Entry("One", Availability.Disabled, Status.Inactive, kick, Ui.Slot("Snare", Ui.Sine(50, 100, 31250))));
			bank.GetWaves().Add(Entry("Two", Availability.Enabled, Status.Inactive, kick.Clone()));
			bank.RecalculateTotals();
			// Kick has 100 values (200 bytes) and Snare has 50 values (100 bytes). The clone of
			// Kick in the wave entry adds nothing, giving 2 samples and 300 bytes.
			Assert.Equal(2, bank.GetTotalSampleCount());
			Assert.Equal(300, bank.GetTotalSampleBytes());
		}
	}
}
