/*
 * Shows the logo centered in a borderless window that closes itself after two seconds. A
 * thread-pool timer fires first at 2000 ms and then every 500 ms, and each tick posts Close to the
 * form's UI thread with BeginInvoke, because the timer callback does not run on that thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace App.Sampling {
	public class Splash : Form {
		private readonly System.Threading.Timer timer;

		public Splash() {
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			PictureBox logo = new PictureBox();
			logo.Image = ImageResources.GetLogoBitmap();
			logo.SizeMode = PictureBoxSizeMode.AutoSize;
			Controls.Add(logo);
			ClientSize = logo.Size;
			timer = new System.Threading.Timer(Elapsed, null, 2000, 500);
		}

		private void Elapsed(object state) {
			BeginInvoke(new MethodInvoker(Close));
		}

		protected override void OnFormClosed(FormClosedEventArgs e) {
			// Waits until the timer is disposed and any callback in progress has finished, so no
			// tick runs after the form has closed.
			using (ManualResetEvent stopped = new ManualResetEvent(false)) {
				timer.Dispose(stopped);
				stopped.WaitOne();
			}
			base.OnFormClosed(e);
		}
	}
}
