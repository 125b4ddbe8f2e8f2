/*
 * xUnit tests for the note table and sample slots. They check note lookup by name, by number, by a
 * name embedded in other text, and by a waveform's length at a sample rate. They check that a
 * slot's name loses an embedded note and gains the note its data's length implies. They also check
 * how flags change when added or removed.
 */
using App.Sampling;
using Xunit;

namespace WaveReX.Tests {
	public class NoteTests {
		[Fact]
		public void NotesAreFoundByNameNumberTextAndLength() {
			Assert.Equal(0, NoteTable.GetByName("C-1").Note);
			Assert.Equal("G9", NoteTable.GetByNote(127).Name);
			// Frequency is compared to six decimal places.
			Assert.Equal(440.0, NoteTable.GetByNote(69).Frequency, 6);
			Assert.Equal("C#4", NoteTable.FindInName("Piano_C#4").Name);
			// With C-1 as 0, E1 is 2 × 12 + 4 = 28.
			Assert.Equal(28, NoteTable.FindInName("Bass-E1 soft").Note);
			Assert.False(NoteTable.FindInName("Pad").Success);
			Assert.False(NoteTable.GetByName("H2").Success);
			// One cycle of 512 samples at 31250 Hz is about 61.04 Hz, which is nearest B1. At 71
			// samples the cycle is about 440.1 Hz, which is nearest A4.
			Assert.Equal("B1", NoteTable.FromLength(512, 31250).Name);
			Assert.Equal("A4", NoteTable.FromLength(71, 31250).Name);
		}

		[Fact]
		public void ASampleNameLosesItsNoteAndTakesTheNoteOfItsLength() {
			// The 61.03 Hz sine fills about one cycle over 512 samples, so the length points to B1
			// rather than the G#3 in the name.
			SampleSlot slot = Ui.Slot("Lead-G#3_soft", Ui.Sine(512, 61.03, 31250));
			Assert.Equal("Lead_soft", slot.GetBaseName());
			slot.NormalizeName();
			slot.ResetName();
			Assert.Equal("Lead_soft_B1", slot.Name);
		}

		[Fact]
		public void FlagsKeepLoopWithAnyOtherFlag() {
			SampleSlot slot = new SampleSlot();
			Assert.True(slot.AddFlags(Permissions.Read));
			Assert.Equal(Permissions.Read | Permissions.Execute, slot.Flags);
			Assert.False(slot.AddFlags(Permissions.Read));
			Assert.True(slot.AddFlags(Permissions.Delete));
			Assert.True(slot.RemoveFlags(Permissions.Read));
			Assert.Equal(Permissions.Delete | Permissions.Execute, slot.Flags);
			Assert.True(slot.RemoveFlags(Permissions.Delete));
			Assert.Equal(Permissions.None, slot.Flags);
			Assert.True(slot.AddFlags(Permissions.Write));
			Assert.True(slot.AddFlags(Permissions.Execute));
			Assert.Equal(Permissions.Execute, slot.Flags);
			Assert.True(slot.RemoveFlags(Permissions.Execute));
			Assert.Equal(Permissions.None, slot.Flags);
		}
	}
}
