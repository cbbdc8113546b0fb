/*
 * Stand-in for the virtual-camera COM component, a Windows device driver that these machines lack.
 * Built as libole32.so, it takes the place of ole32's CoCreateInstance for Mono's COM interop and
 * hands out a plain camera object: it keeps the camera's state and prints one line per call, but
 * drives no device. It never accepts a licence code.
 */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef uint16_t *BSTR;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
/* The 24-byte VARIANT: its type, three reserved words and the value. */
typedef struct { uint16_t vt, r1, r2, r3; void *value, *record; } VARIANT;

#define S_OK 0
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_FAIL ((HRESULT)0x80004005)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

static const GUID CLSID_VCamSDK = { 0x61E348C4, 0xCEA8, 0x48B6, { 0xA7, 0xAE, 0x87, 0xB6, 0xD0, 0x45, 0x90, 0xAE } };
static const GUID IID_IVCamSDK = { 0x7DA47CCB, 0x2362, 0x48AA, { 0x98, 0x96, 0x52, 0x0C, 0xBE, 0x44, 0xEF, 0xF7 } };
static const GUID IID_IUnknown = { 0, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };
static const GUID IID_IDispatch = { 0x00020400, 0, 0, { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 } };

typedef struct {
	void **vtbl;
	int refs;
	char source[512], deviceName[256], text[256], font[64];
	unsigned fps, overlays, capturing;
	uint8_t sizeType;
} Camera;

static HRESULT log_line(HRESULT hr, const char *fmt, ...)
{
	va_list args;
	va_start(args, fmt);
	vprintf(fmt, args);
	va_end(args);
	printf("\n");
	fflush(stdout);
	return hr;
}

/* Copies a BSTR (UTF-16, byte length in the 4 bytes before it) into out as UTF-8. */
static char *utf8(BSTR s, char *out, size_t size)
{
	size_t n = 0;
	for (uint32_t i = 0, count = s ? ((uint32_t *)s)[-1] / 2 : 0; i < count && n + 3 < size; i++) {
		uint32_t c = s[i];
		if (c < 0x80)
			out[n++] = c;
		else if (c < 0x800)
			out[n++] = 0xC0 | c >> 6, out[n++] = 0x80 | (c & 0x3F);
		else
			out[n++] = 0xE0 | c >> 12, out[n++] = 0x80 | (c >> 6 & 0x3F), out[n++] = 0x80 | (c & 0x3F);
	}
	out[n] = 0;
	return out;
}

static HRESULT QueryInterface(Camera *self, const GUID *iid, void **ppv)
{
	if (memcmp(iid, &IID_IUnknown, sizeof(GUID)) && memcmp(iid, &IID_IDispatch, sizeof(GUID)) && memcmp(iid, &IID_IVCamSDK, sizeof(GUID))) {
		*ppv = NULL;
		return E_NOINTERFACE;
	}
	*ppv = self;
	self->refs++;
	return S_OK;
}

static uint32_t AddRef(Camera *self) { return ++self->refs; }

static uint32_t Release(Camera *self)
{
	int refs = --self->refs;
	if (refs == 0)
		free(self);
	return refs;
}

static HRESULT NotImplemented(void) { return E_NOTIMPL; }

static HRESULT SetLicenseCode(Camera *self, BSTR code)
{
	char text[256];
	return log_line(E_FAIL, "SetLicenseCode: code \"%s\" refused, camera stays unlicensed", utf8(code, text, sizeof text));
}

static HRESULT PlayVideoFile(Camera *self, BSTR fileName)
{
	char path[400];
	FILE *file = fopen(utf8(fileName, path, sizeof path), "rb");
	if (!file)
		return log_line(E_FAIL, "PlayVideoFile: no such file \"%s\"", path);
	fclose(file);
	snprintf(self->source, sizeof self->source, "file %s", path);
	return log_line(S_OK, "PlayVideoFile: playing \"%s\"", path);
}

static HRESULT PlayVideoDevice(Camera *self, int idx)
{
	if (idx < 0)
		return log_line(E_FAIL, "PlayVideoDevice: no device %d", idx);
	snprintf(self->source, sizeof self->source, "device %d", idx);
	return log_line(S_OK, "PlayVideoDevice: playing device %d", idx);
}

static HRESULT StopPlay(Camera *self)
{
	log_line(S_OK, "StopPlay: stopped %s", self->source);
	self->source[0] = 0;
	return S_OK;
}

