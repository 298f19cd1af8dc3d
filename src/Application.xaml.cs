using System.Windows;
using Dravadex.Model;
using Dravadex.View;

namespace Dravadex
{
  public partial class App : Application
  {
    AntContext antContext;

    protected override void OnStartup ( StartupEventArgs e )
    {
      // Base startup runs before any window is created.
      base.OnStartup ( e );
      
      // prevent the machine from going into sleep/hibernation
      Kernel32Operations.OverridePowerOptions();

      // The app creates this context, hands it to the main window, and disposes it on exit.
      antContext = new AntContext();
      ViewFactory.CreateMainWindowView ( antContext )
                  .Show ();
    }

    protected override void OnExit(ExitEventArgs e)
    {
      // The Disposed check keeps an already disposed context from being disposed twice.
      if (antContext != null && antContext.Disposed == false)
      {
        antContext.Dispose ();
        antContext = null;
      }
      // reset power options so the machine can now go into sleep/hibernation
      Kernel32Operations.ResetPowerOptions ();
    }
  }
}
