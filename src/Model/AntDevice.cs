/*
 * Wraps the ANT_Managed_Library device: InitializeDevice opens it, sets the key on network 0 and
 * sizes a per-channel cache, after which GetChannelForDiscovery hands out the first channel not in
 * use. InitializeDevice must succeed first, since the device and the cache are null until then.
 * The DiscoveryService is created lazily around this instance, and disposal releases the device.
 * DiscoveryCompleteEventArgs carries the outcome, last response and channel of a finished
 * discovery.
 */
using System;
using ANT_Managed_Library;
using Dravadex.Fx;
using System.Diagnostics;

namespace Dravadex.Model
{
    /// <summary>
    /// Immutable: all three values are set once in the constructor and exposed read-only.
    /// </summary>
    internal sealed class DiscoveryCompleteEventArgs : EventArgs
    {
        private readonly ANT_Channel channel;
        private readonly ANT_Response lastResponse;
        private readonly bool result;

        public ANT_Channel Channel
        {
            get
            {
                return (channel);
            }
        }

        public ANT_Response LastResponse
        {
            get
            {
                return (lastResponse);
            }
        }

        public bool Result
        {
            get
            {
                return (result);
            }
        }

        public DiscoveryCompleteEventArgs(bool result, ANT_Response lastResponse, ANT_Channel channel)
        {
            this.channel = channel;
            this.lastResponse = lastResponse;
            this.result = result;
        }
    }

    internal sealed class AntDevice : DisposableObject
    {
        const int AntNetId = 0;
        const string TraceId = "AntAPI";

        private ANT_Device device;

        /// <summary>
        /// Lazily filled cache with one slot per device channel, so each ANT_Channel is fetched
        /// from the device at most once.
        /// </summary>
        private ANT_Channel[] channels;

        private DiscoveryService discoveryService;

        private static readonly byte[] NetworkKey = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        protected override void DisposeUnmanagedResources()
        {
            if (device != null)
            {
                device.Dispose();
                // Nulled after disposal so a repeated dispose does not dispose the device twice.
                device = null;
            }

            base.DisposeUnmanagedResources();
        }

        public DiscoveryService DiscoveryService
        {
            get
            {
                // Created on first access and reused afterwards.
                return (discoveryService ?? (discoveryService = new DiscoveryService(this)));
            }
        }

        public bool InitializeDevice()
        {
            bool result;
            try
            {
                device = new ANT_Device();
                device.setNetworkKey(AntNetId, NetworkKey);
                result = true;
            }
            catch (Exception e)
            {
                // Any failure while opening the device or setting the key is traced under the
                // AntAPI category and reported as false instead of thrown.
                Trace.WriteLine(e.Message, TraceId);
                result = false;
            }

            // The error handler and channel cache are set up only when opening succeeded.
            if (result)
            {
                device.serialError += DeviceOnSerialError;
                channels = new ANT_Channel[device.getNumChannels()];
            }

            return (result);
        }

        private void DeviceOnSerialError(ANT_Device sender, ANT_Device.serialErrorCode error, bool isCritical)
        {
        }

        public ANT_Channel GetChannelForDiscovery()
        {
            // Slots are scanned in order and the first whose status is not assigned, searching or
            // tracking is returned; for example, with channels 0 and 1 tracking and channel 2
            // unassigned, channel 2 is chosen.
            int channelCount = device.getNumChannels();
            for (int i = 0; i < channelCount; i++)
            {
                var channel = channels[i];
                if (channel == null)
                {
                    channels[i] = device.getChannel(i);
                    channel = channels[i];
                }

                if (channel != null)
                {
                    // Each status query waits up to 1000 ms for the device's reply, so a full scan
                    // can take that long per channel checked.
                    var ANTMessage = channel.requestStatus(1000);
                    var ANTChannelStatus = ANTMessage.BasicStatus;

                    var active = (ANTChannelStatus == ANT_Managed_Library.ANT_ReferenceLibrary.BasicChannelStatusCode.ASSIGNED_0x1) ||
                                 (ANTChannelStatus == ANT_Managed_Library.ANT_ReferenceLibrary.BasicChannelStatusCode.SEARCHING_0x2) ||
                                 (ANTChannelStatus == ANT_Managed_Library.ANT_ReferenceLibrary.BasicChannelStatusCode.TRACKING_0x3);

                    if (active)
                    {
                        // Continue search
                        continue;
                    }
                }

                // Use this free channel
                return (channel);
            }

            // No free channels
            throw (new NoAvailableChannelsException());
        }
    }
}
