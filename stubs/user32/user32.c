/*
 * Stand-in for user32.dll, the Windows desktop, on an X display. Built as libuser32.so beside
 * Quickey.exe (and the test assemblies), so that the program's own [DllImport("user32.dll")]
 * lines find it unchanged. It holds only the functions that the program calls.
 *
 * RegisterHotKey grabs the key combination on the root window; a press reaches the registering
 * window as WM_HOTKEY through the ClientMessage (_SWF_PostMessageAtom) that Mono's Windows Forms
 * turns into a posted message; a window's hotkeys go when the window is destroyed, as on Windows.
 * PostMessage delivers the same way. The other functions keep the
 * state that the program reads back. Each call writes one line to stderr saying what the desktop
 * was asked to do. All X calls run on this library's own display connection, in its own thread.
 */
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <unistd.h>

#define WM_HOTKEY 0x312
#define MOD_ALT 0x1
#define MOD_CONTROL 0x2
#define MOD_SHIFT 0x4
#define MOD_WIN 0x8
#define MAX_HOTKEYS 256

enum { OP_REGISTER, OP_UNREGISTER, OP_WARP, OP_POST };

struct request { int op; Window window; long a, b, c, d; int result, done; };
struct hotkey { Window window; long id, mods, vk; KeyCode code; unsigned int mask; };

static Display *dpy;
static Atom post_atom;
static int wake[2];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t answered = PTHREAD_COND_INITIALIZER;
static pthread_once_t once = PTHREAD_ONCE_INIT;
static struct hotkey hotkeys[MAX_HOTKEYS];
static int nhotkeys;
static void *foreground;
static int x_failed;
static XErrorHandler previous;

/* A hotkey works whatever the state of CapsLock (Lock) and NumLock (Mod2). */
static const unsigned int locks[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };

/* Errors on this library's connection (a grab held elsewhere, a window that is gone) fail the
 * call; errors on other connections go to the handler that was there before. */
static int on_error(Display *d, XErrorEvent *e)
{
    if (d != dpy) return previous ? previous(d, e) : 0;
    x_failed = 1;
    return 0;
}

static unsigned int x_mask(long mods)
{
    return (mods & MOD_ALT ? Mod1Mask : 0) | (mods & MOD_CONTROL ? ControlMask : 0)
        | (mods & MOD_SHIFT ? ShiftMask : 0) | (mods & MOD_WIN ? Mod4Mask : 0);
}

static KeySym keysym_of(long vk)
{
    if (vk == 0x20) return XK_space;
    if (vk >= 'A' && vk <= 'Z') return XK_a + (vk - 'A');
    if (vk >= 0x70 && vk <= 0x7B) return XK_F1 + (vk - 0x70);
    return NoSymbol;
}

static void post(Window window, long msg, long wparam, long lparam)
{
    XEvent ev = { 0 };
    ev.xclient.type = ClientMessage;
    ev.xclient.window = window;
    ev.xclient.message_type = post_atom;
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = (long)window;
    ev.xclient.data.l[1] = msg;
    ev.xclient.data.l[2] = wparam;
    ev.xclient.data.l[3] = lparam;
    XSendEvent(dpy, window, False, NoEventMask, &ev);
    XFlush(dpy);
}

static void ungrab(KeyCode code, unsigned int mask)
{
    for (int i = 0; i < 4; i++) XUngrabKey(dpy, code, mask | locks[i], DefaultRootWindow(dpy));
    XSync(dpy, False);
}

static void on_key(XKeyEvent *key);
static int unregister(Window window, long id);

/* Handles the events that have come, so that the hotkeys of destroyed windows are gone. */
static void drain(void)
{
    XSync(dpy, False);
    while (XPending(dpy)) {
        XEvent ev;
        XNextEvent(dpy, &ev);
        if (ev.type == KeyPress) on_key(&ev.xkey);
        if (ev.type == DestroyNotify) unregister(ev.xdestroywindow.window, -1);
    }
}

/* A combination already held, by this library or by another client, is refused. */
static int do_register(struct request *r)
{
    KeySym sym = keysym_of(r->c);
    KeyCode code = sym == NoSymbol ? 0 : XKeysymToKeycode(dpy, sym);
    unsigned int mask = x_mask(r->b);
    if (!code || nhotkeys == MAX_HOTKEYS) return 0;
    drain();
    for (int i = 0; i < nhotkeys; i++)
        if (hotkeys[i].code == code && hotkeys[i].mask == mask) return 0;
    x_failed = 0;
    for (int i = 0; i < 4; i++)
        XGrabKey(dpy, code, mask | locks[i], DefaultRootWindow(dpy), False, GrabModeAsync, GrabModeAsync);
    XSelectInput(dpy, r->window, StructureNotifyMask);
    XSync(dpy, False);
    if (x_failed) {
        ungrab(code, mask);
        return 0;
    }
    hotkeys[nhotkeys++] = (struct hotkey){ r->window, r->a, r->b, r->c, code, mask };
    return 1;
}

/* id -1 releases all of the window's hotkeys. */
static int unregister(Window window, long id)
{
    int found = 0;
    for (int i = nhotkeys - 1; i >= 0; i--) {
        if (hotkeys[i].window != window || (id != -1 && hotkeys[i].id != id)) continue;
        ungrab(hotkeys[i].code, hotkeys[i].mask);
        hotkeys[i] = hotkeys[--nhotkeys];
        found = 1;
    }
    return found;
}

