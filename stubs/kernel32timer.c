/*
 * Stand-in for two entry points of the Windows kernel32.dll: QueryPerformanceCounter and
 * QueryPerformanceFrequency, as TelnoNo.Manager.ViewManager calls them to time playback.
 * The counter is the monotonic clock in nanoseconds, so the frequency is 1,000,000,000 per
 * second. Built as libkernel32timer.so and reached through the <dllmap> of TelnoNo.exe.config.
 */
#include <stdint.h>
#include <time.h>

short QueryPerformanceCounter(int64_t *count)
{
	struct timespec ts;
	if (clock_gettime(CLOCK_MONOTONIC, &ts) != 0)
		return 0;
	*count = (int64_t)ts.tv_sec * 1000000000 + ts.tv_nsec;
	return 1;
}

short QueryPerformanceFrequency(int64_t *freq)
{
	*freq = 1000000000;
	return 1;
}
