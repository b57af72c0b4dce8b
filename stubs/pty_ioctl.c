/* Zastupuje ovladac USB-serioveho prevodniku: pro pseudoterminal odpovi na pozadavky ioctl,
   ktere SerialPort v Mono vola a pty je nema (vlastni rychlost, signaly DTR/RTS).
   Vsechna ostatni volani preda skutecnemu ioctl. Pouziti: LD_PRELOAD=.../pty_ioctl.so */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>
#include <linux/serial.h>

/* Stav modemovych signalu zastoupeneho prevodniku */
static int modem = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

/* Slave strana pty ma hlavni cislo 136 az 143 */
static int je_pty(int fd)
{
    struct stat st;
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode)
        && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*skutecny)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!skutecny)
        skutecny = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    if (!je_pty(fd))
        return skutecny(fd, request, arg);
    switch (request)
    {
    case TIOCGSERIAL:
        memset(arg, 0, sizeof(struct serial_struct));
        ((struct serial_struct *)arg)->baud_base = 24000000;
        return 0;
    case TIOCSSERIAL:
        return 0;
    case TIOCMGET:
        *(int *)arg = modem;
        return 0;
    case TIOCMSET:
        modem = *(int *)arg;
        return 0;
    case TIOCMBIS:
        modem |= *(int *)arg;
        return 0;
    case TIOCMBIC:
        modem &= ~*(int *)arg;
        return 0;
    }
    return skutecny(fd, request, arg);
}
