/*
 * Stand-in of the Windows system calls (user32, gdi32) that the built code makes by P/Invoke,
 * for running under Mono on Linux. It is not Windows: it serves only these entry points, keeps
 * its state in memory and says on stderr (and in the file that WIN32_STUB_LOG names, if set)
 * what it was asked to do.
 * - The foreground window and its title come from the X server: the focused window (the window
 *   under the pointer while the focus follows the pointer or lies on the root window), walking up
 *   to the ancestor that has a name. ShowWindow and SetForegroundWindow act on that real window.
 * - The screensaver flags, the gamma ramp and the monitor power are kept in memory.
 * - GetLastInputInfo asks the X server's screensaver extension (libXss) when the machine has it,
 *   else it answers the time of the last call made to this library.
 */
#include <dlfcn.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

typedef int BOOL;
typedef unsigned short WORD;
typedef uint32_t DWORD;

typedef struct {
    DWORD cbSize;
    DWORD dwTime;
} LASTINPUTINFO;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *display;
static int screensaverActive = 1;
static int screensaverRunning = 0;
static int monitorPower = -1; /* -1 on, 1 low power, 2 off */
static WORD gammaRamp[3][256];
static int gammaRampSet = 0;
static DWORD lastCall = 0;

static DWORD tick_count(void)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return (DWORD)(now.tv_sec * 1000 + now.tv_nsec / 1000000);
}

static void say(const char *format, ...)
{
    va_list arguments;
    const char *file = getenv("WIN32_STUB_LOG");
    fprintf(stderr, "win32 stub: ");
    va_start(arguments, format);
    vfprintf(stderr, format, arguments);
    va_end(arguments);
    fprintf(stderr, "\n");
    if (file != NULL && *file != '\0') {
        FILE *log = fopen(file, "a");
        if (log != NULL) {
            va_start(arguments, format);
            vfprintf(log, format, arguments);
            va_end(arguments);
            fprintf(log, "\n");
            fclose(log);
        }
    }
}

static void called(void)
{
    lastCall = tick_count();
}

static int ignore_error(Display *d, XErrorEvent *e)
{
    (void)d;
    (void)e;
    return 0;
}

/* Opens the library's own connection to the X server, once. Call with the lock held. */
static Display *x_display(void)
{
    if (display == NULL) {
        display = XOpenDisplay(NULL);
    }
    return display;
}

/* The window's name (WM_NAME or _NET_WM_NAME), or NULL; free it with free(). */
static char *window_name(Window window)
{
    char *name = NULL;
    char *copy = NULL;
    Atom type;
    int format;
    unsigned long count, remaining;
    unsigned char *data = NULL;
    Atom netWmName = XInternAtom(display, "_NET_WM_NAME", False);
    Atom utf8 = XInternAtom(display, "UTF8_STRING", False);
    if (XGetWindowProperty(display, window, netWmName, 0, 1024, False, utf8, &type, &format, &count, &remaining, &data) == Success && data != NULL && count > 0) {
        copy = strdup((char *)data);
    } else if (XFetchName(display, window, &name) && name != NULL) {
        copy = strdup(name);
    }
    if (data != NULL) XFree(data);
    if (name != NULL) XFree(name);
    return copy;
}

/* The named window under the pointer, which has the keyboard while the focus is PointerRoot or root. */
static Window named_under_pointer(void)
{
    Window root, child, window = DefaultRootWindow(display);
    int rootX, rootY, x, y;
    unsigned int mask;
    while (XQueryPointer(display, window, &root, &child, &rootX, &rootY, &x, &y, &mask) && child != None) {
        char *name = window_name(child);
        if (name != NULL) {
            free(name);
            return child;
        }
        window = child;
    }
    return None;
}

/* The focused window, or its nearest ancestor that has a name. */
static Window named_focus(void)
{
    Window focus, root, parent, *children;
    unsigned int count;
    int revert;
    XGetInputFocus(display, &focus, &revert);
    if (focus == PointerRoot || focus == DefaultRootWindow(display)) {
        return named_under_pointer();
    }
    while (focus != None && focus != PointerRoot) {
        char *name = window_name(focus);
        if (name != NULL) {
            free(name);
            return focus;
        }
        if (!XQueryTree(display, focus, &root, &parent, &children, &count)) break;
        if (children != NULL) XFree(children);
        if (parent == root || parent == None) break;
        focus = parent;
    }
    return None;
}

