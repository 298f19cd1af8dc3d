using Dravadex.Fx;
using Dravadex.Model;

namespace Dravadex.Devices
{
	/// <summary>
	/// Base class for sensor device interperters.
	/// </summary>
	abstract class DeviceSensorBase : ObservableObject, IInterperter, IAntDataProvider
	{
		/// <summary>
		/// Gets the value indicating whether the dispatcher is searching for new devices.
		/// </summary>
		public bool Searching
		{
			get { return searching; }
			private set { SetAndNotify( ref searching, value, () => Searching ); }
		}

		// IAntDataProvider.SearchingChanged
		void IAntDataProvider.SearchingChanged( bool searching )
		{
			Searching = searching;
		}

		// IInterperter.DataReceived
		void IInterperter.DataReceived( byte[] message, ANT_Managed_Library.ANT_Response response )
		{
			OnDataReceived( message, response );
		}

		/// <summary>
		/// Called as soon as a message is received on the Low level interface.
		/// </summary>
		/// <param name="message">The receive data.</param>
		/// <param name="response">A structure containing information about the received data.</param>
		protected abstract void OnDataReceived( byte[] message, ANT_Managed_Library.ANT_Response response );

		bool searching = false;
	}
}
