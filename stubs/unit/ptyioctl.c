/* LD_PRELOAD shim for the serial stand-in: a pty refuses the modem-control ioctls that Mono's
 * SerialPort.Open uses to set DTR/RTS (ENOTTY). This makes TIOCMBIS, TIOCMBIC, TIOCMSET and
 * TIOCMGET succeed on a pty (TIOCMGET reports DTR, RTS, CTS, DSR and CD set); every other call
 * goes to the real ioctl. Closing a pty also clears CLOCAL, which Mono's SerialPort sets and a pty
 * keeps; Mono refuses to open the pty again while it is set. Build: gcc -shared -fPIC -o ptyioctl.so ptyioctl.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real)(int, unsigned long, ...);
	va_list ap;
	va_start(ap, request);
	void *arg = va_arg(ap, void *);
	va_end(ap);
	if (!real)
		real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	int rc = real(fd, request, arg);
	if (rc == -1 && (errno == ENOTTY || errno == EINVAL)
		&& (request == TIOCMBIS || request == TIOCMBIC || request == TIOCMSET || request == TIOCMGET)) {
		struct termios t;
		if (tcgetattr(fd, &t) != 0)
			return rc;           /* not a terminal at all: keep the real error */
		if (request == TIOCMGET && arg)
			*(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
		errno = 0;
		return 0;
	}
	return rc;
}

int close(int fd)
{
	static int (*real)(int);
	struct termios t;
	char *name;
	if (!real)
		real = (int (*)(int))dlsym(RTLD_NEXT, "close");
	if (isatty(fd) && (name = ttyname(fd)) && strncmp(name, "/dev/pts/", 9) == 0
		&& tcgetattr(fd, &t) == 0 && (t.c_cflag & CLOCAL)) {
		t.c_cflag &= ~CLOCAL;
		tcsetattr(fd, TCSANOW, &t);
	}
	return real(fd);
}
