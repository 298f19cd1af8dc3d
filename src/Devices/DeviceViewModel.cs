/*
 * Base for device view models that refresh on one static 500 ms timer shared by every instance.
 * Each constructor hooks its instance's OnUpdate to the timer and registers for notification
 * messages, and a profile-update message calls OnProfileUpdated. Cleanup detaches both, and
 * StartUpdates or StopUpdates switch the timer for all instances at once.
 */
using System.Timers;
using Dravadex.Fx;
using Dravadex.Model;

namespace Dravadex.Devices
{
  internal abstract class DeviceViewModel : ObservableObject
  {
    private readonly SessionContext sessionContext;
    private static readonly Timer SharedTimer = new Timer (500);
    private readonly ElapsedEventHandler updateHandler;

    public SessionContext SessionContext
    {
      get { return sessionContext; }
    }

    protected DeviceViewModel(SessionContext sessionContext)
    {
      Messenger.Default.Register<NotificationMessage> ( this, ( NotificationMessage notificationMessage ) => NotificationMessageReceived ( notificationMessage ) );

        this.sessionContext = sessionContext;
        // Kept in a field so Cleanup can remove this exact delegate, because a new lambda would
        // not match it.
        updateHandler = ( sender, args ) => OnUpdate ();
        SharedTimer.Elapsed += updateHandler;
        // Each new instance restarts the shared timer, even after StopUpdates.
        StartUpdates ();
    }

    private void NotificationMessageReceived(NotificationMessage notificationMessage)
    {
      if (notificationMessage == Messages.ProfileUpdatedMessage)
      {
        OnProfileUpdated ();
      }
    }
    protected virtual void OnProfileUpdated()
    {}

    protected abstract void OnUpdate ();

    /// <summary>
    /// Stops this instance's updates and messages once its view is gone.
    /// </summary>
    public void Cleanup ()
    {
      SharedTimer.Elapsed -= updateHandler;
      Messenger.Default.Unregister ( this );
    }

    public static void StartUpdates ()
    {
      SharedTimer.Start ();
    }

    public static void StopUpdates ()
    {
      SharedTimer.Stop ();
    }
  }
}
