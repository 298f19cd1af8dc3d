/*
 * Settings window that closes itself when the shared close-settings message arrives through the
 * default messenger. Once its native window exists, it also hides the system menu and the minimize
 * and maximize buttons.
 */
namespace Dravadex.View
{
    using System.Windows;
    using Dravadex.Fx;
    /// <summary>
    /// Interaction logic for EditSettingsView.xaml
    /// </summary>
    public partial class EditSettingsView : Window
    {
        public
            EditSettingsView()
        {
            this.InitializeComponent();
            // The window registers itself as the recipient, so every MessageBase sent through the
            // default messenger reaches MessageReceived.
            Messenger.Default.Register< MessageBase> (
                this,
                MessageReceived);
        }
        private void
            MessageReceived(
                MessageBase message)
        {
            if (message == Messages.CloseSettingsWindowMessage)
            {
                Close();
            }
        }
        protected override void
            OnSourceInitialized(System.EventArgs e)
        {
            // Done here because the native window handle exists by this point.
            WpfWindowHelper.HideSysMenu(this);
            WpfWindowHelper.HideMinimizeAndMaximizeBoxes(this);
            base.OnSourceInitialized(e);
        }
    }
}
