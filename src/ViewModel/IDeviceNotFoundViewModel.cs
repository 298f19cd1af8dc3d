using System.Windows;

namespace Dravadex.ViewModel
{
    internal interface IDeviceNotFoundViewModel
    {
        /// <summary>
        /// Shows the dialog over the parent; true when the user chose to try again.
        /// </summary>
        bool Show(Window parent);
    }
}
