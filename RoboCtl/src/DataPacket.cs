/*
 * Bundles one recording's descriptive event arguments, its integer samples and a packet-type tag,
 * each kept as given to the constructor.
 */
using System.Collections.Generic;

namespace RoboCtl
{
    class DataPacket
    {
        public AmpRecordingEventArgs DataInfo;
        public List<int> Data;
        public EnDataPacketType packetType;

        public DataPacket(AmpRecordingEventArgs dataInfo, List<int> data, EnDataPacketType pType)
        {
            Data = data;
            DataInfo = dataInfo;
            packetType = pType;
        }
    }
}
