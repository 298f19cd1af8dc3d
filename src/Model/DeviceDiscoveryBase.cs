/*
 * Sets up an ANT channel to search for one kind of device and reports the outcome. StartDiscovery
 * takes the device type, period and frequency from the subclass's reference, configures the
 * channel, then hands the wait for channel status to a ChannelStatusBackgroundWorker. The worker's
 * result becomes the DiscoveryComplete event; when the search failed, the channel is closed and
 * unassigned before the event is raised.
 */
using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using ANT_Managed_Library;
using MessageBox = System.Windows.MessageBox;

namespace Dravadex.Model
{
    internal abstract class DeviceDiscoveryBase
    {
        private readonly ANT_Channel channel;

        protected DeviceDiscoveryBase(ANT_Channel channel)
        {
            this.channel = channel;
        }

        public ANT_Channel Channel
        {
            get { return channel; }
        }

        public event EventHandler<DiscoveryCompleteEventArgs> DiscoveryComplete;

        protected abstract IAntDeviceReference GetReference();

        public virtual void StartDiscovery()
        {
            var reference = GetReference();

            // Receive channel on network 0; a device number and transmission type of 0 leave the
            // search open to any device of the reference's type, per the ANT wildcard convention.
            Channel.assignChannel(ANT_ReferenceLibrary.ChannelType.BASE_Receive_0x00, 0);
            Channel.setChannelID(0, false, reference.DeviceType, 0);
            Channel.setChannelPeriod(reference.DeviceChannelPeriod);
            Channel.setChannelFreq(reference.DeviceChannelFrequency);

            var worker = new ChannelStatusBackgroundWorker();
            worker.ChannelStatusResultReceived += WorkerChannelStatusResultReceived;
            worker.Run(Channel);
        }

        private void WorkerChannelStatusResultReceived(object sender, ChannelStatusResultEventArgs e)
        {
            // On failure the channel is closed and unassigned before listeners hear about it, so a
            // listener can call StartDiscovery again and assign it from scratch.
            if (!e.Result)
                Shutdown();

            var args = new DiscoveryCompleteEventArgs(e.Result, e.LastResponse, Channel);
            OnDiscoveryComplete(args);
        }

        private void OnDiscoveryComplete(DiscoveryCompleteEventArgs e)
        {
            // Copied to a local so a handler removed between the null check and the call does not
            // cause a null reference.
            EventHandler<DiscoveryCompleteEventArgs> handler = DiscoveryComplete;
            if (handler != null)
                handler(this, e);
        }

        public void Shutdown()
        {
            // Each call waits up to 1000 ms for the ANT response.
            Channel.closeChannel(1000);
            Channel.unassignChannel(1000);
        }
    }
}
