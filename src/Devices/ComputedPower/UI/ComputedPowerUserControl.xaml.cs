/*
 * Code-behind for a device control that extends DeviceControlBase; its only work is loading its
 * XAML layout.
 */
namespace Dravadex.Devices.ComputedPower.UI
{
    using Dravadex.Devices.SpeedAndCadence;
    using Dravadex.Devices.SpeedAndCadence.UI;

    public partial class ComputedPowerUserControl : DeviceControlBase
    {
        #region Constructors (1)

        public ComputedPowerUserControl()
        {
            // Builds the elements declared in the XAML, so they exist before anything uses them.
            this.InitializeComponent();
        }

        #endregion Constructors
    }
}
