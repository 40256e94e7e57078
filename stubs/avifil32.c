/* Stand-in for avifil32.dll, the Windows AVI file library, which can't be had here.
 * Only the calls VFWWrapper (src/VFWWrapper) makes, with the signatures of its
 * Definition.cs. Writes uncompressed RIFF AVI 1.0 files (hdrl/avih, one strl with strh and strf
 * per stream, movi, idx1) and reads a PCM .wav file as one audio stream. No codecs:
 * AVIMakeCompressedStream answers AVIERR_NOCOMPRESSOR. Reached through VFWWrapper.dll.config. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

#define AVIERR(e) ((int)(0x80044000u + (e)))	/* MAKE_AVIERR of Definition.cs */
#define AVIERR_BADFORMAT AVIERR(102)
#define AVIERR_MEMORY AVIERR(103)
#define AVIERR_BADHANDLE AVIERR(108)
#define AVIERR_FILEREAD AVIERR(109)
#define AVIERR_FILEOPEN AVIERR(111)
#define AVIERR_NOCOMPRESSOR AVIERR(113)
#define AVIERR_NODATA AVIERR(115)
#define OF_WRITE 0x0001
#define OF_CREATE 0x1000
#define MOVI 4096	/* the headers are written before this offset at the last release, LIST movi after */
#define MAX_STREAMS 8	/* 8 streams with formats up to 256 bytes fit in the header space */
#define MAX_FORMAT 256

typedef struct {	/* AVISTREAMINFO as Definition.cs lays it out (Pack = 1) */
	uint32_t fccType, fccHandler, dwFlags, dwCaps;
	int16_t wPriority, wLanguage;
	uint32_t dwScale, dwRate, dwStart, dwLength, dwInitialFrames, dwSuggestedBufferSize, dwQuality, dwSampleSize;
	uint32_t rcFrame[4];	/* left, top, right, bottom */
	uint32_t dwEditCount, dwFormatChangeCount;
	uint16_t szName[64];
} AVISTREAMINFO;

typedef struct AVIFILE AVIFILE;
typedef struct { AVIFILE *file; int num; AVISTREAMINFO info; unsigned char format[MAX_FORMAT]; int cbFormat; } STREAM;
typedef struct { uint32_t ckid, flags, offset, size; } INDEXENTRY;
struct AVIFILE {
	FILE *fp;
	int writing, refs, nstreams;
	STREAM streams[MAX_STREAMS];
	INDEXENTRY *index;
	int nindex;
	long data;	/* read mode: where the wave samples start */
};

static AVIFILE *files[64];	/* PAVIFILE is an int in Definition.cs: the handle is the slot + 1 */
static const uint32_t vids = 0x73646976, auds = 0x73647561;

static AVIFILE *get(int h) { return h > 0 && h <= 64 ? files[h - 1] : NULL; }
static void put(FILE *fp, const char *fcc, uint32_t v) { fwrite(fcc, 1, 4, fp); fwrite(&v, 4, 1, fp); }

void AVIFileInit(void) {}
void AVIFileExit(void) {}

/* Reads the RIFF WAVE header: fmt becomes the stream format, data the samples. */
static int open_wave(AVIFILE *f)
{
	char id[4];
	uint32_t size;
	STREAM *s = &f->streams[0];
	if (fread(id, 1, 4, f->fp) != 4 || memcmp(id, "RIFF", 4) || fread(&size, 4, 1, f->fp) != 1
		|| fread(id, 1, 4, f->fp) != 4 || memcmp(id, "WAVE", 4)) return AVIERR_BADFORMAT;
	while (fread(id, 1, 4, f->fp) == 4 && fread(&size, 4, 1, f->fp) == 1) {
		if (!memcmp(id, "fmt ", 4)) {
			if (size < 16 || size > MAX_FORMAT || fread(s->format, 1, size, f->fp) != size) return AVIERR_BADFORMAT;
			s->cbFormat = size;
			if (size & 1) fseek(f->fp, 1, SEEK_CUR);
		} else if (!memcmp(id, "data", 4) && s->cbFormat) {
			uint16_t align = *(uint16_t *)(s->format + 12);
			if (!align) return AVIERR_BADFORMAT;
			f->data = ftell(f->fp);
			s->info.fccType = auds;
			s->info.dwScale = s->info.dwSampleSize = align;
			s->info.dwRate = *(uint32_t *)(s->format + 8);	/* nAvgBytesPerSec */
			s->info.dwLength = size / align;
			s->info.dwSuggestedBufferSize = size;
			s->info.dwQuality = 0xFFFFFFFF;
			s->file = f;
			f->nstreams = 1;
			return 0;
		} else fseek(f->fp, size + (size & 1), SEEK_CUR);
	}
	return AVIERR_BADFORMAT;
}

