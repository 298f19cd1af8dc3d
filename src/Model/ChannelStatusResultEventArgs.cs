using System;
using ANT_Managed_Library;

namespace Dravadex.Model
{
	/// <summary>
	/// Yields information about the channel status.
	/// </summary>
	sealed class ChannelStatusResultEventArgs : EventArgs
    {
        private readonly ANT_Response lastResponse;
        private readonly bool result;

        /// <summary>
        /// Gets the last ANT response on channel requests.
        /// </summary>
        public ANT_Response LastResponse
        {
	        get { return lastResponse; }
        }

		/// <summary>
		/// Gets the result about whether the requested device has been found.
		/// </summary>
        public bool Result
		{
			get { return result; }
		}

		public ChannelStatusResultEventArgs( ANT_Response lastResponse, bool result )
		{
			this.lastResponse = lastResponse;
			this.result = result;
		}
	}
}
