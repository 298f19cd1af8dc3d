/*
 * Dialog view model base that holds its window and forwards Show, ShowDialog and Close to it.
 */
using System.Linq.Expressions;
using System.Windows;

namespace Dravadex.Fx
{
	internal abstract class DialogViewModelBase : ObservableObject
	{
		Window ownerView;

		#region Constructors

		internal DialogViewModelBase ( Window ownerView )
		{
			this.ownerView = ownerView;
		}

		#endregion // Constructors

		#region Public Methods

		public void Show ()
		{
			ownerView.Show ();
		}

		public bool? ShowDialog ()
		{
			return ownerView.ShowDialog ();
		}

		public bool? ShowDialog ( Window owner )
		{
			// Owner is set before the modal call, so the dialog opens owned by the given window.
			ownerView.Owner = owner;
			return ShowDialog ();
		}

		public void Close ()
		{
			ownerView.Close ();
		}

		#endregion // Public Methods
	}
}
