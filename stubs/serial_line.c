/*
 * Stand-in for a serial line's modem lines, for running the program on a pseudo-terminal.
 *
 * Mono's SerialPort.Open sets RTS and DTR through ioctl; a pseudo-terminal has no modem lines and
 * answers ENOTTY, so Open fails with "Inappropriate ioctl for device". Loaded with LD_PRELOAD,
 * this ioctl lets those modem-line requests succeed where the real call fails with ENOTTY; every
 * other call goes to the real ioctl unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
