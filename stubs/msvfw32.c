/* Stand-in for msvfw32.dll, the Windows video codec manager, which can't be had here.
 * Only the calls VFWWrapper.Utility makes (codec dialog of the Avi plug-in's OptionForm), with the
 * signatures of Definition.cs. There are no codecs: ICOpen finds none, and ICCompressorChoose is
 * the codec dialog always cancelled (FALSE), so the AVI output stays uncompressed.
 * Reached through VFWWrapper.dll.config. */
#include <stdint.h>

uint32_t ICOpen(uint32_t fccType, uint32_t fccHandler, uint32_t wMode) { return 0; }	/* no codec */
int ICGetInfo(uint32_t hic, void *lpicinfo, uint32_t cb) { return 0; }	/* nothing copied */
int ICClose(uint32_t hic) { return 0; }	/* ICERR_OK */
int ICCompressorChoose(void *hwnd, unsigned uiFlags, void *pvIn, void *lpData, void *pc, const char *lpszTitle) { return 0; }
void ICCompressorFree(void *pc) {}
