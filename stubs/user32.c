/*
 * Stand-in for Windows' user32.dll under Mono on Linux (X11).
 * Not Windows: only the functions that MyScreenCap calls, each doing its
 * work on the X display. Mono resolves DllImport("user32.dll") to libuser32.so.
 */
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/keysym.h>
#include <pthread.h>
#include <poll.h>
#include <stdint.h>

typedef struct { int left, top, right, bottom; } RECT;

#define WM_HOTKEY    0x0312
#define MOD_ALT      0x0001
#define MOD_CONTROL  0x0002
#define MOD_SHIFT    0x0004
#define SWP_NOSIZE   0x0001
#define MAX_HOTKEYS  64

/* One registered hot key: the window that gets WM_HOTKEY, its id and the X key. */
typedef struct { Window hwnd; int id; KeyCode keycode; unsigned int mods; } HotKey;

static Display *display;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static HotKey hotkeys[MAX_HOTKEYS];
static int nhotkeys;
static int grab_failed;

static Display *get_display(void)
{
    if (!display)
        display = XOpenDisplay(NULL);
    return display;
}

static int on_grab_error(Display *d, XErrorEvent *e)
{
    (void)d; (void)e;
    grab_failed = 1;
    return 0;
}

/* Waits for the grabbed keys and posts WM_HOTKEY the way Mono's X11 driver posts its messages. */
static void *hotkey_thread(void *arg)
{
    (void)arg;
    struct pollfd fd = { ConnectionNumber(display), POLLIN, 0 };
    Atom post = XInternAtom(display, "_SWF_PostMessageAtom", False);
    for (;;) {
        pthread_mutex_lock(&lock);
        while (XPending(display)) {
            XEvent ev;
            XNextEvent(display, &ev);
            if (ev.type != KeyPress)
                continue;
            /* End the grab at once: the keys released after this one (Ctrl, Alt, Shift)
               go on to the focused window, which would otherwise take them as still held. */
            XUngrabKeyboard(display, ev.xkey.time);
            unsigned int state = ev.xkey.state & (ShiftMask | ControlMask | Mod1Mask);
            for (int i = 0; i < nhotkeys; i++) {
                if (hotkeys[i].keycode != ev.xkey.keycode || hotkeys[i].mods != state)
                    continue;
                XEvent msg = { 0 };
                msg.xclient.type = ClientMessage;
                msg.xclient.window = hotkeys[i].hwnd;
                msg.xclient.message_type = post;
                msg.xclient.format = 32;
                msg.xclient.data.l[0] = (long)hotkeys[i].hwnd;
                msg.xclient.data.l[1] = WM_HOTKEY;
                msg.xclient.data.l[2] = hotkeys[i].id;
                XSendEvent(display, hotkeys[i].hwnd, False, 0, &msg);
            }
            XFlush(display);
        }
        pthread_mutex_unlock(&lock);
        poll(&fd, 1, 100);
    }
    return NULL;
}

int RegisterHotKey(Window hwnd, int id, unsigned int modifiers, unsigned int vk)
{
    static pthread_t thread;
    if (vk < 0x70 || vk > 0x7B || !get_display())
        return 0;
    pthread_mutex_lock(&lock);
    KeyCode keycode = XKeysymToKeycode(display, XK_F1 + (vk - 0x70));
    unsigned int mods = (modifiers & MOD_ALT ? Mod1Mask : 0) | (modifiers & MOD_CONTROL ? ControlMask : 0)
                      | (modifiers & MOD_SHIFT ? ShiftMask : 0);
    int ok = keycode != 0 && nhotkeys < MAX_HOTKEYS;
    /* Like Windows, a combination already registered can't be registered again. */
    for (int i = 0; ok && i < nhotkeys; i++)
        ok = !(hotkeys[i].keycode == keycode && hotkeys[i].mods == mods);
    if (ok) {
        grab_failed = 0;
        XErrorHandler old = XSetErrorHandler(on_grab_error);
        XGrabKey(display, keycode, mods, DefaultRootWindow(display), False, GrabModeAsync, GrabModeAsync);
        XSync(display, False);
        XSetErrorHandler(old);
        ok = !grab_failed;
    }
    if (ok) {
        hotkeys[nhotkeys++] = (HotKey){ hwnd, id, keycode, mods };
        if (!thread)
            pthread_create(&thread, NULL, hotkey_thread, NULL);
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

int UnregisterHotKey(Window hwnd, int id)
{
    int found = 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < nhotkeys; i++) {
        if (hotkeys[i].hwnd != hwnd || hotkeys[i].id != id)
            continue;
        XUngrabKey(display, hotkeys[i].keycode, hotkeys[i].mods, DefaultRootWindow(display));
        XFlush(display);
        hotkeys[i] = hotkeys[--nhotkeys];
        found = 1;
        break;
    }
    pthread_mutex_unlock(&lock);
    return found;
}

/* The top-level window (a child of the root) that holds w. */
static Window top_level(Window w)
{
    Window root, parent, *children;
    unsigned int n;
    while (XQueryTree(display, w, &root, &parent, &children, &n)) {
        if (children)
            XFree(children);
        if (parent == root || parent == 0)
            return w;
        w = parent;
    }
    return 0;
}

Window GetForegroundWindow(void)
{
    Window focus, root;
    int revert, x, y;
    unsigned int mask;
    if (!get_display())
        return 0;
    pthread_mutex_lock(&lock);
    XGetInputFocus(display, &focus, &revert);
    if (focus == PointerRoot || focus == None) {
        XQueryPointer(display, DefaultRootWindow(display), &root, &focus, &x, &y, &x, &y, &mask);
    }
    /* Nothing focused or under the pointer: the desktop, as on Windows. */
    Window w = focus == None || focus == DefaultRootWindow(display) ? DefaultRootWindow(display) : top_level(focus);
    pthread_mutex_unlock(&lock);
    return w;
}

int GetWindowRect(Window hwnd, RECT *rect)
{
    XWindowAttributes attr;
    Window child;
    int x, y, ok = 0;
    if (!get_display())
        return 0;
    pthread_mutex_lock(&lock);
    if (hwnd && XGetWindowAttributes(display, hwnd, &attr)
        && XTranslateCoordinates(display, hwnd, DefaultRootWindow(display), 0, 0, &x, &y, &child)) {
        *rect = (RECT){ x, y, x + attr.width, y + attr.height };
        ok = 1;
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

int SetWindowPos(Window hwnd, Window after, int x, int y, int cx, int cy, unsigned int flags)
{
    (void)after;
    if (!get_display())
        return 0;
    pthread_mutex_lock(&lock);
    if (flags & SWP_NOSIZE)
        XMoveWindow(display, hwnd, x, y);
    else
        XMoveResizeWindow(display, hwnd, x, y, cx, cy);
    XFlush(display);
    pthread_mutex_unlock(&lock);
    return 1;
}

intptr_t GetWindowLong(Window hwnd, int index)
{
    (void)hwnd; (void)index;
    return 0;
}

/* X11 sends no CBT events: the hook is kept but never called. */
intptr_t SetWindowsHookEx(int type, void *proc, intptr_t instance, intptr_t thread)
{
    (void)type; (void)proc; (void)instance; (void)thread;
    return 1;
}

intptr_t CallNextHookEx(intptr_t hook, int code, intptr_t wparam, intptr_t lparam)
{
    (void)hook; (void)code; (void)wparam; (void)lparam;
    return 0;
}

int UnhookWindowsHookEx(intptr_t hook)
{
    (void)hook;
    return 1;
}
