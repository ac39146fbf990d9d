/*
 * Wraps one 64-byte task state block so it marshals to and from unmanaged memory as a single unit.
 */
using System.Runtime.InteropServices;

namespace Fennobex.RFID.Profibus
{
    //---------------------------------------------------------------------------
    // Structure for TaskData data
    //---------------------------------------------------------------------------
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct TaskData
    {
        /// <summary>
        /// Marshaled inline as 64 bytes, which is the struct's whole unmanaged size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] state;                        // task data state
    };
}
