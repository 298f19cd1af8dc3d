/*
 * Opens an ANT channel on a background thread and reports whether it answered. Run starts the
 * worker once per instance. WorkerDoWork listens to channel responses, opens the channel and waits
 * up to five seconds for one. WorkerRunWorkerCompleted then raises ChannelStatusResultReceived
 * with the first response seen and the success flag.
 */
using System;
using ANT_Managed_Library;

namespace Dravadex.Model
{
	/// <summary>
	/// Opens a channel in the background and reports its status.
	/// </summary>
	class ChannelStatusBackgroundWorker
    {
		/// <summary>
		/// Represents the timeout after which the worker considers the operation has been failed.
		/// </summary>
		const int ChannelTimeoutMilliseconds = 5000;

	    ANT_Response lastResponse;
        System.Threading.ManualResetEvent responseReceived;

        readonly object syncObj;

        System.ComponentModel.BackgroundWorker channelStatusWorker;

        /// <summary>
        /// Initializes an instance of the <see cref="ChannelStatusBackgroundWorker"/> class.
        /// </summary>
        public ChannelStatusBackgroundWorker()
        {
            syncObj = new object();
        }

        public void Run( ANT_Channel channel )
        {
            // The worker field is never cleared, so a second Run on the same instance throws even
            // after the first run has finished.
            if ( channelStatusWorker != null )
            {
                throw new InvalidOperationException();
            }

            channelStatusWorker = CreateChannelStatusWorker();
            channelStatusWorker.RunWorkerAsync( channel );
        }

        private System.ComponentModel.BackgroundWorker CreateChannelStatusWorker()
        {
            var channelStatusWorker = new System.ComponentModel.BackgroundWorker();
            channelStatusWorker.DoWork += WorkerDoWork;
            channelStatusWorker.RunWorkerCompleted += WorkerRunWorkerCompleted;
            return channelStatusWorker;
        }

        public event EventHandler<ChannelStatusResultEventArgs> ChannelStatusResultReceived;

        private void OnChannelStatusResultReceived( ChannelStatusResultEventArgs e )
        {
            if ( ChannelStatusResultReceived != null )
            {
                ChannelStatusResultReceived( this, e );
            }
        }

        void WorkerRunWorkerCompleted( object sender, System.ComponentModel.RunWorkerCompletedEventArgs e )
        {
            // Error is checked first because reading Result of a failed BackgroundWorker throws;
            // any exception in DoWork is therefore reported as false.
            OnChannelStatusResultReceived( new ChannelStatusResultEventArgs( lastResponse, e.Error == null && ( bool ) e.Result ) );

            var worker = sender as System.ComponentModel.BackgroundWorker;
            if ( worker != null )
            {
                worker.Dispose();
            }
        }

        void WorkerDoWork( object sender, System.ComponentModel.DoWorkEventArgs e )
        {
            var channel = ( ANT_Channel ) e.Argument;
            channel.channelResponse += ChannelChannelResponse;
            // The event is created before openChannel so that a response arriving during the open
            // can signal the wait below.
            responseReceived = new System.Threading.ManualResetEvent( false );
            try
            {
                channel.openChannel();
                // The wait's return value is ignored; on timeout lastResponse stays null and the
                // result below is false.
                responseReceived.WaitOne( ChannelTimeoutMilliseconds );
            }
            finally
            {
                channel.channelResponse -= ChannelChannelResponse;
            }
            // Success means that a response arrived and that its ID is not CHANNEL_EVENT_0x40.
            e.Result = lastResponse != null && lastResponse.responseID != ( byte ) ANT_ReferenceLibrary.ANTMessageID.CHANNEL_EVENT_0x40;
        }

        void ChannelChannelResponse( ANT_Response response )
        {
            lock ( syncObj )
            {
                // Only the first response is kept; later ones still set the event but leave
                // lastResponse unchanged.
                if ( lastResponse == null )
                {
                    lastResponse = response;
                }
                responseReceived.Set();
            }
        }
    }
}
