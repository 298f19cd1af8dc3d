/*
 * Dialog window that centers itself on its owner once loaded and hides the minimize, maximize and
 * system-menu chrome when its native window is created.
 */
namespace Dravadex.View
{
    using System;
    using System.Windows;

    using Dravadex.Fx;

    /// <summary>
    /// Interaction logic for DeviceNotFoundWindow.xaml
    /// </summary>
    public partial class DeviceNotFoundWindow : Window
    {
        public DeviceNotFoundWindow()
        {
            this.InitializeComponent();
        }

        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded runs after layout, so ActualWidth and ActualHeight are valid here. Owner must
            // be set before the window is shown.
            this.Left = this.Owner.Left + ((this.Owner.Width - this.ActualWidth) / 2);
            this.Top = this.Owner.Top + ((this.Owner.Height - this.ActualHeight) / 2);
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            this.HideMinimizeAndMaximizeBoxes();
            this.HideSysMenu();
            base.OnSourceInitialized(e);
        }
    }
}
