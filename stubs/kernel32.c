/*
 * Stand-in for Windows' kernel32.dll under Mono on Linux.
 * Only GetCurrentThreadId, which MyScreenCap calls: the calling thread's id.
 * Preloaded (stubs/run), as Mono maps kernel32.dll into the runtime itself.
 */
#define _GNU_SOURCE
#include <unistd.h>
#include <sys/syscall.h>
#include <stdint.h>

intptr_t GetCurrentThreadId(void)
{
    return (intptr_t)syscall(SYS_gettid);
}
