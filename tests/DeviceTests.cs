/*
 * Drives the main window with its device taken from the file named in WAVEREX_DEVICE. Each test
 * starts with that file empty, deletes or recreates it to unplug and replug the device, and reads
 * it back to see what an upload wrote. WAVEREX_PROTECTED and WAVEREX_MEMORY_SIZE set the device's
 * protected state and memory size. Dispose clears all three variables so that one test's settings
 * do not reach the next.
 */
using System;
using System.IO;
using System.Windows.Forms;
using App.Sampling;
using Xunit;

namespace WaveReX.Tests {
	public class DeviceTests : IDisposable {
		private readonly string memory;

		private MainForm form;

		public DeviceTests() {
			memory = Path.Combine(Ui.NewFolder(), "memory.bin");
			File.WriteAllBytes(memory, new byte[0]);
			Environment.SetEnvironmentVariable("WAVEREX_DEVICE", memory);
		}

		public void Dispose() {
			Ui.StopWatching();
			// OpenForms is copied first because closing a form changes that collection while it is
			// being enumerated.
			foreach (Form open in new System.Collections.ArrayList(Application.OpenForms)) {
				if (open is Splash) {
					open.Close();
				}
			}
			if (form != null) {
				form.Dispose();
			}
			Environment.SetEnvironmentVariable("WAVEREX_DEVICE", null);
			Environment.SetEnvironmentVariable("WAVEREX_PROTECTED", null);
			Environment.SetEnvironmentVariable("WAVEREX_MEMORY_SIZE", null);
		}

		private ComboBox Devices() {
			return Ui.Get<ComboBox>(form, "patchComboBox");
		}

		private Button Upload() {
			return Ui.Get<Button>(form, "uploadButton");
		}

		private SampleBank Bank(int bytes) {
			SampleBank bank = Ui.Get<SampleBank>(form, "bank");
			bank.AddEntry(Availability.Enabled);
			// Uses bytes / 2 sixteen-bit values, so the sample has the requested size: 20000 bytes
			// gives 10000 values.
			bank.GetWaves()[0].Samples.Add(Ui.Slot("Saw", Ui.Sine(bytes / 2, 61, 31250)));
			return bank;
		}

		[Fact]
		public void TheDeviceBoxFollowsPluggingAndUnplugging() {
			form = new MainForm();
			Assert.Equal("WaveReX 0001", Devices().Text);
			Assert.True(Upload().Enabled);
			object device = Devices().Items[0];
			// A reload where nothing changed must keep the very same item object, not create a new
			// one for the same device.
			Ui.Click(form, "ReloadTimer_Tick");
			Assert.Same(device, Devices().Items[0]);
			File.Delete(memory);
			Ui.Click(form, "ReloadTimer_Tick");
			Assert.Empty(Devices().Items);
			Assert.False(Upload().Enabled);
			File.WriteAllBytes(memory, new byte[0]);
			Ui.Click(form, "ReloadTimer_Tick");
			Assert.Single(Devices().Items);
			Assert.True(Upload().Enabled);
		}

		[Fact]
		public void AProtectedDeviceShowsAMessageAndCannotBeUploadedTo() {
			Environment.SetEnvironmentVariable("WAVEREX_PROTECTED", "1");
			System.Collections.Generic.List<string> titles = new System.Collections.Generic.List<string>();
			// Answers the message boxes with OK and records each title, so the test can check that
			// all of them were the protected-device notice.
			Ui.WhenModal(box => {
				titles.Add(box.Text);
				box.DialogResult = DialogResult.OK;
			}, true);
			form = new MainForm();
			Assert.NotEmpty(titles);
			Assert.All(titles, title => Assert.Equal("Protected device", title));
			Assert.Equal("WaveReX 0001", Devices().Text);
			Assert.False(Upload().Enabled);
		}

		[Fact]
		public void UploadWritesThePaddedBankInBlocksAndShowsTheTime() {
			form = new MainForm();
			SampleBank bank = Bank(20000);
			Ui.Click(form, "UploadButton_Click");
			Label status = Ui.Get<Label>(form, "uploadStatusLabel");
			Assert.True(Ui.WaitFor(() => status.Text.Length > 0));
			Assert.StartsWith("Upload finished in ", status.Text);
			Assert.Equal(100, Ui.Get<ProgressBar>(form, "uploadProgressBar").Value);
			MemoryStream image = new MemoryStream();
			// The expected image is the bank saved with padding to the default 524288-byte memory,
			// and it must match the written file byte for byte.
			bank.Save(image, true);
			Assert.Equal(524288, image.Length);
			Assert.Equal(image.ToArray(), File.ReadAllBytes(memory));
			Assert.True(Upload().Enabled);
		}

		[Fact]
		public void ABankLargerThanTheMemoryShowsItsSize() {
			Environment.SetEnvironmentVariable("WAVEREX_MEMORY_SIZE", "8192");
			form = new MainForm();
			// 9000 bytes is more than the 8192-byte memory set above, so the upload stops at the
			// size message before anything is written.
			Bank(9000);
			string title = null;
			Ui.WhenModal(box => {
				title = box.Text;
				box.DialogResult = DialogResult.OK;
			});
			Ui.Click(form, "UploadButton_Click");
			Assert.Equal(form.Text, title);
			Assert.True(Upload().Enabled);
			Assert.Equal(string.Empty, Ui.Get<Label>(form, "uploadStatusLabel").Text);
			Assert.Empty(File.ReadAllBytes(memory));
		}

		[Fact]
		public void AFailedTransferShowsTheFailure() {
			form = new MainForm();
			Bank(1000);
			// Deleting the device file after the form has found the device makes the transfer
			// itself fail.
			File.Delete(memory);
			Ui.Click(form, "UploadButton_Click");
			Label status = Ui.Get<Label>(form, "uploadStatusLabel");
			Assert.True(Ui.WaitFor(() => status.Text.Length > 0));
			Assert.Equal("Upload failed.", status.Text);
		}
	}
}
