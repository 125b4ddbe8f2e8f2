/* Stand-in for the WaveReX device behind libusb-1.0: one device (vendor 1155, product 41633) is attached while the memory file named by WAVEREX_DEVICE exists. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define ERROR_NO_DEVICE -4
#define ERROR_PIPE -9

static int device;
static int handle;

static const char *memory_file(void) {
	const char *path = getenv("WAVEREX_DEVICE");
	return path != NULL && access(path, F_OK) == 0 ? path : NULL;
}

static unsigned long setting(const char *name, unsigned long fallback) {
	const char *value = getenv(name);
	return value != NULL ? strtoul(value, NULL, 10) : fallback;
}

int libusb_init(void *context) {
	return 0;
}

long libusb_get_device_list(void *context, void ***list) {
	long count = memory_file() != NULL ? 1 : 0;
	*list = calloc(2, sizeof(void *));
	(*list)[0] = count ? &device : NULL;
	return count;
}

void libusb_free_device_list(void **list, int unreference) {
	free(list);
}

int libusb_get_device_descriptor(void *dev, unsigned char *descriptor) {
	static const unsigned char values[18] = { 18, 1, 0x00, 0x02, 0, 0, 0, 64, 0x83, 0x04, 0xA1, 0xA2, 0x00, 0x01, 1, 2, 3, 1 };
	memcpy(descriptor, values, sizeof(values));
	return 0;
}

unsigned char libusb_get_bus_number(void *dev) {
	return 1;
}

unsigned char libusb_get_device_address(void *dev) {
	return 2;
}

int libusb_open(void *dev, void **opened) {
	if (memory_file() == NULL) {
		return ERROR_NO_DEVICE;
	}
	*opened = &handle;
	return 0;
}

void libusb_close(void *opened) {
}

int libusb_claim_interface(void *opened, int number) {
	return 0;
}

int libusb_get_string_descriptor_ascii(void *opened, unsigned char index, unsigned char *data, int length) {
	const char *text = index == 3 ? "0001" : "WaveReX";
	int size = (int)strlen(text) < length ? (int)strlen(text) : length;
	memcpy(data, text, size);
	return size;
}

int libusb_control_transfer(void *opened, unsigned char type, unsigned char request, unsigned short value, unsigned short index, unsigned char *data, unsigned short length, unsigned int timeout) {
	const char *path = memory_file();
	if (path == NULL) {
		return ERROR_NO_DEVICE;
	}
	if ((type & 0x80) && request == 1 && length >= 5) {
		unsigned long size = setting("WAVEREX_MEMORY_SIZE", 524288);
		data[0] = size & 0xFF;
		data[1] = (size >> 8) & 0xFF;
		data[2] = (size >> 16) & 0xFF;
		data[3] = (size >> 24) & 0xFF;
		data[4] = setting("WAVEREX_PROTECTED", 0) != 0;
		return 5;
	}
	if (request == 2) {
		FILE *file = fopen(path, "wb");
		if (file == NULL) {
			return ERROR_PIPE;
		}
		fclose(file);
		return 0;
	}
	return request == 3 ? 0 : ERROR_PIPE;
}

int libusb_bulk_transfer(void *opened, unsigned char endpoint, unsigned char *data, int length, int *transferred, unsigned int timeout) {
	const char *path = memory_file();
	FILE *file;
	if (path == NULL) {
		return ERROR_NO_DEVICE;
	}
	if (endpoint != 1 || (file = fopen(path, "ab")) == NULL) {
		return ERROR_PIPE;
	}
	*transferred = (int)fwrite(data, 1, length, file);
	fclose(file);
	return 0;
}
