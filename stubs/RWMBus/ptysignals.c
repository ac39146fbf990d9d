/* Part of the RWM bus stand-in: a pseudo-terminal has no modem lines, so the ioctls that set
 * and read them (Mono's SerialPort.Open sets RTS) fail with ENOTTY. Preloaded into the
 * program (LD_PRELOAD), this keeps the lines' state for such a terminal and lets the calls
 * succeed; every other ioctl goes through unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int lines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list list;
    va_start(list, request);
    void *argument = va_arg(list, void *);
    va_end(list);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real(fd, request, argument);
    if (result != -1 || errno != ENOTTY || !isatty(fd))
        return result;
    int *bits = (int *)argument;
    switch (request)
    {
    case TIOCMGET: *bits = lines; return 0;
    case TIOCMSET: lines = *bits; return 0;
    case TIOCMBIS: lines |= *bits; return 0;
    case TIOCMBIC: lines &= ~*bits; return 0;
    }
    return result;
}