void *GetForegroundWindow(void)
{
    Window window = None;
    pthread_mutex_lock(&lock);
    called();
    if (x_display() != NULL) {
        XErrorHandler previous = XSetErrorHandler(ignore_error);
        window = named_focus();
        XSync(display, False);
        XSetErrorHandler(previous);
    }
    pthread_mutex_unlock(&lock);
    return (void *)(uintptr_t)window;
}

/* The window's title, or NULL; free it with free(). Call with the lock held. */
static char *title(void *hwnd)
{
    char *name = NULL;
    if (hwnd != NULL && x_display() != NULL) {
        XErrorHandler previous = XSetErrorHandler(ignore_error);
        name = window_name((Window)(uintptr_t)hwnd);
        XSync(display, False);
        XSetErrorHandler(previous);
    }
    return name;
}

/* Copies the window's title into text (UTF-8, at most size bytes with the end mark). */
int GetWindowText(void *hwnd, char *text, int size)
{
    int length = 0;
    char *name;
    pthread_mutex_lock(&lock);
    called();
    if (size > 0) text[0] = '\0';
    name = title(hwnd);
    if (name != NULL) {
        if (size > 0) {
            strncpy(text, name, size - 1);
            text[size - 1] = '\0';
            length = (int)strlen(text);
        }
        free(name);
    }
    pthread_mutex_unlock(&lock);
    return length;
}

int GetWindowTextLength(void *hwnd)
{
    int length = 0;
    char *name;
    pthread_mutex_lock(&lock);
    called();
    name = title(hwnd);
    if (name != NULL) {
        length = (int)strlen(name);
        free(name);
    }
    pthread_mutex_unlock(&lock);
    return length;
}

/* 0 hides (unmaps) the window; any other command shows (maps) and raises it. */
BOOL ShowWindow(void *hwnd, int command)
{
    BOOL done = 0;
    pthread_mutex_lock(&lock);
    called();
    if (hwnd != NULL && x_display() != NULL) {
        Window window = (Window)(uintptr_t)hwnd;
        XErrorHandler previous = XSetErrorHandler(ignore_error);
        if (command == 0) {
            XUnmapWindow(display, window);
        } else {
            XMapRaised(display, window);
        }
        XSync(display, False);
        XSetErrorHandler(previous);
        done = 1;
    }
    say("ShowWindow 0x%lx %s", (unsigned long)(uintptr_t)hwnd, command == 0 ? "hide" : "show");
    pthread_mutex_unlock(&lock);
    return done;
}

/* Raises the window and gives it the focus, once the X server shows it. */
BOOL SetForegroundWindow(void *hwnd)
{
    BOOL done = 0;
    pthread_mutex_lock(&lock);
    called();
    if (hwnd != NULL && x_display() != NULL) {
        Window window = (Window)(uintptr_t)hwnd;
        XWindowAttributes attributes;
        XErrorHandler previous = XSetErrorHandler(ignore_error);
        XRaiseWindow(display, window);
        for (int i = 0; i < 50; i++) {
            if (XGetWindowAttributes(display, window, &attributes) && attributes.map_state == IsViewable) {
                XSetInputFocus(display, window, RevertToParent, CurrentTime);
                done = 1;
                break;
            }
            struct timespec pause = { 0, 20000000 };
            nanosleep(&pause, NULL);
        }
        XSync(display, False);
        XSetErrorHandler(previous);
    }
    say("SetForegroundWindow 0x%lx %s", (unsigned long)(uintptr_t)hwnd, done ? "done" : "not shown");
    pthread_mutex_unlock(&lock);
    return done;
}