int AVIFileOpen(int *ppfile, const char *szFile, uint32_t mode, void *pclsidHandler)
{
	int h, hr = 0;
	AVIFILE *f;
	*ppfile = 0;
	for (h = 1; h <= 64 && files[h - 1]; h++);
	if (h > 64 || !(f = calloc(1, sizeof *f))) return AVIERR_MEMORY;
	f->writing = (mode & (OF_WRITE | OF_CREATE)) != 0;
	if (!(f->fp = fopen(szFile, f->writing ? "wb" : "rb"))) hr = AVIERR_FILEOPEN;
	else if (f->writing) fseek(f->fp, MOVI + 12, SEEK_SET);	/* the first chunk of movi */
	else hr = open_wave(f);
	if (hr) {
		if (f->fp) fclose(f->fp);
		free(f);
		return hr;
	}
	f->refs = 1;
	files[h - 1] = f;
	*ppfile = h;
	return 0;
}

int AVIFileCreateStream(int pfile, STREAM **ppavi, AVISTREAMINFO *psi)
{
	AVIFILE *f = get(pfile);
	STREAM *s;
	*ppavi = NULL;
	if (!f) return AVIERR_BADHANDLE;
	if (f->nstreams == MAX_STREAMS) return AVIERR_MEMORY;
	s = &f->streams[f->nstreams];
	s->file = f;
	s->num = f->nstreams++;
	s->info = *psi;
	s->info.dwLength = 0;	/* counted by AVIStreamWrite */
	f->refs++;
	*ppavi = s;
	return 0;
}

int AVIFileGetStream(int pfile, STREAM **ppavi, uint32_t fccType, int lParam)
{
	AVIFILE *f = get(pfile);
	*ppavi = NULL;
	if (!f) return AVIERR_BADHANDLE;
	for (int i = 0; i < f->nstreams; i++)
		if ((!fccType || f->streams[i].info.fccType == fccType) && lParam-- == 0) {
			f->refs++;
			*ppavi = &f->streams[i];
			return 0;
		}
	return AVIERR_NODATA;
}

int AVIMakeCompressedStream(void **ppsCompressed, STREAM *psSource, void *lpOptions, void *pclsidHandler)
{
	*ppsCompressed = NULL;
	return AVIERR_NOCOMPRESSOR;
}

int AVIStreamSetFormat(STREAM *pavi, int lPos, void *lpFormat, int cbFormat)
{
	if (cbFormat < 0 || cbFormat > MAX_FORMAT) return AVIERR_BADFORMAT;
	memcpy(pavi->format, lpFormat, cbFormat);
	pavi->cbFormat = cbFormat;
	return 0;
}

int AVIStreamReadFormat(STREAM *pavi, int lPos, void *lpFormat, int *cbFormat)
{
	if (lpFormat) memcpy(lpFormat, pavi->format, *cbFormat < pavi->cbFormat ? *cbFormat : pavi->cbFormat);
	if (!lpFormat || *cbFormat > pavi->cbFormat) *cbFormat = pavi->cbFormat;
	return 0;
}

int AVIStreamInfo(STREAM *pavi, AVISTREAMINFO *psi, int lSize)
{
	memcpy(psi, &pavi->info, lSize < (int)sizeof *psi ? lSize : (int)sizeof *psi);
	return 0;
}

/* Reads whole samples (blocks) of the wave data from lStart, as many as are asked and fit the buffer. */
int AVIStreamRead(STREAM *pavi, int lStart, int lSamples, void *lpBuffer, int cbBuffer, int *plBytes, int *plSamples)
{
	uint32_t size = pavi->info.dwSampleSize;
	long n = lStart < (long)pavi->info.dwLength ? (long)pavi->info.dwLength - lStart : 0;
	if (lSamples < n) n = lSamples;
	if (lpBuffer) {
		if (cbBuffer / size < n) n = cbBuffer / size;
		fseek(pavi->file->fp, pavi->file->data + (long)lStart * size, SEEK_SET);
		if (fread(lpBuffer, size, n, pavi->file->fp) != (size_t)n) return AVIERR_FILEREAD;
	}
	if (plBytes) *plBytes = n * size;
	if (plSamples) *plSamples = n;
	return 0;
}

