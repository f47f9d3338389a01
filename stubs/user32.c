/* Stand-in for SendMessageW of Windows' user32.dll, which Mono doesn't have: the build compiles it
   with gcc into the output folder as user32.dll. It plays the system mute that Form1 toggles with
   WM_APPCOMMAND / APPCOMMAND_VOLUME_MUTE, and answers with the new state; other messages return 0. */
#include <stdio.h>
#include <stdint.h>

#define WM_APPCOMMAND 0x319
#define APPCOMMAND_VOLUME_MUTE 0x80000

static int muted;

intptr_t SendMessageW(void *hWnd, int Msg, intptr_t wParam, intptr_t lParam)
{
    if (Msg != WM_APPCOMMAND || lParam != APPCOMMAND_VOLUME_MUTE)
        return 0;

    muted = !muted;
    fprintf(stderr, muted ? "volume muted\n" : "volume unmuted\n");
    return muted;
}