/* 16 SPI_GETSCREENSAVEACTIVE, 17 SPI_SETSCREENSAVEACTIVE, 114 SPI_GETSCREENSAVERRUNNING. */
BOOL SystemParametersInfo(int action, int param, int *result, int update)
{
    BOOL done = 1;
    pthread_mutex_lock(&lock);
    called();
    switch (action) {
    case 16:
        if (result != NULL) *result = screensaverActive;
        say("SystemParametersInfo get screensaver active: %d", screensaverActive);
        break;
    case 17:
        screensaverActive = param != 0;
        say("SystemParametersInfo set screensaver active: %d", screensaverActive);
        break;
    case 114:
        if (result != NULL) *result = screensaverRunning;
        say("SystemParametersInfo get screensaver running: %d", screensaverRunning);
        break;
    default:
        done = 0;
        say("SystemParametersInfo %d not served", action);
        break;
    }
    (void)update;
    pthread_mutex_unlock(&lock);
    return done;
}

BOOL GetLastInputInfo(LASTINPUTINFO *info)
{
    typedef Bool (*QueryExtension)(Display *, int *, int *);
    typedef void *(*AllocInfo)(void);
    typedef Status (*QueryInfo)(Display *, Drawable, void *);
    typedef struct { Window window; int state; int kind; unsigned long til_or_since; unsigned long idle; unsigned long eventMask; } ScreenSaverInfo;
    static void *xss;
    static int xssTried;
    DWORD time;
    pthread_mutex_lock(&lock);
    time = lastCall;
    if (!xssTried) {
        xssTried = 1;
        xss = dlopen("libXss.so.1", RTLD_NOW);
    }
    if (xss != NULL && x_display() != NULL) {
        int event, error;
        QueryExtension queryExtension = (QueryExtension)dlsym(xss, "XScreenSaverQueryExtension");
        AllocInfo allocInfo = (AllocInfo)dlsym(xss, "XScreenSaverAllocInfo");
        QueryInfo queryInfo = (QueryInfo)dlsym(xss, "XScreenSaverQueryInfo");
        if (queryExtension && allocInfo && queryInfo && queryExtension(display, &event, &error)) {
            ScreenSaverInfo *saver = (ScreenSaverInfo *)allocInfo();
            if (saver != NULL) {
                if (queryInfo(display, DefaultRootWindow(display), saver)) {
                    time = tick_count() - (DWORD)saver->idle;
                }
                XFree(saver);
            }
        }
    }
    if (info != NULL) info->dwTime = time;
    called();
    pthread_mutex_unlock(&lock);
    return info != NULL;
}

/* SendMessage serves WM_SYSCOMMAND (0x0112) with SC_MONITORPOWER (0xF170): lParam 2 off, 1 low, -1 on. */
intptr_t SendMessage(void *hwnd, int message, intptr_t wParam, intptr_t lParam)
{
    pthread_mutex_lock(&lock);
    called();
    if (message == 0x0112 && (wParam & 0xFFF0) == 0xF170) {
        monitorPower = (int)lParam;
        say("SendMessage monitor power: %s", monitorPower == 2 ? "off" : (monitorPower == 1 ? "low" : "on"));
    } else {
        say("SendMessage 0x%x not served", message);
    }
    (void)hwnd;
    pthread_mutex_unlock(&lock);
    return 0;
}

void *GetDC(void *hwnd)
{
    (void)hwnd;
    called();
    return (void *)(uintptr_t)1;
}

int ReleaseDC(void *hwnd, void *hdc)
{
    (void)hwnd;
    (void)hdc;
    called();
    return 1;
}

/* The ramp that was set last, or the identity ramp. */
BOOL GetDeviceGammaRamp(void *hdc, WORD *ramp)
{
    pthread_mutex_lock(&lock);
    called();
    if (!gammaRampSet) {
        for (int i = 0; i < 256; i++) {
            gammaRamp[0][i] = gammaRamp[1][i] = gammaRamp[2][i] = (WORD)(i * 257);
        }
        gammaRampSet = 1;
    }
    memcpy(ramp, gammaRamp, sizeof(gammaRamp));
    pthread_mutex_unlock(&lock);
    (void)hdc;
    return 1;
}

BOOL SetDeviceGammaRamp(void *hdc, const WORD *ramp)
{
    pthread_mutex_lock(&lock);
    called();
    memcpy(gammaRamp, ramp, sizeof(gammaRamp));
    gammaRampSet = 1;
    say("SetDeviceGammaRamp red[128]=%u green[128]=%u blue[128]=%u", gammaRamp[0][128], gammaRamp[1][128], gammaRamp[2][128]);
    pthread_mutex_unlock(&lock);
    (void)hdc;
    return 1;
}
