using System.Runtime.InteropServices;

namespace Fennobex.RFID.Profibus
{
    //---------------------------------------------------------------------------
    // Structure for TaskInfo information
    //---------------------------------------------------------------------------
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct TaskInfo
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] TaskName1;   // name of task 1
        public ushort TaskVersion1;     // version of task 1
        public byte TaskCondition1;     // condition of task 1
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public byte[] Reserved1;        // reserved for future use  
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] TaskName2;   // name of task 2
        public ushort TaskVersion2;     // version of task 2
        public byte TaskCondition2;     // condition of task 2
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public byte[] Reserved2;        // reserved for future use
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] TaskName3;   // name of task 3
        public ushort TaskVersion3;     // version of task 3
        public byte TaskCondition3;     // condition of task 3
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public byte[] Reserved3;        // reserved for future use
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] TaskName4;   // name of task 4
        public ushort TaskVersion4;     // version of task 4
        public byte TaskCondition4;     // condition of task 4
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public byte[] Reserved4;        // reserved for future use
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] TaskName5;   // name of task 5
        public ushort TaskVersion5;     // version of task 5
        public byte TaskCondition5;     // condition of task 5
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public byte[] Reserved5;        // reserved for future use
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] TaskName6;   // name of task 6
        public ushort TaskVersion6;     // version of task 6
        public byte TaskCondition6;     // condition of task 6
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public byte[] Reserved6;        // reserved for future use
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] TaskName7;   // name of task 7
        public ushort TaskVersion7;     // version of task 7
        public byte TaskCondition7;     // condition of task 7
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public byte[] Reserved7;        // reserved for future use
    };
}
