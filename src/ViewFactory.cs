/*
 * Creates and wires the application's windows. CreateMainWindowView builds the main window once,
 * caches it, and subscribes it to profile and session messages; those handlers open the settings
 * editor or the session summary as modal dialogs owned by the main window. Because the handlers
 * are registered only there, the cached window exists whenever they run.
 */
using Dravadex.Fx;
using Dravadex.Model;
using Dravadex.View;
using Dravadex.ViewModel;

namespace Dravadex
{
    internal static class ViewFactory
    {
        static MainWindow mainWindow;

        public static IDeviceNotFoundViewModel CreateDeviceNotFoundView()
        {
            var deviceNotFoundWindow = new DeviceNotFoundWindow();
            deviceNotFoundWindow.DataContext = new DeviceNotFoundViewModel(deviceNotFoundWindow);
            // The window is only built here, not shown; callers work through the returned view
            // model.
            return (deviceNotFoundWindow.DataContext as DeviceNotFoundViewModel);
        }

        public static MainWindowViewModel CreateMainWindowView(AntContext context)
        {
            if (mainWindow == null)
            {
                mainWindow = new MainWindow();
                mainWindow.DataContext = new MainWindowViewModel(mainWindow, context);
            }

            // These registrations run on every call, including calls that reuse the cached window.
            Messenger.Default.Register<NotificationMessage<IProfile>>(mainWindow, ProfileMessageReceived);
            Messenger.Default.Register<NotificationMessage<SessionContext>>(mainWindow, SessionContextReceived);
            return (mainWindow.DataContext as MainWindowViewModel);
        }

        static void SessionContextReceived(NotificationMessage<SessionContext> message)
        {
            // Only the session-complete notification opens the summary; other SessionContext
            // messages are ignored.
            if (message.Notification == Messages.SessionCompleteMessageString)
            {
                ShowResultsWindow(message.Content);
            }
        }

        static void ShowResultsWindow(SessionContext sessionContext)
        {
            var resultsWindow = new SummaryView
                                    {
                                        DataContext = new SummaryViewModel(mainWindow, sessionContext),
                                        Owner = mainWindow,
                                        WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                                    };
            // ShowDialog blocks until the summary closes, keeping the main window inactive
            // meanwhile.
            resultsWindow.ShowDialog();
        }

        static void ProfileMessageReceived(NotificationMessage<IProfile> message)
        {
            if (message.Notification == Messages.EditSettingsMessageString)
            {
                EditSettings(message.Content);
            }
        }

        static void EditSettings(IProfile profile)
        {
            var editWindow = new EditSettingsView
                                 {
                                     DataContext = new EditSettingsViewModel(profile),
                                     Owner = mainWindow,
                                     WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner
                                 };
            // Modal like the summary, so this returns only after the editor closes.
            editWindow.ShowDialog();
        }
    }
}
