// Stand-in for the ANT USB stick and its driver library: the sensors' broadcasts are read from the
// file that the ANT_SENSORS environment variable names.
namespace ANT_Managed_Library
{
    using System;

    /// <summary>
    /// A message from a channel: its contents start with the channel number.
    /// </summary>
    public class ANT_Response
    {
        public byte responseID;
        public byte[] messageContents;
        public DateTime timeReceived;

        internal ANT_Response(byte responseID, byte[] messageContents, DateTime timeReceived)
        {
            this.responseID = responseID;
            this.messageContents = messageContents;
            this.timeReceived = timeReceived;
        }

        public byte[] getDataPayload()
        {
            var payload = new byte[8];
            Array.Copy(this.messageContents, 1, payload, 0, payload.Length);
            return payload;
        }

        public ANT_ReferenceLibrary.ANTMessageID getMessageID()
        {
            return (ANT_ReferenceLibrary.ANTMessageID) this.messageContents[1];
        }

        public ANT_ReferenceLibrary.ANTEventID getChannelEventCode()
        {
            return (ANT_ReferenceLibrary.ANTEventID) this.messageContents[2];
        }
    }
}
