using System.Runtime.InteropServices;

namespace Fennobex.RFID.Profibus
{
    // Structure for DEVICE information
    //---------------------------------------------------------------------------
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct DeviceInfo
    {
        public byte DPMSize;                            // size of DPM
        public byte DeviceType;                         // device type
        public byte DeviceModell;                       // device modell
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public byte[] DeviceIdentifier;                 // additional device identification
    };
}
