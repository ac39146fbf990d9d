using System;
using System.Runtime.InteropServices;

namespace Fennobex.RFID.Profibus
{
    // Structure for low level device information - reserved - not used by this profibus master driver
    //---------------------------------------------------------------------------
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct BoardParam
    {
        public ushort BoardNumber;                      // board number 0 ... 3 
        public ushort Available;                        // is device available (bit 0 ... 3)?
        public UInt32 PyhsicalAddress;                  // physical address of dpm in driver address space
        public ushort IRQNumber;                        // interrupt number
    };

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct BoardInfo
    {
	    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
	    public byte[] DriverVersion;                      // specific dt_ctrl driver version number
	    public BoardParam board0;                  // info of board 0
        public BoardParam board1;                  // info of board 1
	    public BoardParam board2;                  // info of board 2
        public BoardParam board3;                  // info of board 3
    };
}
