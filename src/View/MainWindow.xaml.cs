/*
 * Code-behind for a window that moves with a left-button drag and is resized only by width. Its
 * height is derived so the device content keeps its current aspect ratio. Resize-grip drags,
 * content size changes and docking all go through SetWindowSizeFromWidth.
 */
using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using Dravadex.Fx;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;

namespace Dravadex.View
{
    /// <summary>
    ///     Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void OnDragMove(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
                DragMove();
        }

        private void DragDeltaChanged(object sender, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            // The horizontal drag distance is added to the current width; vertical movement is
            // ignored.
            SetWindowSizeFromWidth(e.HorizontalChange + Width);
        }

        private void SetWindowSizeFromWidth(double requestedWidth)
        {
            // Figure out the aspect ratio of the device content
            var dcAspectRatio = DeviceItems.ActualHeight/DeviceItems.ActualWidth;

            // Figure out the height of all the other stuff that is shown in the window.
            var chromeHeight = MainWindowLayout.RowDefinitions[1].ActualHeight;

            // Example: content 200 high and 400 wide gives a ratio of 0.5, so an 800 request sets
            // Height to 400 plus the row-1 height. Math.Max keeps both sizes at least 1.
            Height = Math.Max(dcAspectRatio*requestedWidth + chromeHeight, 1);
            Width = Math.Max(requestedWidth, 1);
        }

        private void DeviceItemsSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            // Reapplies the current width so the height follows the content's new aspect ratio.
            SetWindowSizeFromWidth(Width);
        }

        private void DockToBottom(object sender, RoutedEventArgs e)
        {
            var screen = WpfScreen.GetScreenFrom(this);

            Left = screen.WorkingArea.Left;
            SetWindowSizeFromWidth(screen.WorkingArea.Width);
            // Height has just been recomputed for the full working-area width, so this places the
            // window's bottom edge on the working area's bottom.
            Top = screen.WorkingArea.Bottom - Height;
        }
    }
}
