using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace Dravadex.Fx
{
  /// <summary>
  /// Changes the native style of a window. The handle exists only from OnSourceInitialized on.
  /// </summary>
  internal static class WpfWindowHelper
  {
    private const int GWL_STYLE = -16;
    private const int WS_SYSMENU = 0x80000;
    private const int WS_MINIMIZEBOX = 0x20000;
    private const int WS_MAXIMIZEBOX = 0x10000;

    [DllImport("user32.dll")]
    private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

    [DllImport("user32.dll")]
    private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

    /// <summary>
    /// Removes the system menu, and with it the caption's close button.
    /// </summary>
    public static void HideSysMenu(this Window window)
    {
      var hwnd = new WindowInteropHelper(window).Handle;
      SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~WS_SYSMENU);
    }

    public static void HideMinimizeAndMaximizeBoxes(this Window window)
    {
      var hwnd = new WindowInteropHelper(window).Handle;
      SetWindowLong(hwnd, GWL_STYLE, GetWindowLong(hwnd, GWL_STYLE) & ~(WS_MINIMIZEBOX | WS_MAXIMIZEBOX));
    }
  }
}
