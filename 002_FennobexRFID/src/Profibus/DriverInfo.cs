using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Fennobex.RFID.Profibus
{
    //---------------------------------------------------------------------------
    // Structure for DRIVER information
    //---------------------------------------------------------------------------
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct DriverInfo
    {
        public UInt32 OpenCnt;                       // no. of requests to open the device
        public UInt32 CloseCnt;                      // no. of requests to close the device
        public UInt32 ReadCnt;                       // no. of requests to read the device
        public UInt32 WriteCnt;                      // no. of requests to write the device
        public UInt32 IRQCnt;                        // no. of interrupts
        public byte InitMsgFlag;                     // init message flag
        public byte ReadMsgFlag;                     // read message flag
        public byte WriteMsgFlag;                    // write message flag
        public byte LastFunction;                    // last called driver function
        public byte WriteState;                      // state of write buffer
        public byte ReadState;                       // state of read buffer
        public byte HostFlags;                       // flags from the COM-Flag area
        public byte MyDevFlags;                      // device flags (configured, ...
        public byte ExIOFlag;                        // process data exchange flag
        public UInt32 ExIOCnt;                       // no. of process data handshakes
    };
}
