/* Stand-in for the Windows taskbar calls in User32.dll (FindWindow, ShowWindow), built to
   libUser32.dll.so where Mono looks for User32.dll. It only prints what the taskbar would do. */
#include <stdio.h>

void *FindWindow(const void *lpClassName, const void *lpWindowName)
{
    return (void *)1;
}

int ShowWindow(void *hWnd, short cmdShow)
{
    printf("taskbar stand-in: the taskbar would be %s\n", cmdShow == 0 ? "hidden" : "shown");
    fflush(stdout);
    return 1;
}
