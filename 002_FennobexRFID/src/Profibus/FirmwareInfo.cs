/*
 * Describes a 32-byte firmware record for marshaling: two fixed 16-byte blocks packed back to back
 * with no padding.
 */
using System.Runtime.InteropServices;

namespace Fennobex.RFID.Profibus
{
    //---------------------------------------------------------------------------
    // Structure for FIRMWARE information
    //---------------------------------------------------------------------------
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct FirmwareInfo
    {
        /// <summary>
        /// Marshaled inline as 16 bytes at offsets 0 to 15.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] abFirmwareName;                      // name of the firmware
        /// <summary>
        /// Starts at offset 16, so the struct spans 32 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] abFirmwareVersion;                   // version of the firmware
    };
}
