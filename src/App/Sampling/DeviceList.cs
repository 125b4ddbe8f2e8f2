/*
 * Keeps a bindable list of USB devices that match one vendor and product ID, built from libusb
 * enumeration. The constructor initializes libusb's default context. Each Refresh scans the
 * attached devices, creates a T for each newly matched one, and closes and drops entries whose key
 * was not seen in that scan. Devices are matched across scans only by the integer from
 * UploadController.Patch.GetKey.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

namespace App.Sampling {
	internal class DeviceList<T> where T : UploadController.Patch {
		/// <summary>
		/// Returned directly by GetDevices, so bound controls see the additions and removals that
		/// Refresh makes.
		/// </summary>
		private readonly BindingList<T> devices = new BindingList<T>();

		public DeviceList() {
			UploadController.Patch.libusb_init(IntPtr.Zero);
		}

		public BindingList<T> GetDevices() {
			return devices;
		}

		public void Refresh(int vendor, int product) {
			List<int> attached = new List<int>();
			IntPtr list;
			// A negative count is a libusb error code; the loop then does not run and the list is
			// not freed.
			long count = UploadController.Patch.libusb_get_device_list(IntPtr.Zero, out list).ToInt64();
			for (int i = 0; i < count; i++) {
				IntPtr device = Marshal.ReadIntPtr(list, i * IntPtr.Size);
				// A USB device descriptor is 18 bytes, with idVendor at offset 8 and idProduct at
				// offset 10, both little-endian, which BitConverter matches on little-endian
				// machines. A device whose descriptor cannot be read is skipped.
				byte[] descriptor = new byte[18];
				if (UploadController.Patch.libusb_get_device_descriptor(device, descriptor) < 0 || BitConverter.ToUInt16(descriptor, 8) != vendor || BitConverter.ToUInt16(descriptor, 10) != product) {
					continue;
				}
				int key = UploadController.Patch.GetKey(device);
				attached.Add(key);
				if (Find(key) < 0) {
					try {
						// T is built through its constructor that takes the device pointer. If
						// that constructor throws, the key is taken back out of attached, so the
						// device counts as absent and is tried again on the next Refresh.
						devices.Add((T)Activator.CreateInstance(typeof(T), device));
					}
					catch (TargetInvocationException) {
						attached.Remove(key);
					}
				}
			}
			if (count >= 0) {
				// The second argument 1 asks libusb to drop one reference on each listed device.
				UploadController.Patch.libusb_free_device_list(list, 1);
			}
			// Walks backwards so RemoveAt does not shift entries that are not yet checked; each
			// device is closed before it leaves the list.
			for (int i = devices.Count - 1; i >= 0; i--) {
				if (!attached.Contains(devices[i].GetKey())) {
					devices[i].Close();
					devices.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// Linear search by key; returns -1 when no entry has it.
		/// </summary>
		private int Find(int key) {
			for (int i = 0; i < devices.Count; i++) {
				if (devices[i].GetKey() == key) {
					return i;
				}
			}
			return -1;
		}
	}
}
