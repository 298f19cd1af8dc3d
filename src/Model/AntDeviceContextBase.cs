/*
 * Keeps one ANT device connected. Initialize starts a channel search through a discovery object
 * that is built on first use. A successful result hooks the channel's responses, and a failed one
 * starts the search again. Broadcast data goes to a provider that is also created on first use,
 * and the provider is told whenever searching starts or stops. When the channel reports it closed
 * while not searching, the handler is removed, the channel is shut down and the search restarts,
 * so the context loops between searching and receiving.
 */
using ANT_Managed_Library;
using Dravadex.Fx;

namespace Dravadex.Model
{
    /// <summary>
    /// U must be a class implementing both T and IInterperter; Provider and the factory method work
    /// with U.
    /// </summary>
    internal abstract class AntDeviceContextBase<T, U> : ObservableObject
        where T : IAntDataProvider where U : class, T, IInterperter
    {
        private readonly SessionContext sessionContext;
        private ANT_Channel antChannel;
        private DeviceDiscoveryBase deviceDiscovery;
        private U provider;
        private bool searching;

        protected AntDeviceContextBase(SessionContext sessionContext)
        {
            this.sessionContext = sessionContext;
        }

        public U Provider
        {
            // Created on first access by the subclass factory and reused afterwards; the Searching
            // setter reads it, so the first Initialize also creates the provider.
            get { return provider ?? (provider = CreateProviderInstance()); }
        }

        protected DeviceDiscoveryBase DeviceDiscovery
        {
            // Built only once, so the DiscoveryComplete handler is attached a single time even
            // though Initialize runs again after every failed search or channel close.
            get { return deviceDiscovery ?? (deviceDiscovery = CreateDiscoveryInstance()); }
        }

        public bool Searching
        {
            get { return searching; }
            private set
            {
                SetAndNotify(ref searching, value, () => Searching);

                // Runs on every set, after the change notification, including sets that keep the
                // same value.
                Provider.SearchingChanged(Searching);
            }
        }

        public SessionContext SessionContext
        {
            get { return sessionContext; }
        }

        protected abstract DeviceDiscoveryBase CreateDiscoveryInstance(DiscoveryService discoveryService);

        protected abstract U CreateProviderInstance();

        private DeviceDiscoveryBase CreateDiscoveryInstance()
        {
            // The concrete discovery object comes from the session's ANT device discovery service.
            DeviceDiscoveryBase discovery = CreateDiscoveryInstance(SessionContext.AntContext.AntDevice.DiscoveryService);
            discovery.DiscoveryComplete += DeviceDiscoveryOnDiscoveryComplete;
            return discovery;
        }

        public void Initialize()
        {
            // Set before discovery starts, so the provider hears that searching began before any
            // channel setup.
            Searching = true;
            DeviceDiscovery.StartDiscovery();
        }

        private void DeviceDiscoveryOnDiscoveryComplete(object sender, DiscoveryCompleteEventArgs e)
        {
            // On failure the base class has already closed and unassigned the channel, so
            // Initialize assigns it afresh; this repeats until a device is found.
            if (e.Result)
            {
                DiscoveredDevice(e.Channel);
                return;
            }
            Initialize();
        }

        private void DiscoveredDevice(ANT_Channel channel)
        {
            Searching = false;
            antChannel = channel;
            // From here, every response on the channel passes through OnChannelResponse until a
            // close event detaches it.
            antChannel.channelResponse += OnChannelResponse;
        }

        private void OnChannelResponse(ANT_Response response)
        {
            // Only channel events and broadcast data are handled; any other response ID is
            // ignored.
            switch (response.responseID)
            {
                case (byte) ANT_ReferenceLibrary.ANTMessageID.CHANNEL_EVENT_0x40:
                    DecodeChannelEvent(response);
                    break;
                case (byte) ANT_ReferenceLibrary.ANTMessageID.BROADCAST_DATA_0x4E:
                    OnDataReceived(response.messageContents, response);
                    break;
            }
        }

        private void DecodeChannelEvent(ANT_Response response)
        {
            // Only the channel-closed event code acts; other channel events are dropped.
            if (response.getMessageID() == ANT_ReferenceLibrary.ANTMessageID.EVENT_0x01 &&
                response.getChannelEventCode() == ANT_ReferenceLibrary.ANTEventID.EVENT_CHANNEL_CLOSED_0x07)
                OnChannelClosed(antChannel);
        }

        private void OnDataReceived(byte[] message, ANT_Response response)
        {
            Provider.DataReceived(message, response);
        }

        private void OnChannelClosed(ANT_Channel channel)
        {
            // A close seen during a search is ignored, so the restart below happens only for a
            // channel that was connected.
            if (Searching)
                return;

            // Detached first because DiscoveredDevice subscribes again after the next successful
            // search; without this, each restart would add another handler.
            channel.channelResponse -= OnChannelResponse;
            DeviceDiscovery.Shutdown();
            antChannel = null;

            Initialize();
        }
    }
}
