/*
 * Holds an ANT channel's identifying values; the constructor sets device number, device type and
 * transmission type, and always clears pairingBit.
 */
namespace ANT_Managed_Library
{
    public struct ANT_ChannelID
    {
        public ushort deviceNumber;
        public bool pairingBit;
        public byte deviceTypeID;
        public byte transmissionTypeID;

        public ANT_ChannelID(ushort deviceNumber, byte deviceType, byte transmissionType)
        {
            this.deviceNumber = deviceNumber;
            this.deviceTypeID = deviceType;
            this.transmissionTypeID = transmissionType;
            this.pairingBit = false;
        }
    }
}
