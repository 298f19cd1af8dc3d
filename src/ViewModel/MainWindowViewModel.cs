/*
 * Drives the main window: once loaded, it initializes the ANT device, retrying through a
 * device-not-found dialog, then initializes the session and builds one view model per enabled
 * display. A single SessionContext wraps the AntContext and is shared by the SessionViewModel and
 * every device view model. Messenger notifications close the application or rebuild the device
 * views after a profile update, and two commands close the app or toggle TopMost.
 */
namespace Dravadex.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Input;
    using ANT_Managed_Library;
    using Devices;
    using Devices.ComputedPower;
    using Devices.Distance;
    using Devices.HeartRate;
    using Devices.SpeedAndCadence;
    using Fx;
    using Model;

    internal sealed class MainWindowViewModel : DialogViewModelBase
    { 
        private readonly AntContext context;
        private readonly SessionContext sessionContext;

        private SessionViewModel sessionViewModel;
 
        private ObservableCollection<DeviceViewModel> devices;
     
        public MainWindowViewModel(Window ownerView, AntContext context) : base(ownerView)
        {
            this.context = context;
            this.sessionContext = new SessionContext(this.context);

            // Device setup is deferred until OnLoaded is invoked rather than run in the
            // constructor; its dialog uses Application.Current.MainWindow as owner.
            this.OnLoaded = x =>
                            {
                                this.LoadDevice();
                            };

            this.RequestClose = new SimpleCommand { ExecuteDelegate = x => { CloseApp(); } };

            this.RequestTopMostChanged = new SimpleCommand { ExecuteDelegate = x => { this.ToggleTopMost(); } };

            // Routes every NotificationMessage to MessageReceived, which matches messages by
            // reference.
            Messenger.Default.Register<NotificationMessage>(
                this,
                true,
                this.MessageReceived);
        }

        public Action<object> OnLoaded { get; private set; }

        public ICommand RequestClose { get; private set; }

        public ICommand RequestTopMostChanged { get; private set; }

        public SessionViewModel SessionViewModel
        {
            get
            {
                if (this.sessionViewModel == null)
                {
                    // Created once on first read and then reused; SetAndNotify announces the new
                    // value.
                    this.SetAndNotify(ref this.sessionViewModel, new SessionViewModel(this.sessionContext), () => this.SessionViewModel);
                }

                return this.sessionViewModel;
            }
        }

        public ObservableCollection<DeviceViewModel> Devices
        {
            get
            {
                // The same collection instance is kept for the window's life; CreateDeviceViews
                // clears and refills it instead of replacing it.
                return this.devices ?? (this.devices = new ObservableCollection<DeviceViewModel>());
            }
        }

        private void ToggleTopMost()
        { 
            // Goes through the private setter so the change is announced.
            this.TopMost = !this.TopMost;
        }

        private bool topMost;
        public bool TopMost 
        {
            get
            {
                return this.topMost;
            }

            private set
            {
                this.SetAndNotify(ref this.topMost, value, () => this.TopMost);
            }
        }

        private void MessageReceived(NotificationMessage notificationMessage)
        {
            // ReferenceEquals matches only the shared instances in Messages; a different message
            // object with the same text is ignored.
            if (ReferenceEquals(notificationMessage, Messages.RequestCloseApplication))
            {
                CloseApp();
            }

            if (ReferenceEquals(notificationMessage, Messages.ProfileUpdatedMessage))
            {
                CreateDeviceViews();
            }
        }

        private void LoadDevice()
        {
            var result = false;
            // Retries until InitializeDevice succeeds. Each failure shows the dialog: true
            // retries, false shuts down and returns before the session is initialized or views are
            // built.
            while (!result)
            {
                result = this.context.AntDevice.InitializeDevice();
                if (!result)
                {
                    IDeviceNotFoundViewModel deviceNotFoundView = ViewFactory.CreateDeviceNotFoundView();

                    var dialogResult = deviceNotFoundView.Show(Application.Current.MainWindow);

                    if (!dialogResult)
                    { 
                        CloseApp();
                        return;
                    }
                }
            }

            // initialize the device data
            this.sessionContext.Initialize();

            // Views are built only after sessionContext.Initialize, because they read
            // sessionContext.Profile.
            CreateDeviceViews();
        }

        private void CreateDeviceViews()
        {
            // Old view models get Cleanup before removal, since a profile update rebuilds the
            // whole list.
            foreach (var device in this.Devices)
            {
                device.Cleanup();
            }

            this.Devices.Clear();

            IViewProfile viewProfile = this.sessionContext.Profile.ViewProfile;

            // The order of the checks sets the display order. For example, with only speed and
            // cadence enabled, the list holds speed, then cadence.
            if (viewProfile.ShowHeartRate)
            {
                this.Devices.Add(new HeartRateDeviceViewModel(this.sessionContext));
            }

            if (viewProfile.ShowDistance)
            {
                this.Devices.Add(new DistanceViewModel(this.sessionContext));
            }

            if (viewProfile.ShowComputedPower)
            {
                this.Devices.Add(new ComputedPowerViewModel(this.sessionContext));
            }

            if (viewProfile.ShowSpeed)
            {
                this.Devices.Add(new SpeedDeviceViewModel(this.sessionContext));
            }

            if (viewProfile.ShowCadence)
            {
                this.Devices.Add(new CadenceDeviceViewModel(this.sessionContext));
            }

            if (viewProfile.ShowHeartRateZone)
            {
                this.Devices.Add(new HeartRateZoneViewModel(this.sessionContext));
            }
        }

        private static void CloseApp()
        {
            // Shutdown ends the WPF application, whichever path requested the close.
            Application.Current.Shutdown();
        }
    }
}
