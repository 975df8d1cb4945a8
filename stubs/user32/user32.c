/*
 * Stand-in for the one User32.dll function the program calls, GetLastInputInfo, on an X server:
 * the X screensaver extension gives the milliseconds since the last keyboard or mouse input, and
 * dwTime is that moment on the clock of Mono's Environment.TickCount (CLOCK_MONOTONIC).
 * Built into libUser32.so beside the exe, where Mono finds it for [DllImport("User32.dll")].
 */
#include <stdint.h>
#include <time.h>
#include <X11/Xlib.h>
#include <X11/extensions/scrnsaver.h>

typedef struct {
    uint32_t cbSize;
    uint32_t dwTime;
} LASTINPUTINFO;

static uint32_t tick_count(void)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return (uint32_t)((uint64_t)now.tv_sec * 1000 + (uint64_t)now.tv_nsec / 1000000);
}

/* Returns non-zero on success, as the Windows function does. */
int GetLastInputInfo(LASTINPUTINFO *plii)
{
    static Display *display;
    int event_base, error_base;

    if (plii == NULL || plii->cbSize != sizeof(LASTINPUTINFO))
        return 0;
    if (display == NULL && (display = XOpenDisplay(NULL)) == NULL)
        return 0;
    if (!XScreenSaverQueryExtension(display, &event_base, &error_base))
        return 0;
    XScreenSaverInfo *info = XScreenSaverAllocInfo();
    if (info == NULL)
        return 0;
    int ok = XScreenSaverQueryInfo(display, DefaultRootWindow(display), info);
    if (ok)
        plii->dwTime = tick_count() - (uint32_t)info->idle;
    XFree(info);
    return ok;
}
