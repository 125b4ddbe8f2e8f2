/*
 * Wraps one USB device through libusb calls made by P/Invoke. The constructor opens the device,
 * claims interface 0, reads its serial string and asks the device for a five-byte info record.
 * After that, the instance sends vendor control requests and bulk writes on that handle, and Close
 * releases it. Bulk writes use a timeout per endpoint, stored beforehand with SetTimeout. Devices
 * are identified by a key packed from bus number and address.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace App.Sampling {
	internal partial class UploadController {
		public class Patch {
			internal const string LibUsb = "libusb-1.0.so.0";

			private const int InfoRequest = 1;

			private const uint ControlTimeout = 1000;

			private readonly IntPtr handle;

			private readonly int key;

			private readonly string serial;

			/// <summary>
			/// Bulk timeouts in milliseconds, keyed by endpoint number. Write uses 0 for an
			/// endpoint with no entry, which libusb treats as no timeout.
			/// </summary>
			private readonly Dictionary<int, int> timeouts = new Dictionary<int, int>();

			public readonly DeviceInfo Info;

			public enum Kind {
				Primary
			}

			public struct DeviceInfo {
				public uint MemorySize;

				public bool IsProtected;
			}

			[DllImport(LibUsb)]
			internal static extern int libusb_init(IntPtr context);

			[DllImport(LibUsb)]
			internal static extern IntPtr libusb_get_device_list(IntPtr context, out IntPtr list);

			[DllImport(LibUsb)]
			internal static extern void libusb_free_device_list(IntPtr list, int unreference);

			[DllImport(LibUsb)]
			internal static extern int libusb_get_device_descriptor(IntPtr device, byte[] descriptor);

			[DllImport(LibUsb)]
			internal static extern byte libusb_get_bus_number(IntPtr device);

			[DllImport(LibUsb)]
			internal static extern byte libusb_get_device_address(IntPtr device);

			[DllImport(LibUsb)]
			private static extern int libusb_open(IntPtr device, out IntPtr handle);

			[DllImport(LibUsb)]
			private static extern void libusb_close(IntPtr handle);

			[DllImport(LibUsb)]
			private static extern int libusb_claim_interface(IntPtr handle, int number);

			[DllImport(LibUsb)]
			private static extern int libusb_get_string_descriptor_ascii(IntPtr handle, byte index, byte[] data, int length);

			[DllImport(LibUsb)]
			private static extern int libusb_control_transfer(IntPtr handle, byte requestType, byte request, ushort value, ushort index, byte[] data, ushort length, uint timeout);

			[DllImport(LibUsb)]
			private static extern int libusb_bulk_transfer(IntPtr handle, byte endpoint, byte[] data, int length, out int transferred, uint timeout);

			public Patch(IntPtr device) {
				// The standard device descriptor is 18 bytes long, and byte 16 holds the string
				// index of the serial number read below.
				byte[] descriptor = new byte[18];
				libusb_get_device_descriptor(device, descriptor);
				key = GetKey(device);
				if (libusb_open(device, out handle) < 0) {
					throw new ProtocolException();
				}
				libusb_claim_interface(handle, 0);
				byte[] text = new byte[64];
				// A negative return means the serial could not be read, so the serial becomes
				// empty instead of failing the constructor.
				int length = libusb_get_string_descriptor_ascii(handle, descriptor[16], text, text.Length);
				serial = length > 0 ? Encoding.ASCII.GetString(text, 0, length) : string.Empty;
				byte[] info = new byte[5];
				// The info request needs the open handle, so a failure here closes the handle
				// before rethrowing. A failed libusb_open throws earlier, with nothing to close.
				try {
					SendCommand(true, InfoRequest, 0, 0, info);
				}
				catch (ProtocolException) {
					Close();
					throw;
				}
				// Bytes 0 to 3 are read as the memory size in the machine's byte order, and byte 4
				// as the protected flag, where any non-zero value means protected.
				Info.MemorySize = BitConverter.ToUInt32(info, 0);
				Info.IsProtected = info[4] != 0;
			}

			internal static int GetKey(IntPtr device) {
				// The bus goes in the high byte and the address in the low byte: bus 1 with
				// address 5 gives 0x0105, which is 261.
				return libusb_get_bus_number(device) << 8 | libusb_get_device_address(device);
			}

			internal int GetKey() {
				return key;
			}

			public void SendCommand(bool input, int request, int value, int index, byte[] data) {
				// 0x40 marks a vendor request to the device, and adding bit 0x80 makes it
				// device-to-host, so an input request is sent as 0xC0.
				byte type = (byte)((input ? 0x80 : 0x00) | 0x40);
				int length = data == null ? 0 : data.Length;
				if (libusb_control_transfer(handle, type, (byte)request, (ushort)value, (ushort)index, data, (ushort)length, ControlTimeout) < 0) {
					throw new ProtocolException();
				}
			}

			public void SetTimeout(int pipe, int milliseconds) {
				timeouts[pipe] = milliseconds;
			}

			public void Write(int pipe, byte[] data) {
				int timeout;
				timeouts.TryGetValue(pipe, out timeout);
				int transferred;
				// A short write counts as a failure even when libusb reports success.
				if (libusb_bulk_transfer(handle, (byte)pipe, data, data.Length, out transferred, (uint)timeout) < 0 || transferred != data.Length) {
					throw new ProtocolException();
				}
			}

			internal void Close() {
				libusb_close(handle);
			}

			public override string ToString() {
				return DeviceName + " " + serial;
			}
		}
	}
}
