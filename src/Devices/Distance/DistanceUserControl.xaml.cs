/*
 * Code-behind for a device panel that derives from DeviceControlBase and only loads its XAML
 * content when constructed.
 */
namespace Dravadex.Devices.Distance
{
    using Dravadex.Devices.SpeedAndCadence.UI;

    /// <summary>
    /// Interaction logic for DistanceUserControl.xaml
    /// </summary>
    public partial class DistanceUserControl : DeviceControlBase
    {
        public DistanceUserControl()
        {
            this.InitializeComponent();
        }
    }
}
