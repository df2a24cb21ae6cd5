/*
 * Stands in for a real serial adapter's modem lines (DTR, RTS, CTS, DSR, CD).
 *
 * A pseudo-terminal has no modem lines: the TIOCM* ioctls fail on it with
 * ENOTTY, and Debian's Mono then cannot open it as a SerialPort
 * ("Inappropriate ioctl for device"). Loaded with LD_PRELOAD, this wraps
 * ioctl: it calls the real one and, only when TIOCMGET / TIOCMSET / TIOCMBIS /
 * TIOCMBIC fail with ENOTTY or EINVAL on a terminal, reports success instead
 * (TIOCMGET reads DTR, RTS, CTS, DSR and CD as set). Everything else,
 * and every non-terminal such as /dev/null, gets the real result.
 *
 * Build: gcc -shared -fPIC -o modemlines.so modemlines.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int result, saved, before = errno;
    struct termios t;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, arg);
    if (result != -1 || (errno != ENOTTY && errno != EINVAL))
        return result;
    if (request != TIOCMGET && request != TIOCMSET &&
        request != TIOCMBIS && request != TIOCMBIC)
        return result;

    saved = errno;
    if (tcgetattr(fd, &t) != 0) {      /* not a terminal: keep the failure */
        errno = saved;
        return result;
    }
    if (request == TIOCMGET && arg)
        *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;
    errno = before;                     /* as after a real success */
    return 0;
}
