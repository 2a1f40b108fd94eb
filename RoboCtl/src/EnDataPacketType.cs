/*
 * Kinds of data packet: plain data, stop, recording start and recording stop.
 */
namespace RoboCtl
{
    public enum EnDataPacketType
    {
        Data,
        Stop,
        RecStart,
        RecStop
    }
}
