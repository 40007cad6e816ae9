/* Stand-in on this machine, not part of the product: an LD_PRELOAD shim so that Mono's
 * System.IO.Ports.SerialPort can open a pty (the device stand-in's COM5, the PC link's COM1).
 * A pty has no modem lines: TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC fail there with ENOTTY (or EINVAL)
 * and Mono's SerialPort.Open() throws. This answers them with a remembered line state instead.
 * Build: gcc -shared -fPIC -o ptyshim.so ptyshim.c -ldl ; use: LD_PRELOAD=.../ptyshim.so mono ... */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, req);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    ret = real_ioctl(fd, req, arg);
    if (ret == -1 && (errno == ENOTTY || errno == EINVAL) && arg) {
        switch (req) {
        case TIOCMGET: *(int *)arg = lines; return 0;
        case TIOCMSET: lines = *(int *)arg; return 0;
        case TIOCMBIS: lines |= *(int *)arg; return 0;
        case TIOCMBIC: lines &= ~*(int *)arg; return 0;
        }
    }
    return ret;
}
