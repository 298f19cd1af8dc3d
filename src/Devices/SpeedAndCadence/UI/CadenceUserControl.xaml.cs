/*
 * Code-behind for a cadence view that derives from DeviceControlBase and only loads its
 * XAML-defined layout.
 */
using System.Windows.Controls;

namespace Dravadex.Devices.SpeedAndCadence.UI
{
    /// <summary>
    ///     Interaction logic for CadenceUserControl.xaml
    /// </summary>
    public partial class CadenceUserControl : DeviceControlBase
    {
        public CadenceUserControl()
        {
            InitializeComponent();
        }
    }


}
