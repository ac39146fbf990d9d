/*
 * Declares a byte-packed message layout: eight one-byte header fields, then fixed 255- and 25-byte
 * arrays, 288 bytes in all when marshaled.
 */
using System;
using Hilscher;
using System.Runtime.InteropServices;


namespace Fennobex.RFID.Profibus
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MSG_STRUC
    {
        public Byte rx;			// rx
        public Byte tx;			// tx
        public Byte ln;			// ln
        public Byte nr;			// nr
        public Byte a; 			// a
        public Byte f; 			// f
        public Byte b; 			// b
        public Byte e; 			// e
        /// <summary>
        /// The initializer sizes the array to match SizeConst, so a new instance marshals without
        /// further setup.
        /// </summary>
        [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 255)]
        public Byte[] data = new Byte[255];
        [MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 25)]
        public Byte[] dummy = new Byte[25];
    }
}