/* Appends one chunk to movi: "NNdb" for frames, "NNwb" for audio, NN the stream number. */
int AVIStreamWrite(STREAM *pavi, int lStart, int lSamples, void *lpBuffer, int cbBuffer, uint32_t dwFlags,
	int *plSampWritten, int *plBytesWritten)
{
	AVIFILE *f = pavi->file;
	INDEXENTRY *e = realloc(f->index, (f->nindex + 1) * sizeof *e);
	char id[5];
	if (!e) return AVIERR_MEMORY;
	f->index = e;
	e += f->nindex++;
	snprintf(id, sizeof id, "%02d%s", pavi->num, pavi->info.fccType == auds ? "wb" : "db");
	memcpy(&e->ckid, id, 4);
	e->flags = dwFlags;
	e->offset = ftell(f->fp) - (MOVI + 8);	/* from the "movi" list type */
	e->size = cbBuffer;
	put(f->fp, id, cbBuffer);
	fwrite(lpBuffer, 1, cbBuffer, f->fp);
	if (cbBuffer & 1) fputc(0, f->fp);
	if (ferror(f->fp)) return AVIERR(110);	/* AVIERR_FILEWRITE */
	if (pavi->info.dwLength < (uint32_t)(lStart + lSamples)) pavi->info.dwLength = lStart + lSamples;
	if (pavi->info.dwSuggestedBufferSize < (uint32_t)cbBuffer) pavi->info.dwSuggestedBufferSize = cbBuffer;
	if (plSampWritten) *plSampWritten = lSamples;
	if (plBytesWritten) *plBytesWritten = cbBuffer;
	return 0;
}

/* Writes idx1 after movi, then RIFF, hdrl (avih, the strl lists) and JUNK up to LIST movi. */
static void finish(AVIFILE *f)
{
	FILE *fp = f->fp;
	long end = ftell(fp), riff, hdrl = 4 + 64;
	uint32_t avih[14] = { 0, 0, 0, 0x10 /* AVIF_HASINDEX */ };
	double bytesPerSec = 0;
	put(fp, "idx1", f->nindex * sizeof *f->index);
	fwrite(f->index, sizeof *f->index, f->nindex, fp);
	riff = ftell(fp) - 8;
	for (int i = 0; i < f->nstreams; i++) {
		AVISTREAMINFO *si = &f->streams[i].info;
		hdrl += 12 + 64 + 8 + ((f->streams[i].cbFormat + 1) & ~1);
		if (si->dwScale)
			bytesPerSec += (double)(si->dwSampleSize ? si->dwSampleSize : si->dwSuggestedBufferSize) * si->dwRate / si->dwScale;
		if (si->dwSuggestedBufferSize > avih[7]) avih[7] = si->dwSuggestedBufferSize;
		if (si->fccType == vids && !avih[4] && si->dwRate) {
			avih[0] = (uint32_t)(1e6 * si->dwScale / si->dwRate + 0.5);	/* microseconds per frame */
			avih[4] = si->dwLength;
			avih[8] = si->rcFrame[2] - si->rcFrame[0];
			avih[9] = si->rcFrame[3] - si->rcFrame[1];
		}
	}
	avih[1] = (uint32_t)bytesPerSec;
	avih[6] = f->nstreams;
	fseek(fp, 0, SEEK_SET);
	put(fp, "RIFF", riff);
	fwrite("AVI ", 1, 4, fp);
	put(fp, "LIST", hdrl);
	fwrite("hdrl", 1, 4, fp);
	put(fp, "avih", 56);
	fwrite(avih, 4, 14, fp);
	for (int i = 0; i < f->nstreams; i++) {
		STREAM *s = &f->streams[i];
		AVISTREAMINFO *si = &s->info;
		uint32_t strh[] = { si->fccType, si->fccHandler, si->dwFlags, (uint16_t)si->wPriority | (uint32_t)(uint16_t)si->wLanguage << 16,
			si->dwInitialFrames, si->dwScale, si->dwRate, si->dwStart, si->dwLength, si->dwSuggestedBufferSize,
			si->dwQuality, si->dwSampleSize, si->rcFrame[0] | si->rcFrame[1] << 16, si->rcFrame[2] | si->rcFrame[3] << 16 };
		put(fp, "LIST", 4 + 64 + 8 + ((s->cbFormat + 1) & ~1));
		fwrite("strl", 1, 4, fp);
		put(fp, "strh", 56);
		fwrite(strh, 4, 14, fp);
		put(fp, "strf", s->cbFormat);
		fwrite(s->format, 1, s->cbFormat, fp);
		if (s->cbFormat & 1) fputc(0, fp);
	}
	put(fp, "JUNK", MOVI - ftell(fp) - 8);
	fseek(fp, MOVI, SEEK_SET);
	put(fp, "LIST", end - MOVI - 8);
	fwrite("movi", 1, 4, fp);
}

/* The file is finished and closed at its last release (its own and its streams'). */
static int release(AVIFILE *f)
{
	int h;
	if (--f->refs) return f->refs;
	if (f->writing) finish(f);
	fclose(f->fp);
	for (h = 0; files[h] != f; h++);
	files[h] = NULL;
	free(f->index);
	free(f);
	return 0;
}

int AVIStreamRelease(STREAM *pavi) { return release(pavi->file); }

int AVIFileRelease(int pfile)
{
	AVIFILE *f = get(pfile);
	return f ? release(f) : 0;
}
