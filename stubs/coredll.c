/* Stand-in for coredll.dll, the phone's system library: the two calls TitaGo makes. */
#include <stdio.h>
#include <stdint.h>

intptr_t GetDesktopWindow(void)
{
    return 0x10;
}

int SendMessage(intptr_t hWnd, unsigned msg, int wParam, int lParam)
{
    printf("SendMessage(0x%lx, 0x%x, %d, %d)\n", (long)hWnd, msg, wParam, lParam);
    return 0;
}
