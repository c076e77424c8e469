/*
 * Stand-in for a serial cable's modem lines: an LD_PRELOAD library that lets Mono's SerialPort
 * open a pseudo terminal (a socat pty pair) as if it were a serial port. It acts on /dev/pts
 * devices only:
 *  - TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC are answered from modem bits of its own: DTR and RTS
 *    as the program sets them, and the input lines named in PTYSHIM_LINES (a list of DSR, CTS,
 *    CD, RI; DSR and CTS when it is unset), read anew at each TIOCMGET;
 *  - TIOCGSERIAL and TIOCSSERIAL are answered;
 *  - tcsetattr's EINVAL (a pty refuses parity and 7 data bits) is let pass.
 * Build: gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>
#include <linux/serial.h>

static int output_lines = 0;

static int is_pts(int fd)
{
    char link[64], target[256];
    snprintf(link, sizeof link, "/proc/self/fd/%d", fd);
    ssize_t n = readlink(link, target, sizeof target - 1);
    if (n < 0) return 0;
    target[n] = '\0';
    return strncmp(target, "/dev/pts/", 9) == 0;
}

static int input_lines(void)
{
    const char *names = getenv("PTYSHIM_LINES");
    if (names == NULL) names = "DSR,CTS";
    int bits = 0;
    if (strstr(names, "DSR")) bits |= TIOCM_DSR;
    if (strstr(names, "CTS")) bits |= TIOCM_CTS;
    if (strstr(names, "CD")) bits |= TIOCM_CD;
    if (strstr(names, "RI")) bits |= TIOCM_RI;
    return bits;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);

    if (is_pts(fd)) {
        int *bits = (int *)arg;
        switch (request) {
        case TIOCMGET: *bits = output_lines | input_lines(); return 0;
        case TIOCMSET: output_lines = *bits & (TIOCM_DTR | TIOCM_RTS); return 0;
        case TIOCMBIS: output_lines |= *bits & (TIOCM_DTR | TIOCM_RTS); return 0;
        case TIOCMBIC: output_lines &= ~*bits; return 0;
        case TIOCGSERIAL: memset(arg, 0, sizeof(struct serial_struct)); return 0;
        case TIOCSSERIAL: return 0;
        }
    }
    return real_ioctl(fd, request, arg);
}

int tcsetattr(int fd, int actions, const struct termios *t)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    if (!real_tcsetattr) real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    int result = real_tcsetattr(fd, actions, t);
    if (result < 0 && errno == EINVAL && is_pts(fd)) return 0;
    return result;
}
