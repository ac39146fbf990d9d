using System.Runtime.InteropServices;

namespace Fennobex.RFID.Profibus
{
    // Structure for COM state information
    //---------------------------------------------------------------------------
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct COMSTATE
    {
        public ushort usMode;                   // currently active mode 
        public ushort usStateFlag;              // state flags
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
	    public byte[] state;                    // state information data
    }
}
