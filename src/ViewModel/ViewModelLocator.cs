/*
 * Exposes the default container. A static constructor, run before first use of the class,
 * registers MainWindowViewModel there once.
 */
using System.Windows;

using Dravadex.Fx;
using Dravadex.Model;

namespace Dravadex.ViewModel
{
    public class ViewModelLocator
    {
        public static ISimpleIoc ServiceLocator
        {
            get { return SimpleIoc.Default; }
        }

        static ViewModelLocator () 
        {
            // Register viewmodels
            ServiceLocator.Register<MainWindowViewModel>();
        }
    }
}
