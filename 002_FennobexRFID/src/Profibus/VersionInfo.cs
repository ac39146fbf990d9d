using System;
using System.Runtime.InteropServices;

namespace Fennobex.RFID.Profibus
{
    //---------------------------------------------------------------------------
    // Structure for VERSION information
    //---------------------------------------------------------------------------
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct VersionInfo
    {
        public UInt32 Date;                              // firmware update date 
        public UInt32 DeviceNo;                          // device number
        public UInt32 SerialNo;                          // serial number
        public UInt32 Reserved;                          // reserved for future use
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] PcOsName0;        // identifier for PC O/S
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] PcOsName1;        // identifier for PC O/S
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] PcOsName2;        // identifier for PC O/S
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] OEMIdentifier;     // identifier for OEM
    };
}
