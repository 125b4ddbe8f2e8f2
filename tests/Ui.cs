/*
 * Test helpers that drive forms through reflection, answer modal dialogs from a background
 * watcher, and wait while pumping messages. They also build sine data, WAV files and sample slots.
 * Tests run one at a time, so the shared generation counter and the open-form list belong to one
 * test at a time.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.Sampling;
using NAudio.Wave;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace WaveReX.Tests {
	internal static class Ui {
		/// <summary>
		/// Instance members only, public or not, so tests can reach private fields and handlers.
		/// </summary>
		private const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		public static T Get<T>(object target, string field) {
			return (T)target.GetType().GetField(field, Members).GetValue(target);
		}

		/// <summary>
		/// The wrapped exception is unwrapped so tests see the handler's own exception type.
		/// </summary>
		public static object Call(object target, string method, params object[] arguments) {
			try {
				return target.GetType().GetMethod(method, Members).Invoke(target, arguments);
			}
			catch (TargetInvocationException e) {
				throw e.InnerException;
			}
		}

		/// <summary>
		/// The target is passed as sender with empty event args, matching the usual handler
		/// signature.
		/// </summary>
		public static void Click(object target, string handler) {
			Call(target, handler, target, EventArgs.Empty);
		}

		/// <summary>
		/// Each watcher captures this value at its start and quits once StopWatching changes it.
		/// </summary>
		private static int generation;

		public static void StopWatching() {
			Interlocked.Increment(ref generation);
		}

		/// <summary>
		/// Polls every 25 ms for up to 400 rounds, about 10 s. It acts on the first modal form with
		/// a handle that it has not seen yet, or on each such form when every is true. BeginInvoke
		/// runs the action on the form's own thread.
		/// </summary>
		public static void WhenModal(Action<Form> act, bool every = false) {
			int watch = generation;
			System.Collections.Generic.HashSet<Form> handled = new System.Collections.Generic.HashSet<Form>();
			Thread watcher = new Thread(() => {
				for (int i = 0; i < 400 && watch == generation; i++) {
					Thread.Sleep(25);
					try {
						foreach (Form form in Application.OpenForms) {
							if (form.Modal && form.IsHandleCreated && handled.Add(form)) {
								form.BeginInvoke(new Action(() => act(form)));
								if (!every) {
									return;
								}
							}
						}
					}
					catch (InvalidOperationException) {
					}
				}
			});
			watcher.IsBackground = true;
			watcher.Start();
		}

		public static void Answer(DialogResult result) {
			// Setting DialogResult closes the modal dialog with that result; call this before the
			// dialog opens.
			WhenModal(form => form.DialogResult = result);
		}

		/// <summary>
		/// DoEvents lets the calling UI thread run queued BeginInvoke actions while it waits.
		/// Returns false after the timeout, 10 s by default.
		/// </summary>
		public static bool WaitFor(Func<bool> condition, int milliseconds = 10000) {
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (!condition()) {
				if (DateTime.Now > end) {
					return false;
				}
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return true;
		}

		public static string NewFolder() {
			string path = Path.Combine(Path.GetTempPath(), "waverex-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(path);
			return path;
		}

		/// <summary>
		/// A level of 0.5 gives peaks near 16383.
		/// </summary>
		public static short[] Sine(int count, double frequency, int rate, double level = 0.5) {
			short[] samples = new short[count];
			for (int i = 0; i < count; i++) {
				samples[i] = (short)(level * 32767 * Math.Sin(2 * Math.PI * frequency * i / rate));
			}
			return samples;
		}

		/// <summary>
		/// Two bytes per sample, copied in memory order.
		/// </summary>
		public static byte[] Bytes(short[] samples) {
			byte[] data = new byte[samples.Length * 2];
			Buffer.BlockCopy(samples, 0, data, 0, data.Length);
			return data;
		}

		public static void WriteWave(string path, WaveFormat format, short[] samples) {
			using (WaveFileWriter writer = new WaveFileWriter(path, format)) {
				writer.WriteSamples(samples, 0, samples.Length);
			}
		}

		/// <summary>
		/// For 512 samples, Data is 1024 bytes, Loop.End is 256 and Loop.Length is 512.
		/// </summary>
		public static SampleSlot Slot(string name, short[] samples) {
			SampleSlot slot = new SampleSlot();
			slot.Name = name;
			slot.Data = Bytes(samples);
			slot.Loop.Start = 0;
			slot.Loop.End = samples.Length / 2;
			slot.Loop.Length = samples.Length;
			return slot;
		}
	}
}
