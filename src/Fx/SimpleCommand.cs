/*
 * Adapts two optional delegates to WPF's ICommand, forwarding CanExecute and Execute to them.
 */
namespace Dravadex.Fx
{
    using System;
    using System.Windows.Input;

    internal class SimpleCommand : ICommand
    {
        public Predicate<object> CanExecuteDelegate { get; set; }
        public Action<object> ExecuteDelegate { get; set; }

        public bool CanExecute(object parameter)
        {
            // A null CanExecuteDelegate makes the command always enabled.
            return this.CanExecuteDelegate == null || this.CanExecuteDelegate(parameter);
        }

        /// <summary>
        /// Handlers are attached to CommandManager.RequerySuggested, so WPF re-queries CanExecute
        /// on its own schedule; this class never raises the event itself.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }

            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        public void Execute(object parameter)
        {
            // With no ExecuteDelegate, executing does nothing.
            if (this.ExecuteDelegate != null)
            {
                this.ExecuteDelegate(parameter);
            }
        }
    }
}
