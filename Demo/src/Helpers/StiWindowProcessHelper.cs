/*
 * Brings another process's main window to the foreground through User32 calls, first restoring it
 * if it is minimized.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Demo.Helpers;

public static class StiWindowProcessHelper
{
    private const int SW_RESTORE = 9;

    [DllImport("User32.dll")]
    private static extern bool SetForegroundWindow(nint handle);

    [DllImport("User32.dll")]
    private static extern bool ShowWindow(nint handle, int nCmdShow);

    [DllImport("User32.dll")]
    private static extern bool IsIconic(nint handle);

    public static void BringProcessToFront(Process process)
    {
        nint handle = process.MainWindowHandle;

        // SetForegroundWindow alone would leave a minimized window minimized, so SW_RESTORE is
        // applied first.
        if (IsIconic(handle))
            ShowWindow(handle, SW_RESTORE);

        SetForegroundWindow(handle);
    }
}
