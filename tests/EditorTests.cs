/*
 * Exercises the sample editor window on a single entry by calling its private event handlers. It
 * covers dropping files and folders, showing a selected sample's waveform and settings, playing
 * once or looped, and editing loop points and tone settings. It also covers saving a sample to a
 * wave file and loading it back, building octave waves, converting presets and pitch analysis. The
 * editor works on its own project, fetched with GetProject, so assertions read samples from there
 * rather than from the slots passed in. Playback audio goes to the file named in WAVEREX_SOUND so
 * it can be compared value by value.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using App.Sampling;
using NAudio.Wave;
using Xunit;

namespace WaveReX.Tests {
	public class EditorTests : IDisposable {
		/// <summary>
		/// Handed to each editor so that tests can poll the playback state directly.
		/// </summary>
		private readonly PlaybackEngine engine = new PlaybackEngine();

		private SampleEditorForm editor;

		public void Dispose() {
			Ui.StopWatching();
			if (editor != null) {
				editor.Close();
				editor.Dispose();
			}
		}

		/// <summary>
		/// Builds an entry of the given mode holding the slots in order, and shows a non-modal
		/// editor on it, kept in the field so Dispose can close it.
		/// </summary>
		private SampleEditorForm Open(Availability mode, params SampleSlot[] samples) {
			SampleBank2 entry = new SampleBank2();
			entry.Name = "Entry";
			entry.Mode = mode;
			foreach (SampleSlot slot in samples) {
				entry.Samples.Add(slot);
			}
			editor = new SampleEditorForm(entry, engine);
			editor.Show();
			return editor;
		}

		private SampleBank2 Bank() {
			return editor.GetProject();
		}

		private T Control<T>(string name) {
			return Ui.Get<T>(editor, name);
		}

		private void Select(int index) {
			Control<ListBox>("samplesList").SelectedIndex = index;
		}

		private void Click(string button) {
			Ui.Click(editor, button + "_Click");
		}

		/// <summary>
		/// Wraps the paths as a FileDrop data object with Copy both allowed and chosen, then calls
		/// the list's drop handler directly.
		/// </summary>
		private void Drop(params string[] paths) {
			DataObject data = new DataObject(DataFormats.FileDrop, paths);
			Ui.Call(editor, "samplesList_DragDrop", Control<ListBox>("samplesList"), new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
		}

		/// <summary>
		/// Reads the 16-bit value at byte offset i * 2 in machine byte order for each frame from
		/// the start index up to but not including the end index, and returns the largest. Because
		/// it starts at 0, an all-negative range returns 0.
		/// </summary>
		private static short Peak(byte[] data, int from, int to) {
			short peak = 0;
			for (int i = from; i < to; i++) {
				peak = Math.Max(peak, BitConverter.ToInt16(data, i * 2));
			}
			return peak;
		}

		private SampleSlot Named(string prefix) {
			// Single throws unless exactly one sample name starts with the prefix, so this also
			// catches a file that was added twice.
			return Bank().Samples.Single(slot => slot.Name.StartsWith(prefix));
		}

		[Fact]
		public void DroppingAFolderAddsItsWaveAiffAndRawFilesConverted() {
			string folder = Ui.NewFolder();
			short[] tone = Ui.Sine(3125, 261.63, 31250);
			Ui.WriteWave(Path.Combine(folder, "Piano_C4.wav"), new WaveFormat(31250, 16, 1), tone);
			Directory.CreateDirectory(Path.Combine(folder, "more"));
			Ui.WriteWave(Path.Combine(folder, "more", "Wide.wav"), new WaveFormat(44100, 16, 2), Ui.Sine(2 * 11025, 440, 88200));
			using (AiffFileWriter writer = new AiffFileWriter(Path.Combine(folder, "Organ.aiff"), new WaveFormat(31250, 16, 1))) {
				writer.Write(Ui.Bytes(tone), 0, tone.Length * 2);
			}
			File.WriteAllBytes(Path.Combine(folder, "Bass_E2.raw"), Ui.Bytes(tone));
			File.WriteAllText(Path.Combine(folder, "notes.txt"), "not audio");
			Open(Availability.Disabled);

			// The drop must take the four sound files, including the one in the subfolder, and
			// skip the text file.
			Drop(folder);

			Assert.Equal(4, Bank().Samples.Count);
			SampleSlot piano = Named("Piano_C4");
			Assert.Equal(Ui.Bytes(tone), piano.Data);
			// A name ending in a note sets the root: C4 gives 60, with the high note 71, eleven
			// above it, and Bass_E2 gives 40.
			Assert.Equal(60, piano.Tone.RootNote);
			Assert.Equal(71, piano.Tone.HighNote);
			Assert.Equal(Ui.Bytes(tone), Named("Organ").Data);
			Assert.Equal(Ui.Bytes(tone), Named("Bass_E2").Data);
			Assert.Equal(40, Named("Bass_E2").Tone.RootNote);
			SampleSlot wide = Named("Wide");
			// 11025 stereo frames at 44100 Hz last 0.25 s. At 31250 Hz that is 7812.5 frames, kept
			// as 7812 mono frames, or 15624 bytes.
			Assert.Equal(2 * 7812, wide.Data.Length);
			Assert.InRange(Peak(wide.Data, 1000, 7000), 15500, 17000);
		}

		[Fact]
		public void AWaveTakesOneSampleOnly() {
			string folder = Ui.NewFolder();
			Ui.WriteWave(Path.Combine(folder, "Saw.wav"), new WaveFormat(31250, 16, 1), Ui.Sine(512, 61.03, 31250));
			Open(Availability.Enabled);
			Assert.True(Control<Button>("addButton").Enabled);
			Drop(Path.Combine(folder, "Saw.wav"));
			Assert.Single(Bank().Samples);
			// Once the wave entry holds its single sample, the add button turns off.
			Assert.False(Control<Button>("addButton").Enabled);
		}

		[Fact]
		public void SelectingASampleDrawsItAndShowsItsSettings() {
			SampleSlot slot = Ui.Slot("Lead", Ui.Sine(2000, 100, 31250));
			slot.Loop.Start = 10;
			slot.Loop.End = 500;
			slot.Loop.Length = 1900;
			slot.Tone = new ToneDefaults { RootNote = 57, HighNote = 64, FineTune = -7, Level = -20, Pan = 5, Width = -3 };
			slot.Flags = Permissions.Read | Permissions.Execute;
			// Slot index 2 is the third loop memory, so slot3Button must show as set while
			// slot1Button does not.
			slot.SaveSlot(2);
			Open(Availability.Disabled, slot);
			Select(0);
			// GetPoints is reached by reflection, and a non-empty list shows that the waveform was
			// drawn.
			Assert.NotEmpty((System.Collections.ICollection)Ui.Call(Control<Chart>("waveformChart").Series[0].Points, "GetPoints"));
			Assert.Equal("Waveform (click to play)", Control<GroupBox>("waveformGroup").Text);
			Assert.Equal(new[] { "10", "500", "1900" }, new[] { Control<TextBox>("loopStartTextBox").Text, Control<TextBox>("loopEndTextBox").Text, Control<TextBox>("sampleEndTextBox").Text });
			// Counting C4 as 60, root 57 reads A3 and high note 64 reads E4.
			Assert.Equal("A3", Control<ComboBox>("rootNoteComboBox").Text);
			Assert.Equal("E4", Control<ComboBox>("highNoteComboBox").Text);
			Assert.Equal(new decimal[] { -7, -20, 5, -3 }, new[] { Control<NumericUpDown>("fineTuneUpDown").Value, Control<NumericUpDown>("levelUpDown").Value, Control<NumericUpDown>("panUpDown").Value, Control<NumericUpDown>("widthUpDown").Value });
			Assert.True(Control<CheckBox>("countInCheckBox").Checked);
			Assert.False(Control<CheckBox>("lightCheckBox").Checked);
			Assert.Equal(SystemColors.ControlDark, Control<Button>("slot3Button").BackColor);
			Assert.NotEqual(SystemColors.ControlDark, Control<Button>("slot1Button").BackColor);
		}

		/// <summary>
		/// Reads the played file, requires 31250 Hz mono, and returns its 16-bit values.
		/// </summary>
		private short[] Played(string file) {
			using (WaveFileReader reader = new WaveFileReader(file)) {
				Assert.Equal(31250, reader.WaveFormat.SampleRate);
				Assert.Equal(1, reader.WaveFormat.Channels);
				byte[] data = new byte[reader.Length];
				int read = reader.Read(data, 0, data.Length);
				short[] samples = new short[read / 2];
				Buffer.BlockCopy(data, 0, samples, 0, read);
				return samples;
			}
		}

		[Fact]
		public void AClickPlaysTheSampleOnceOrWithItsLoopUntilTheNextClick() {
			string sound = Path.Combine(Ui.NewFolder(), "played.wav");
			Environment.SetEnvironmentVariable("WAVEREX_SOUND", sound);
			// 300 values at 312.5 Hz and 31250 Hz make exactly three cycles of 100 values each.
			short[] tone = Ui.Sine(300, 312.5, 31250);
			SampleSlot slot = Ui.Slot("Beep", tone);
			slot.Loop.Start = 20;
			slot.Loop.End = 100;
			slot.Loop.Length = 250;
			Open(Availability.Disabled, slot);
			Select(0);

			Click("waveformChart");
			// Without looping, playback stops on its own after the whole sample, and the file's
			// first 300 values must match it.
			Assert.True(Ui.WaitFor(() => engine.GetState() == NAudio.Wave.PlaybackState.Stopped));
			Assert.Equal(tone, Played(sound).Take(tone.Length));

			// With filterCheckBox checked, a click plays the loop until the next click, and the
			// box stays disabled while playing.
			Control<CheckBox>("filterCheckBox").Checked = true;
			Click("waveformChart");
			Assert.Equal(NAudio.Wave.PlaybackState.Playing, engine.GetState());
			Assert.False(Control<CheckBox>("filterCheckBox").Enabled);
			// 20 ms at 31250 Hz is 625 values, which is more than the 530 values checked below.
			System.Threading.Thread.Sleep(20);
			Click("waveformChart");
			Assert.Equal(NAudio.Wave.PlaybackState.Stopped, engine.GetState());
			Assert.True(Control<CheckBox>("filterCheckBox").Enabled);
			short[] looped = Played(sound);
			// Playback first runs from Loop.Start 20 to Loop.Length 250, which is 230 values.
			// After that it repeats from Loop.End 100 to 250, which is 150 values per pass.
			Assert.Equal(tone.Skip(20).Take(230), looped.Take(230));
			Assert.Equal(tone.Skip(100).Take(150), looped.Skip(230).Take(150));
			Assert.Equal(tone.Skip(100).Take(150), looped.Skip(380).Take(150));
		}

		[Fact]
		public void LoopPointsFollowTypingNudgingSwappingAndMemories() {
			// 1000 values at 312.5 Hz have a period of 100 values, and root 69 is A4 at 440 Hz.
			SampleSlot original = Ui.Slot("Flute", Ui.Sine(1000, 312.5, 31250));
			original.Tone.RootNote = 69;
			Open(Availability.Disabled, original);
			Select(0);
			SampleSlot slot = Bank().Samples[0];
			TextBox start = Control<TextBox>("loopStartTextBox");
			TextBox loop = Control<TextBox>("loopEndTextBox");
			NumericUpDown fineTune = Control<NumericUpDown>("fineTuneUpDown");

			Control<TextBox>("sampleEndTextBox").Text = "1000";
			// With the sample ending at 1000, a loop from 930 is 70 values long, so it plays at
			// 31250 / 70 ≈ 446.4 Hz. That is about 25 cents above 440 Hz, so the fine tune is set
			// to -25.
			loop.Text = "930";
			Assert.Equal(930, slot.Loop.End);
			Assert.Equal(-25, slot.Tone.FineTune);
			Assert.Equal(-25, fineTune.Value);
			Assert.Equal(Form.DefaultForeColor, fineTune.ForeColor);
			// A 210-value loop leaves the fine tune at -25.
			loop.Text = "790";
			Assert.Equal(-25, slot.Tone.FineTune);
			slot.Tone.RootNote = 60;
			loop.Text = "930";
			// Against root C4 at 261.6 Hz, the 446.4 Hz loop is far off, so the fine tune is
			// expected at -120 and the box turns dark red.
			Assert.Equal(-120, slot.Tone.FineTune);
			Assert.Equal(Color.DarkRed, fineTune.ForeColor);

			start.Text = "0";
			// Without zero-crossing snapping, the forward button moves the start by one value.
			Ui.Call(editor, "adjustButton_Click", Control<Button>("loopStartForwardButton"), EventArgs.Empty);
			Assert.Equal("1", start.Text);
			Control<CheckBox>("zeroCrossingCheckBox").Checked = true;
			// With snapping on, forward jumps to the next zero crossing, which is 50 in this
			// 100-value sine, and back returns to 1.
			Ui.Call(editor, "adjustButton_Click", Control<Button>("loopStartForwardButton"), EventArgs.Empty);
			Assert.Equal(50, slot.Loop.Start);
			Ui.Call(editor, "adjustButton_Click", Control<Button>("loopStartBackButton"), EventArgs.Empty);
			Assert.Equal(1, slot.Loop.Start);

			// Swap exchanges the start value 1 with the end value 930.
			Click("swapButton");
			Assert.Equal(930, slot.Loop.Start);
			Assert.Equal(1, slot.Loop.End);

			Button memory = Control<Button>("slot1Button");
			// The first click on an empty memory stores the current loop and highlights the
			// button. A click on a stored memory restores start 930, end 1 and length 1000,
			// replacing the values typed in between.
			Ui.Call(editor, "slotButton_Click", memory, EventArgs.Empty);
			Assert.Equal(SystemColors.ControlDark, memory.BackColor);
			start.Text = "5";
			loop.Text = "6";
			Ui.Call(editor, "slotButton_Click", memory, EventArgs.Empty);
			Assert.Equal(new[] { 930, 1, 1000 }, new[] { slot.Loop.Start, slot.Loop.End, slot.Loop.Length });
			Assert.Equal("930", start.Text);
			// The memory was stored on the editor's copy, so the slot passed in never gets it.
			Assert.False(original.IsSlotSet((int)memory.Tag));
		}

		[Fact]
		public void NotesAndSettingsChangeTheSelectedSampleAndSharedFlagsAllOfThem() {
			SampleSlot low = Ui.Slot("Pad_G3", Ui.Sine(400, 100, 31250));
			SampleSlot high = Ui.Slot("Pad_C5", Ui.Sine(400, 100, 31250));
			high.Tone.RootNote = 72;
			Open(Availability.Disabled, low, high);
			// With nothing selected, root detection and the inverted box leave both samples
			// unchanged.
			Select(-1);
			Click("detectRootButton");
			Control<CheckBox>("invertedCheckBox").Checked = true;
			Assert.Equal(new byte[] { 60, 72 }, Bank().Samples.Select(slot => slot.Tone.RootNote));
			Select(0);
			// The samples are fetched again from the editor's project after selecting.
			low = Bank().Samples[0];
			high = Bank().Samples[1];

			Click("detectRootButton");
			// Root detection reads the note from the name, so Pad_G3 gives 55.
			Assert.Equal(55, low.Tone.RootNote);
			Click("fitHighNoteButton");
			// The high note is fitted to 71, one below the next sample's root of 72.
			Assert.Equal(71, low.Tone.HighNote);
			Control<NumericUpDown>("levelUpDown").Value = -12;
			Control<NumericUpDown>("panUpDown").Value = 8;
			Control<NumericUpDown>("widthUpDown").Value = -4;
			Control<NumericUpDown>("fineTuneUpDown").Value = 30;
			Assert.Equal(new sbyte[] { -12, 8, -4, 30 }, new[] { low.Tone.Level, low.Tone.Pan, low.Tone.Width, low.Tone.FineTune });
			Control<CheckBox>("invertedCheckBox").Checked = true;
			Assert.True(low.Inverted);
			// Once the sample is inverted, the high note shows the root G3 and can no longer be
			// changed.
			Assert.Equal("G3", Control<ComboBox>("highNoteComboBox").Text);
			Assert.False(Control<ComboBox>("highNoteComboBox").Enabled);

			// In shared mode the settings become Active, and a flag change is applied to every
			// sample.
			Control<RadioButton>("sharedRadio").Checked = true;
			Assert.Equal(Status.Active, Bank().Settings);
			CheckBox option = Control<CheckBox>("countInCheckBox");
			option.Checked = true;
			Ui.Call(editor, "flagCheckBox_Click", option, EventArgs.Empty);
			Assert.Equal(Permissions.Read | Permissions.Execute, low.Flags);
			Assert.Equal(Permissions.Read | Permissions.Execute, high.Flags);
			// In separate mode the settings become Inactive, and a flag change touches only the
			// selected sample, so high keeps Read | Execute.
			Control<RadioButton>("separateRadio").Checked = true;
			Assert.Equal(Status.Inactive, Bank().Settings);
			CheckBox loop = Control<CheckBox>("lightCheckBox");
			loop.Checked = true;
			Ui.Call(editor, "flagCheckBox_Click", loop, EventArgs.Empty);
			Assert.Equal(Permissions.Execute, low.Flags);
			Assert.Equal(Permissions.Read | Permissions.Execute, high.Flags);
		}

		[Fact]
		public void TheDeleteKeyRemovesTheSelectedSample() {
			Open(Availability.Disabled, Ui.Slot("One", Ui.Sine(100, 100, 31250)), Ui.Slot("Two", Ui.Sine(100, 100, 31250)));
			Select(0);
			// Delete on the list removes the selected first sample, leaving only "Two".
			Ui.Call(editor, "samplesList_KeyDown", Control<ListBox>("samplesList"), new KeyEventArgs(Keys.Delete));
			Assert.Equal("Two", Assert.Single(Bank().Samples).Name);
		}

		[Fact]
		public void ASavedSampleComesBackWithEverySetting() {
			SampleSlot slot = Ui.Slot("Strings", Ui.Sine(1000, 250, 31250));
			slot.Loop.Start = 12;
			slot.Loop.End = 300;
			slot.Loop.Length = 990;
			slot.Tone = new ToneDefaults { RootNote = 57, HighNote = 66, FineTune = -9, Level = -30, Width = 7, Pan = -11, Depth = 5 };
			slot.Flags = Permissions.Write | Permissions.Delete | Permissions.Execute;
			slot.Inverted = true;
			string file = Path.Combine(Ui.NewFolder(), "Strings.wav");
			Assert.True(slot.Save(file));
			// Bytes 4 to 7 hold the RIFF chunk size, which is the file length minus the 8-byte
			// RIFF header.
			Assert.Equal(new FileInfo(file).Length - 8, BitConverter.ToUInt32(File.ReadAllBytes(file), 4));
			Assert.Equal(1000u * 32000, BitConverter.ToUInt32(File.ReadAllBytes(file), 52));

			SampleBank2 entry = new SampleBank2();
			// Loading back must restore the name from the file name, along with the data, loop,
			// tone, flags and inversion.
			Assert.True(entry.LoadSample(file));
			SampleSlot loaded = Assert.Single(entry.Samples);
			Assert.Equal("Strings", loaded.Name);
			Assert.Equal(slot.Data, loaded.Data);
			Assert.Equal(slot.Loop, loaded.Loop);
			Assert.Equal(slot.Tone, loaded.Tone);
			Assert.Equal(slot.Flags, loaded.Flags);
			Assert.True(loaded.Inverted);
		}

		[Fact]
		public void BuildOctavesMakesEightTunedWavesFromOneCycle() {
			// 600 values at 31250 / 600 Hz make exactly one full cycle.
			Open(Availability.Disabled, Ui.Slot("Saw", Ui.Sine(600, 31250.0 / 600, 31250)));
			Assert.True(Control<Button>("buildOctavesButton").Enabled);
			Select(0);
			Control<CheckBox>("zeroCrossingCheckBox").Checked = true;
			// Snapping the sample end back to a zero crossing gives a length of 301.
			Ui.Call(editor, "adjustButton_Click", Control<Button>("sampleEndBackButton"), EventArgs.Empty);
			Assert.Equal(301, Bank().Samples[0].Loop.Length);
			// Build makes eight waves one octave apart, B1 to B8. Each has half the bytes of the
			// one before, from 1024 bytes (512 values) for B1 down to 8 bytes for B8.
			Click("buildOctavesButton");
			string[] notes = { "B1", "B2", "B3", "B4", "B5", "B6", "B7", "B8" };
			string[] highs = { "F2", "F3", "F4", "F5", "F6", "F7", "F8", "F9" };
			sbyte[] tunings = { 14, 16, 17, 19, 20, 22, 23, 25 };
			Assert.Equal(8, Bank().Samples.Count);
			for (int i = 0; i < 8; i++) {
				SampleSlot slot = Bank().Samples[i];
				Assert.Equal(1024 >> i, slot.Data.Length);
				Assert.Equal("Saw_" + notes[i], slot.Name);
				Assert.Equal(NoteTable.GetByName(notes[i]).Note, slot.Tone.RootNote);
				Assert.Equal(NoteTable.GetByName(highs[i]).Note, slot.Tone.HighNote);
				Assert.Equal(tunings[i], slot.Tone.FineTune);
				Assert.Equal(Permissions.Execute, slot.Flags);
				// Each wave loops over its second half, with start at half its values and length
				// equal to all of them. For example, 1024 bytes gives start 256 and length 512.
				Assert.Equal(new[] { slot.Data.Length / 4, 0, slot.Data.Length / 2 }, new[] { slot.Loop.Start, slot.Loop.End, slot.Loop.Length });
			}
			Assert.InRange(Peak(Bank().Samples[0].Data, 0, 512), 15000, 17500);
			Select(0);
			Ui.Call(editor, "adjustButton_Click", Control<Button>("sampleEndBackButton"), EventArgs.Empty);
			// Snapping the end of the first built wave back lands near its middle, between 250 and
			// 262 of its 512 values.
			Assert.InRange(Bank().Samples[0].Loop.Length, 250, 262);
		}

		[Fact]
		public void ConvertSharesThePresetWithWaveSetups() {
			Open(Availability.Disabled, Ui.Slot("Organ_B1", Ui.Sine(512, 61.03, 31250)), Ui.Slot("Organ_B2", Ui.Sine(256, 122.07, 31250)));
			// Convert makes the preset shared and strips the note suffix from its name. It also
			// sets roots and high notes from the sample names and flags every sample Execute only.
			Click("convertButton");
			Assert.Equal(Status.Active, Bank().Settings);
			Assert.True(Control<RadioButton>("sharedRadio").Checked);
			Assert.Equal("Organ", Control<TextBox>("nameTextBox").Text);
			Assert.Equal(NoteTable.GetByName("B1").Note, Bank().Samples[0].Tone.RootNote);
			Assert.Equal(NoteTable.GetByName("F3").Note, Bank().Samples[1].Tone.HighNote);
			Assert.All(Bank().Samples, slot => Assert.Equal(Permissions.Execute, slot.Flags));
		}

		[Fact]
		public void AnalyzeShowsThePitchOfTheSelectedSample() {
			// Quiet is all zeros, so analysis can find no pitch in it.
			Open(Availability.Disabled, Ui.Slot("Tone", Ui.Sine(15625, 196, 31250)), Ui.Slot("Quiet", new short[15625]));
			Select(0);
			Click("analyzeButton");
			// The labels are expected to read 96 to 100 Hz, note G2, and an offset within 30
			// cents.
			Assert.InRange(double.Parse(Control<Label>("frequencyLabel").Text), 96, 100);
			Assert.Equal("G2", Control<Label>("noteLabel").Text);
			Assert.InRange(int.Parse(Control<Label>("centsLabel").Text), -30, 30);
			PitchAnalyzer analyzer = new PitchAnalyzer(20, 4500);
			analyzer.SetDetailed(true);
			analyzer.SetSampleRate(31250);
			// One second at 98 Hz, scaled to floats between -1 and 1, must give G2 for every
			// detailed result.
			analyzer.Analyze(Ui.Sine(31250, 98, 31250).Select(value => value / 32768f).ToArray(), 0);
			Assert.NotEmpty(analyzer.GetResults());
			Assert.All(analyzer.GetResults(), result => Assert.Equal("G2", NoteTable.GetByNote(result.GetNote()).Name));
			float[] frame = Ui.Sine(4000, 3000, 31250).Select(value => value / 32768f).ToArray();
			PitchTracker tracker = new PitchTracker(31250, 20, 8000, 0.01f);
			// Detecting the pitch of a 3000 Hz frame must finish within 10 seconds.
			Assert.True(System.Threading.Tasks.Task.Run(() => tracker.DetectPitch(frame, frame, frame.Length)).Wait(10000));

			Select(1);
			// The label is set beforehand so the test can see that analysing silence leaves it
			// untouched.
			Control<Label>("noteLabel").Text = "none";
			Click("analyzeButton");
			Assert.Equal("none", Control<Label>("noteLabel").Text);
		}
	}
}
