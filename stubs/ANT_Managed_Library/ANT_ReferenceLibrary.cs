// Stand-in for the ANT USB stick and its driver library: the sensors' broadcasts are read from the
// file that the ANT_SENSORS environment variable names.
namespace ANT_Managed_Library
{
    public static class ANT_ReferenceLibrary
    {
        public enum ChannelType : byte
        {
            BASE_Receive_0x00 = 0x00
        }

        public enum BasicChannelStatusCode : byte
        {
            UNASSIGNED_0x0 = 0x0,
            ASSIGNED_0x1 = 0x1,
            SEARCHING_0x2 = 0x2,
            TRACKING_0x3 = 0x3
        }

        public enum ANTMessageID : byte
        {
            EVENT_0x01 = 0x01,
            CHANNEL_EVENT_0x40 = 0x40,
            BROADCAST_DATA_0x4E = 0x4E
        }

        public enum ANTEventID : byte
        {
            EVENT_CHANNEL_CLOSED_0x07 = 0x07
        }
    }
}