static HRESULT PlayBuffer(Camera *self, const uint8_t *rgb24, uint32_t width, uint32_t height)
{
	if (!width || !height)
		return log_line(E_FAIL, "PlayBuffer: empty %ux%u frame", width, height);
	uint64_t sum = 0, size = (uint64_t)width * height * 3;
	for (uint64_t i = 0; i < size; i++)
		sum += rgb24[i];
	snprintf(self->source, sizeof self->source, "buffer %ux%u", width, height);
	return log_line(S_OK, "PlayBuffer: %ux%u RGB24 frame, %llu bytes, sum %llu", width, height, (unsigned long long)size, (unsigned long long)sum);
}

static HRESULT PlayBufferEx(Camera *self, VARIANT rgb24, uint32_t width, uint32_t height)
{
	if (!width || !height)
		return log_line(E_FAIL, "PlayBufferEx: empty %ux%u frame", width, height);
	snprintf(self->source, sizeof self->source, "buffer %ux%u", width, height);
	return log_line(S_OK, "PlayBufferEx: %ux%u RGB24 frame in a VARIANT of type %u", width, height, rgb24.vt);
}

static HRESULT CaptureScreen(Camera *self, int x, int y, uint32_t width, uint32_t height)
{
	if (!width || !height)
		return log_line(E_FAIL, "CaptureScreen: empty %ux%u region", width, height);
	self->capturing = 1;
	return log_line(S_OK, "CaptureScreen: capturing %ux%u at (%d,%d)", width, height, x, y);
}

static HRESULT StopCaptureScreen(Camera *self)
{
	log_line(S_OK, "StopCaptureScreen: stopped%s", self->capturing ? "" : " nothing");
	self->capturing = 0;
	return S_OK;
}

static HRESULT ChangeDefaultFPS(Camera *self, uint32_t fps)
{
	self->fps = fps;
	return log_line(S_OK, "ChangeDefaultFPS: %u fps", fps);
}

static HRESULT ChangeDefaultVideoSize(Camera *self, uint8_t sizeType)
{
	self->sizeType = sizeType;
	return log_line(S_OK, "ChangeDefaultVideoSize: size type %u", sizeType);
}

static HRESULT SetVCamDeviceName(Camera *self, BSTR name)
{
	return log_line(S_OK, "SetVCamDeviceName: \"%s\"", utf8(name, self->deviceName, sizeof self->deviceName));
}

static HRESULT AddOverlay(Camera *self, VARIANT rgb32, uint32_t width, uint32_t height, int px, int py, uint32_t whichOne)
{
	if (!width || !height)
		return log_line(E_FAIL, "AddOverlay: empty %ux%u overlay", width, height);
	self->overlays++;
	return log_line(S_OK, "AddOverlay: overlay %u, %ux%u at (%d,%d), VARIANT of type %u", whichOne, width, height, px, py, rgb32.vt);
}

static HRESULT AddText(Camera *self, BSTR text, BSTR font, int ftSize, int ftStyle, int ftColor, int bkColor, int px, int py, int bkType, int whichOne)
{
	utf8(text, self->text, sizeof self->text);
	utf8(font, self->font, sizeof self->font);
	return log_line(S_OK, "AddText: text %d \"%s\" in %s %d, style %d, colour %06X on %06X (background %d) at (%d,%d)",
		whichOne, self->text, self->font, ftSize, ftStyle, ftColor, bkColor, bkType, px, py);
}

static void *CameraVtbl[] = {
	QueryInterface, AddRef, Release,
	NotImplemented, NotImplemented, NotImplemented, NotImplemented,
	SetLicenseCode, PlayVideoFile, PlayVideoDevice, StopPlay, PlayBuffer, PlayBufferEx, CaptureScreen,
	StopCaptureScreen, ChangeDefaultFPS, ChangeDefaultVideoSize, SetVCamDeviceName, AddOverlay, AddText,
};

HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **ppv)
{
	*ppv = NULL;
	if (memcmp(clsid, &CLSID_VCamSDK, sizeof(GUID)))
		return REGDB_E_CLASSNOTREG;
	Camera *camera = calloc(1, sizeof(Camera));
	camera->vtbl = CameraVtbl;
	HRESULT hr = QueryInterface(camera, iid, ppv);
	if (hr != S_OK)
		free(camera);
	return hr;
}
