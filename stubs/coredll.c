/* Stand-in for the handheld's coredll.dll (Windows CE) on this machine; not part of the product.
 * Mono loads it as libcoredll.so for [DllImport("coredll.dll")] (stubs/os.sh builds it and puts its folder on
 * LD_LIBRARY_PATH). It has the calls that the program reaches: the reboot / power-off of the handheld.
 * This machine is neither rebooted nor powered off: the request is written to stderr and answered as done,
 * the program then closes as it does on the handheld. */
#include <stdio.h>
#include <unistd.h>

#define IOCTL_HAL_REBOOT    0x101003C
#define IOCTL_HAL_POWER_OFF 0x1012000

int KernelIoControl(int dwIoControlCode, void *lpInBuf, int nInBufSize, void *lpOutBuf, int nOutBufSize,
                    int *lpBytesReturned)
{
    const char *what;

    if (dwIoControlCode == IOCTL_HAL_REBOOT)
        what = "IOCTL_HAL_REBOOT: the handheld reboots now";
    else if (dwIoControlCode == IOCTL_HAL_POWER_OFF)
        what = "IOCTL_HAL_POWER_OFF: the handheld powers off now";
    else
        return 0;   /* FALSE: no other code is known here */
    fprintf(stderr, "coredll stand-in: KernelIoControl(0x%X) %s (this machine is left running)\n",
            dwIoControlCode, what);
    if (lpBytesReturned)
        *lpBytesReturned = 0;
    return 1;       /* TRUE */
}

/* file systems are told to get ready for power-off: flush them */
void FileSystemPowerFunction(short dwflags)
{
    sync();
    fprintf(stderr, "coredll stand-in: FileSystemPowerFunction(%d): file systems flushed\n", dwflags);
}

void PowerOffSystem(void)
{
    fprintf(stderr, "coredll stand-in: PowerOffSystem: the handheld powers off now (this machine is left running)\n");
}
