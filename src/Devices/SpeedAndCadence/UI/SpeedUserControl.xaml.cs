/*
 * Code-behind for the speed display control; the constructor only loads the XAML-defined layout.
 */
using System.Windows.Controls;

namespace Dravadex.Devices.SpeedAndCadence.UI
{
    /// <summary>
    /// Interaction logic for SpeedUserControl.xaml
    /// </summary>
    public partial class SpeedUserControl : DeviceControlBase
    {
        public SpeedUserControl()
        {
            InitializeComponent();
        }
    }
}