static int serve(struct request *r)
{
    switch (r->op) {
    case OP_REGISTER: return do_register(r);
    case OP_UNREGISTER: return unregister(r->window, r->a);
    case OP_WARP:
        XWarpPointer(dpy, None, DefaultRootWindow(dpy), 0, 0, 0, 0, (int)r->a, (int)r->b);
        XFlush(dpy);
        return 1;
    default:
        post(r->window, r->a, r->b, r->c);
        return 1;
    }
}

static void on_key(XKeyEvent *key)
{
    unsigned int mask = key->state & ~(LockMask | Mod2Mask);
    for (int i = 0; i < nhotkeys; i++) {
        if (hotkeys[i].code != key->keycode || hotkeys[i].mask != mask) continue;
        fprintf(stderr, "user32: hotkey id=%ld pressed, WM_HOTKEY to window 0x%lx\n", hotkeys[i].id, hotkeys[i].window);
        post(hotkeys[i].window, WM_HOTKEY, hotkeys[i].id, (hotkeys[i].vk << 16) | hotkeys[i].mods);
    }
}

static void *run(void *unused)
{
    struct pollfd fds[2] = { { ConnectionNumber(dpy), POLLIN, 0 }, { wake[0], POLLIN, 0 } };
    (void)unused;
    for (;;) {
        drain();
        poll(fds, 2, -1);
        struct request *r;
        if ((fds[1].revents & POLLIN) && read(wake[0], &r, sizeof r) == sizeof r) {
            int result = serve(r);
            pthread_mutex_lock(&lock);
            r->result = result;
            r->done = 1;
            pthread_cond_broadcast(&answered);
            pthread_mutex_unlock(&lock);
        }
    }
    return NULL;
}

static void start(void)
{
    pthread_t thread;
    dpy = XOpenDisplay(NULL);
    if (!dpy) {
        fprintf(stderr, "user32: no X display, the desktop does nothing\n");
        return;
    }
    post_atom = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    previous = XSetErrorHandler(on_error);
    if (pipe(wake) != 0 || pthread_create(&thread, NULL, run, NULL) != 0) {
        dpy = NULL;
        return;
    }
    pthread_detach(thread);
}

/* Hands a request to the library's thread and waits for its answer. */
static int call(int op, void *window, long a, long b, long c)
{
    struct request req = { op, (Window)(uintptr_t)window, a, b, c, 0, 0, 0 }, *r = &req;
    pthread_once(&once, start);
    if (!dpy) return 0;
    pthread_mutex_lock(&lock);
    if (write(wake[1], &r, sizeof r) == sizeof r)
        while (!req.done) pthread_cond_wait(&answered, &lock);
    pthread_mutex_unlock(&lock);
    return req.result;
}

int RegisterHotKey(void *hwnd, int id, unsigned int modifiers, unsigned int vk)
{
    int ok = call(OP_REGISTER, hwnd, id, modifiers, vk);
    fprintf(stderr, "user32: RegisterHotKey(window 0x%lx, id %d, modifiers 0x%x, vk 0x%x) = %d\n", (unsigned long)(uintptr_t)hwnd, id, modifiers, vk, ok);
    return ok;
}

int UnregisterHotKey(void *hwnd, int id)
{
    int ok = call(OP_UNREGISTER, hwnd, id, 0, 0);
    fprintf(stderr, "user32: UnregisterHotKey(window 0x%lx, id %d) = %d\n", (unsigned long)(uintptr_t)hwnd, id, ok);
    return ok;
}

void *GetForegroundWindow(void)
{
    fprintf(stderr, "user32: GetForegroundWindow() = 0x%lx\n", (unsigned long)(uintptr_t)foreground);
    return foreground;
}

int SetForegroundWindow(void *hwnd)
{
    foreground = hwnd;
    fprintf(stderr, "user32: SetForegroundWindow(window 0x%lx)\n", (unsigned long)(uintptr_t)hwnd);
    return 1;
}

void keybd_event(unsigned char vk, unsigned char scan, unsigned int flags, uintptr_t extra)
{
    (void)scan; (void)extra;
    fprintf(stderr, "user32: keybd_event(vk 0x%02x %s)\n", vk, flags & 0x2 ? "up" : "down");
}

void mouse_event(unsigned int flags, int dx, int dy, int data, uintptr_t extra)
{
    (void)extra;
    fprintf(stderr, "user32: mouse_event(flags 0x%x, %d, %d, %d)\n", flags, dx, dy, data);
}

int SetCursorPos(int x, int y)
{
    fprintf(stderr, "user32: SetCursorPos(%d, %d)\n", x, y);
    return call(OP_WARP, NULL, x, y, 0);
}

int PostMessage(void *hwnd, unsigned int msg, uintptr_t wparam, intptr_t lparam)
{
    fprintf(stderr, "user32: PostMessage(window 0x%lx, message 0x%x, %lu, %ld)\n", (unsigned long)(uintptr_t)hwnd, msg, (unsigned long)wparam, (long)lparam);
    return call(OP_POST, hwnd, msg, (long)wparam, (long)lparam);
}

intptr_t CallNextHookEx(void *hook, int code, uintptr_t wparam, intptr_t lparam)
{
    (void)hook; (void)code; (void)wparam; (void)lparam;
    fprintf(stderr, "user32: CallNextHookEx()\n");
    return 0;
}
