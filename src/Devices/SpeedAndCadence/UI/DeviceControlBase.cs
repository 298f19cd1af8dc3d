/*
 * Content control base with a bindable DeviceTitle dependency property.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dravadex.Devices.SpeedAndCadence.UI
{
  public class DeviceControlBase : ContentControl
  {
    public static readonly DependencyProperty DeviceTitleProperty;

    static DeviceControlBase()
    {
      // Registered once for the type, so an unset title reads as "Device Title".
      DeviceTitleProperty = DependencyProperty.Register("DeviceTitle", typeof(string), typeof(DeviceControlBase), new PropertyMetadata("Device Title"));
      // Makes WPF look up the default style by this type instead of ContentControl's.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(DeviceControlBase), new FrameworkPropertyMetadata(typeof(DeviceControlBase)));
    }

    public string DeviceTitle
    {
      get { return (string)GetValue(DeviceTitleProperty); }
      set { SetValue(DeviceTitleProperty, value); }
    }
  }
}
