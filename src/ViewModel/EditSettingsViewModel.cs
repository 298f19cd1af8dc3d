/*
 * Backs a settings dialog that edits an IProfile in place. The wheel-size and display-unit setters
 * write straight into the profile, then raise change notifications for every property that depends
 * on them. The wheel-size selection is resolved lazily from a WheelSizeProviderService built over
 * the same profile: it matches the stored circumference or falls back to the provider's custom
 * item. Save and Cancel both send the close-window message, and Save then also sends the profile
 * with the save-settings message.
 */
namespace Dravadex.ViewModel
{
    using System.Linq;
    using System.Windows.Input;

    using Dravadex.Fx;
    using Dravadex.Model;
    using Dravadex.Model.Settings;

    internal sealed class EditSettingsViewModel : ObservableObject
    {
        private WheelSizeItem wheelSize;
        private WheelSizeProviderService wheelSizeProvider;

        public IProfile Profile
        {
            get;
            private set;
        }

        public WheelSizeItem WheelSize
        {
            get
            {
                // On first read the default is assigned through the setter, which also writes its
                // circumference back to the profile and raises the notifications.
                return this.wheelSize ?? (this.WheelSize = this.GetDefaultWheelSize());
            }

            set
            {
                this.Profile.SpeedAndCadenceProfile.WheelSize = value.Circumference;
                this.SetAndNotify(ref this.wheelSize, value, () => this.WheelSize);
                // IsCustomWheelSize is derived from the selection, so it has to be re-raised here.
                this.OnPropertyChanged(() => this.IsCustomWheelSize);
            }
        }

        public bool UnitFormatMetric
        {
            get
            {
                return this.Profile.ViewProfile.Units == DisplayUnits.Metric;
            }

            set
            {
                // The two unit flags are complementary views of one enum value, so either setter
                // raises both.
                this.Profile.ViewProfile.Units = value ? DisplayUnits.Metric : DisplayUnits.Imperial;
                this.OnPropertyChanged(() => this.UnitFormatMetric);
                this.OnPropertyChanged(() => this.UnitFormatImperial);
            }
        }

        public bool UnitFormatImperial
        {
            get
            {
                return this.Profile.ViewProfile.Units == DisplayUnits.Imperial;
            }

            set
            {
                this.Profile.ViewProfile.Units = value ? DisplayUnits.Imperial : DisplayUnits.Metric;
                this.OnPropertyChanged(() => this.UnitFormatMetric);
                this.OnPropertyChanged(() => this.UnitFormatImperial);
            }
        }

        public WheelSizeProviderService WheelSizeProvider
        {
            get
            {
                // The service is created on first use and cached, so every lookup shares one
                // service and the same CustomWheelSizeItem.
                return this.wheelSizeProvider ?? (this.wheelSizeProvider = new WheelSizeProviderService(this.Profile));
            }
        }

        public bool IsCustomWheelSize
        {
            get
            {
                // Compares the selection with the provider's custom item, which
                // GetDefaultWheelSize returns when no listed size matches.
                return this.WheelSize == this.WheelSizeProvider.CustomWheelSizeItem;
            }
        }

        public ICommand Save
        {
            get;
            private set;
        }

        public ICommand Cancel
        {
            get;
            private set;
        }

        private EditSettingsViewModel()
        {
            this.Save = new SimpleCommand
            {
                ExecuteDelegate = o =>
                {
                    // Closes the dialog first, then sends the profile with the save message.
                    this.CloseDialog();
                    Messenger.Default.Send(new NotificationMessage<IProfile>(this.Profile, Messages.SaveSettingsMessageString));
                }
            };

            this.Cancel = new SimpleCommand
            {
                ExecuteDelegate = o =>
                {
                    this.CloseDialog();
                }
            };
        }

        public EditSettingsViewModel(IProfile profile)
            : this()
        {
            this.Profile = profile;
        }

        private void CloseDialog()
        {
            Messenger.Default.Send(Messages.CloseSettingsWindowMessage);
        }

        private WheelSizeItem GetDefaultWheelSize()
        {
            if (this.Profile == null)
            {
                return this.WheelSizeProvider.WheelSizes.First();
            }

            // Example: a stored circumference that matches no listed item yields the custom item
            // rather than null.
            return this.WheelSizeProvider.WheelSizes.FirstOrDefault(item => item.Circumference == this.Profile.SpeedAndCadenceProfile.WheelSize) ?? this.WheelSizeProvider.CustomWheelSizeItem;
        }
    }
}
