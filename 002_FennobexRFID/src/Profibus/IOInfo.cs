using System;
using System.Runtime.InteropServices;

namespace Fennobex.RFID.Profibus
{
    //---------------------------------------------------------------------------
    // Structure for IO information
    //---------------------------------------------------------------------------
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct IOInfo
    {
        public byte bComBit;                          // 0 = COS  1 = COM
        public byte IOExchangeMode;                   // current process data command mode
        public UInt32 IOExchangeCount;                // number of successful process data handshakes
    };
}
