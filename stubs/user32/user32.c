/* Stand-in for PostMessage of Windows' user32.dll under Mono: the message goes to the control's
   window as an X11 ClientMessage of the kind Mono's Windows Forms turns into a posted message,
   so it reaches the control's WndProc on the thread that owns it. */
#include <pthread.h>
#include <X11/Xlib.h>

static Display *display;
static Atom post_message;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

int PostMessage(void *hwnd, int msg, int wparam, int lparam)
{
    int sent = 0;
    pthread_mutex_lock(&lock);
    if (!display && (display = XOpenDisplay(NULL)))
        post_message = XInternAtom(display, "_SWF_PostMessageAtom", False);
    if (display)
    {
        XEvent event = {0};
        event.xclient.type = ClientMessage;
        event.xclient.window = (Window)hwnd;
        event.xclient.message_type = post_message;
        event.xclient.format = 32;
        event.xclient.data.l[0] = (long)hwnd;
        event.xclient.data.l[1] = msg;
        event.xclient.data.l[2] = wparam;
        event.xclient.data.l[3] = lparam;
        sent = XSendEvent(display, (Window)hwnd, False, NoEventMask, &event) != 0;
        XFlush(display);
    }
    pthread_mutex_unlock(&lock);
    return sent;
}
