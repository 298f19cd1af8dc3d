/*
 * Code-behind for a heart-rate control that only loads its XAML; its behaviour comes from
 * DeviceControlBase, declared in the speed-and-cadence UI namespace.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Dravadex.Devices.SpeedAndCadence.UI;

namespace Dravadex.Devices.HeartRate.UI
{
    /// <summary>
    /// Interaction logic for HeartRateUserControl.xaml
    /// </summary>
    public partial class HeartRateUserControl : DeviceControlBase
    {
        public HeartRateUserControl()
        {
            InitializeComponent();
        }
    }
}
