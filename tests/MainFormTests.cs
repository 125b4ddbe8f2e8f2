/*
 * Drives the main window with no device configured. The tests cover startup behind the splash, the
 * new-bank prompt, adding, removing, moving and copying presets, editing an entry through the
 * modal editor, and opening the web page from the logo. Handlers are called by name through Ui.
 * Dispose closes any leftover splash before disposing the form.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using App.Sampling;
using Xunit;

namespace WaveReX.Tests {
	public class MainFormTests : IDisposable {
		private readonly MainForm form;

		public MainFormTests() {
			// Clearing WAVEREX_DEVICE first stops a value left by another test from giving this
			// form a device.
			Environment.SetEnvironmentVariable("WAVEREX_DEVICE", null);
			form = new MainForm();
		}

		public void Dispose() {
			Ui.StopWatching();
			foreach (Form open in new System.Collections.ArrayList(Application.OpenForms)) {
				if (open is Splash) {
					open.Close();
				}
			}
			form.Dispose();
		}

		private SampleBank Bank() {
			return Ui.Get<SampleBank>(form, "bank");
		}

		private DropListBox Presets() {
			return Ui.Get<DropListBox>(form, "presetsListBox");
		}

		[Fact]
		public void StartShowsTheSplashThenAnEmptyMainWindow() {
			form.Show();
			// Show brings up the splash first, and the main window becomes visible only
			// afterwards.
			Assert.False(form.Visible);
			Assert.True(Ui.WaitFor(() => form.Visible));
			Assert.Matches(@"^WaveReX [0-9]+\.[0-9]+\.[0-9]+$", form.Text);
			Assert.Empty(Presets().Items);
			Assert.Empty(Ui.Get<DropListBox>(form, "wavesListBox").Items);
			Assert.Equal("0", Ui.Get<Label>(form, "sampleCountValue").Text);
			Assert.Equal("0", Ui.Get<Label>(form, "sampleBytesValue").Text);
		}

		[Fact]
		public void NewAsksBeforeDroppingUnsavedChanges() {
			Ui.Click(form, "AddPresetButton_Click");
			// Answering No at the unsaved-changes prompt keeps the preset. Answering Yes clears
			// the bank and leaves it unmodified.
			Ui.Answer(DialogResult.No);
			Ui.Click(form, "NewButton_Click");
			Assert.Single(Bank().GetPresets());
			Ui.Answer(DialogResult.Yes);
			Ui.Click(form, "NewButton_Click");
			Assert.Empty(Bank().GetPresets());
			Assert.False(Bank().IsModified());
		}

		[Fact]
		public void AddAndRemoveEntries() {
			Ui.Click(form, "AddPresetButton_Click");
			Ui.Click(form, "AddPresetButton_Click");
			Ui.Click(form, "AddWaveButton_Click");
			// New entries are numbered separately in each list, and the preset added last is
			// selected.
			Assert.Equal(new[] { "Preset 1", "Preset 2" }, new[] { Bank().GetPresets()[0].Name, Bank().GetPresets()[1].Name });
			Assert.Equal("Wave 1", Bank().GetWaves()[0].Name);
			Assert.Equal(1, Presets().SelectedIndex);
			Ui.Click(form, "RemovePresetButton_Click");
			Assert.Equal("Preset 1", Assert.Single(Bank().GetPresets()).Name);
			Presets().SelectedIndex = 0;
			// The Delete key removes the selected entry just as the remove button does, and the
			// bank is left marked modified.
			Ui.Call(form, "ListBoxKeyDown", Presets(), new KeyEventArgs(Keys.Delete));
			Assert.Empty(Bank().GetPresets());
			Assert.True(Bank().IsModified());
		}

		[Fact]
		public void CtrlArrowsMoveAndDroppingCopiesOverTheTarget() {
			form.Show();
			Assert.True(Ui.WaitFor(() => form.Visible));
			Ui.Click(form, "AddPresetButton_Click");
			Ui.Click(form, "AddPresetButton_Click");
			Ui.Click(form, "AddPresetButton_Click");
			BindingList<SampleBank2> presets = Bank().GetPresets();
			presets[0].Samples.Add(Ui.Slot("Kick", Ui.Sine(100, 100, 31250)));
			Presets().ClearSelected();
			Presets().SelectedIndex = 0;
			// Ctrl+Down moves the selected preset one place down. The waits, whose condition never
			// becomes true, pause about 100 ms between moves.
			Ui.Call(Presets(), "OnKeyDown", new KeyEventArgs(Keys.Down | Keys.Control));
			Ui.WaitFor(() => false, 100);
			Ui.Call(Presets(), "OnKeyDown", new KeyEventArgs(Keys.Down | Keys.Control));
			Ui.WaitFor(() => false, 100);
			Assert.Equal(new[] { "Preset 2", "Preset 3", "Preset 1" }, new[] { presets[0].Name, presets[1].Name, presets[2].Name });
			// After two moves, Preset 1 is last and the selection has followed it to index 2.
			Assert.Equal(new[] { 2 }, new System.Collections.Generic.List<int>(System.Linq.Enumerable.Cast<int>(Presets().SelectedIndices)));
			Ui.Call(Presets(), "OnKeyDown", new KeyEventArgs(Keys.Up | Keys.Control));
			Ui.WaitFor(() => false, 100);
			Ui.Call(Presets(), "OnKeyDown", new KeyEventArgs(Keys.Up | Keys.Control));
			Ui.WaitFor(() => false, 100);
			Assert.Equal("Preset 1", presets[0].Name);

			// Dropping a preset onto its own position changes nothing.
			Ui.Call(form, "ListBoxDragDrop", Presets(), new DropListBox.ItemDroppedEventArgs(Presets(), presets[0], 0, 0));
			Assert.Equal("Preset 1", presets[0].Name);
			// Dropping position 0 onto position 2 overwrites that entry with a copy whose samples
			// are new objects.
			Ui.Call(form, "ListBoxDragDrop", Presets(), new DropListBox.ItemDroppedEventArgs(Presets(), presets[0], 0, 2));
			Assert.Equal("Preset 1", presets[2].Name);
			Assert.Equal("Kick", presets[2].Samples[0].Name);
			Assert.NotSame(presets[0].Samples[0], presets[2].Samples[0]);
			// Two presets now hold equal Kick samples, yet the count shows 1 because totals count
			// each distinct sample once.
			Assert.Equal("1", Ui.Get<Label>(form, "sampleCountValue").Text);
		}

		[Fact]
		public void TheEditorChangesTheEntryOnOkOnly() {
			Ui.Click(form, "AddPresetButton_Click");
			SampleBank2 preset = Bank().GetPresets()[0];
			Ui.WhenModal(editor => {
				Ui.Get<TextBox>(editor, "nameTextBox").Text = "Cancelled";
				Ui.Get<Button>(editor, "cancelButton").PerformClick();
			});
			// Return opens the modal editor on the selected preset, and Cancel discards the name
			// typed there.
			Ui.Call(form, "ListBoxKeyDown", Presets(), new KeyEventArgs(Keys.Return));
			Assert.Equal("Preset 1", preset.Name);

			Ui.WhenModal(editor => {
				Ui.Get<TextBox>(editor, "nameTextBox").Text = "Strings";
				((SampleEditorForm)editor).GetProject().Samples.Add(Ui.Slot("Strings 1", Ui.Sine(200, 100, 31250)));
				Ui.Get<Button>(editor, "okButton").PerformClick();
			});
			// OK applies the new name and the added sample to the preset, and the byte total
			// becomes 400 for the sample's 200 values.
			Ui.Call(form, "ListBoxKeyDown", Presets(), new KeyEventArgs(Keys.Return));
			Assert.Equal("Strings", preset.Name);
			Assert.Equal("Strings 1", Assert.Single(preset.Samples).Name);
			Assert.Equal("400", Ui.Get<Label>(form, "sampleBytesValue").Text);
		}

		[Fact]
		public void TheLogoOpensTheWebPageWithTheSystemOpener() {
			string folder = Ui.NewFolder();
			string opener = Path.Combine(folder, "xdg-open");
			// A script named xdg-open, placed first on PATH, writes its first argument to a file
			// named opened beside it. That file shows which address the form handed to the system
			// opener.
			File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" > \"$(dirname \"$0\")/opened\"\n");
			System.Diagnostics.Process.Start("chmod", "+x " + opener).WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
			try {
				Ui.Click(form, "LogoPictureBox_Click");
				Assert.True(Ui.WaitFor(() => File.Exists(Path.Combine(folder, "opened"))));
			}
			finally {
				// PATH is restored in finally, so a failed wait does not leave the script first on
				// PATH for later tests.
				Environment.SetEnvironmentVariable("PATH", path);
			}
			Assert.Equal("https://example.com/", File.ReadAllText(Path.Combine(folder, "opened")).Trim());
		}
	}
}
