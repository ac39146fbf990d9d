/*
 * Carries a raw 64-byte task parameter block for marshaling, without interpreting its contents.
 */
using System.Runtime.InteropServices;

namespace Fennobex.RFID.Profibus
{
    //---------------------------------------------------------------------------
    // Structure for TaskParameter
    //---------------------------------------------------------------------------
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct TaskParameter
    {
        /// <summary>
        /// Copied inline as 64 bytes starting at offset 0.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] taskparam;
    };
}
