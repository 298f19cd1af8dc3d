/*
 * Code-behind that builds the session control's XAML-defined content at construction; its one
 * click handler takes no action.
 */
using System.Windows;
using System.Windows.Controls;
using Dravadex.Model;
using Dravadex.UserControls;

namespace Dravadex.View
{
    public partial class SessionControl : UserControl
    {
        public SessionControl ()
        {
            InitializeComponent ();
        }

        private void ImageButton_Click ( object sender, RoutedEventArgs e )
        {
        }
    }
}
