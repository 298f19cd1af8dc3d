/*
 * Code-behind that only builds the control's XAML-defined content at construction.
 */
using System.Windows.Controls;

namespace Dravadex.Devices.SpeedAndCadence.UI
{
  public partial class SpeedAndCadenceUserControl : UserControl
  {
    public SpeedAndCadenceUserControl ()
    {
      InitializeComponent ();
    }
  }
}
