using System.Windows;
using System.Windows.Interop;

namespace Dravadex.Fx
{
  /// <summary>
  /// The screen a window is on, with its working area (the screen less the task bar) as a WPF
  /// <see cref="Rect"/> in pixels.
  /// </summary>
  internal sealed class WpfScreen
  {
    private readonly System.Windows.Forms.Screen screen;

    private WpfScreen(System.Windows.Forms.Screen screen)
    {
      this.screen = screen;
    }

    public static WpfScreen GetScreenFrom(Window window)
    {
      return new WpfScreen(System.Windows.Forms.Screen.FromHandle(new WindowInteropHelper(window).Handle));
    }

    public Rect WorkingArea
    {
      get
      {
        var area = screen.WorkingArea;
        return new Rect(area.X, area.Y, area.Width, area.Height);
      }
    }
  }
}
