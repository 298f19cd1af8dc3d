/*
 * Modal dialog model whose Show returns true only after TryAgainAction runs. That action records
 * the choice and then closes the window; closing any other way returns false.
 */
using System;
using System.Windows;
using Dravadex.Fx;

namespace Dravadex.ViewModel
{
    internal class DeviceNotFoundViewModel : DialogViewModelBase, IDeviceNotFoundViewModel
    {

        public DeviceNotFoundViewModel(Window view)
            : base(view)
        {
            TryAgainAction = OnTryAgainAction;
        }

        /// <summary>
        /// Never reset, so it stays true on later Show calls.
        /// </summary>
        bool dialogResult;

        public bool Show(Window parent)
        {
            ShowDialog(parent);
            return dialogResult;
        }

        private void OnTryAgainAction(object parameter)
        {
            dialogResult = true;
            Close();
        }

        public Action<object> TryAgainAction { get; private set; }
    }
}
