using System.Runtime.InteropServices;

namespace Fennobex.RFID.Profibus
{
    //---------------------------------------------------------------------------
    // Structure for RCS information
    //---------------------------------------------------------------------------
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct RCSInfo
    {
        public ushort RCSVersion;                         // RCS header version
        public byte RCSError;                             // RCS error
        public byte HostWatchdog;                         // host watchdog flag
        public byte DeviceWatchdog;                       // device watchdog flag
        public byte SegmentCount;                         // maximum number of RCS segments
        public byte DeviceAddress;                        // device address
        public byte DriverType;                           // type of database for boards
    };
}
