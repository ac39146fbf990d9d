/*
 * Wraps the native Cif32dll.dll driver library for a Profibus interface board in static C# methods
 * and keeps driver state shared across the process. Private extern declarations bind the native
 * entry points. Public static wrappers supply buffer sizes from Marshal.SizeOf or array lengths,
 * fixed function or mode numbers, and newly allocated output arrays, then return the driver's
 * short status code. Instances share only static state: the first instance opens the driver and
 * caches board information, and the finalizer of the last one closes it. FormatError,
 * ReverseEndian and ByteArrayToString turn status codes and raw bytes into readable values.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Fennobex.RFID.Profibus
{
	/// <summary>
	/// Besides the static members, only the constructor, finalizer, UpdateBoardInfo, DriverVersion
	/// and the indexer are instance members, and they read and write only static fields, so every
	/// instance sees the same driver state.
	/// </summary>
	public sealed class CIFDeviceDriver
	{
		#region Public Const
		public const ushort COLDSTART       = 2;
		public const ushort WARMSTART       = 3;
		public const ushort BOOTSTART       = 4;
		
		public const ushort HOST_NOT_READY  = 0;
		public const ushort HOST_READY      = 1;

		public const ushort SPECIAL_CONTROL_CLEAR  = 0;
		public const ushort SPECIAL_CONTROL_SET    = 1;

		public const ushort PARAMETER_READ         = 1;
		public const ushort PARAMETER_WRITE        = 2;

		public const ushort STATE_ERR_NON          = 0;
		public const ushort STATE_ERR              = 1;
		public const ushort STATE_MODE_2           = 2;
		public const ushort STATE_MODE_3           = 3;
		public const ushort STATE_MODE_4           = 4;

		public const ushort WATCHDOG_STOP          = 0;
		public const ushort WATCHDOG_START         = 1;

		public const ushort FIRMWARE_DOWNLOAD      = 1;
		public const ushort CONFIGURATION_DOWNLOAD = 2;

		/// <summary>
		/// Matches the four board slots the indexer below can return, numbered 0 to 3.
		/// </summary>
		public const int MAX_DEV_BOARDS = 4; /* maximum */

		#region CIF ERRORS
		/// <summary>
		/// Zero means success and every failure code in this list is negative; the wrappers return
		/// these values as short, and CIFErrors maps each one to a text. The codes have gaps, for
		/// example between -28 and -30 and between -40 and -42, so FormatError searches the table
		/// instead of indexing it by code.
		/// </summary>
		public const int DRV_NO_ERROR = 0;
		public const int DRV_BOARD_NOT_INITIALIZED = -1;
		public const int DRV_INIT_STATE_ERROR = -2;
		public const int DRV_READ_STATE_ERROR = -3;
		public const int DRV_CMD_ACTIVE = -4;
		public const int DRV_PARAMETER_UNKNOWN = -5;
		public const int DRV_WRONG_DRIVER_VERSION = -6;
		public const int DRV_PCI_SET_CONFIG_MODE = -7;
		public const int DRV_PCI_READ_DPM_LENGTH = -8;
		public const int DRV_PCI_SET_RUN_MODE = -9;
		public const int DRV_DEV_DPM_ACCESS_ERROR = -10;
		public const int DRV_DEV_NOT_READY = -11;
		public const int DRV_DEV_NOT_RUNNING = -12;
		public const int DRV_DEV_WATCHDOG_FAILED = -13;
		public const int DRV_DEV_OS_VERSION_ERROR = -14;
		public const int DRV_DEV_SYSERR = -15;
		public const int DRV_DEV_MAILBOX_FULL = -16;
		public const int DRV_DEV_PUT_TIMEOUT = -17;
		public const int DRV_DEV_GET_TIMEOUT = -18;
		public const int DRV_DEV_GET_NO_MESSAGE = -19;
		public const int DRV_DEV_RESET_TIMEOUT = -20;
		public const int DRV_DEV_NO_COM_FLAG = -21;
		public const int DRV_DEV_EXCHANGE_FAILED = -22;
		public const int DRV_DEV_EXCHANGE_TIMEOUT = -23;
		public const int DRV_DEV_COM_MODE_UNKNOWN = -24;
		public const int DRV_DEV_FUNCTION_FAILED = -25;
		public const int DRV_DEV_DPMSIZE_MISMATCH = -26;
		public const int DRV_DEV_STATE_MODE_UNKNOWN = -27;
		public const int DRV_DEV_HW_PORT_IS_USED = -28;
		public const int DRV_USR_OPEN_ERROR = -30;
		public const int DRV_USR_INIT_DRV_ERROR = -31;
		public const int DRV_USR_NOT_INITIALIZED = -32;
		public const int DRV_USR_COMM_ERR = -33;
		public const int DRV_USR_DEV_NUMBER_INVALID = -34;
		public const int DRV_USR_INFO_AREA_INVALID = -35;
		public const int DRV_USR_NUMBER_INVALID = -36;
		public const int DRV_USR_MODE_INVALID = -37;
		public const int DRV_USR_MSG_BUF_NULL_PTR = -38;
		public const int DRV_USR_MSG_BUF_TOO_SHORT = -39;
		public const int DRV_USR_SIZE_INVALID = -40;
		public const int DRV_USR_SIZE_ZERO = -42;
		public const int DRV_USR_SIZE_TOO_LONG = -43;
		public const int DRV_USR_DEV_PTR_NULL = -44;
		public const int DRV_USR_BUF_PTR_NULL = -45;
		public const int DRV_USR_SENDSIZE_TOO_LONG = -46;
		public const int DRV_USR_RECVSIZE_TOO_LONG = -47;
		public const int DRV_USR_SENDBUF_PTR_NULL = -48;
		public const int DRV_USR_RECVBUF_PTR_NULL = -49;
		public const int DRV_DMA_INSUFF_MEM = -50;
		public const int DRV_DMA_TIMEOUT_CH4 = -51;
		public const int DRV_DMA_TIMEOUT_CH5 = -52;
		public const int DRV_DMA_TIMEOUT_CH6 = -53;
		public const int DRV_DMA_TIMEOUT_CH7 = -54;
		public const int DRV_DMA_DB_DOWN_FAIL = -55;
		public const int DRV_DMA_FW_DOWN_FAIL = -56;
		public const int DRV_CLEAR_DB_FAIL = -57;
		public const int DRV_DEV_NO_VIRTUAL_MEM = -60;
		public const int DRV_DEV_UNMAP_VIRTUAL_MEM = -61;
		public const int DRV_GENERAL_ERROR = -70;
		public const int DRV_DMA_ERROR = -71;
		public const int DRV_WDG_IO_ERROR = -74;
		public const int DRV_WDG_DEV_ERROR = -75;
		public const int DRV_USR_DRIVER_UNKNOWN = -80;
		public const int DRV_USR_DEVICE_NAME_INVALID = -81;
		public const int DRV_USR_DEVICE_NAME_UKNOWN = -82;
		public const int DRV_USR_DEVICE_FUNC_NOTIMPL = -83;
		public const int DRV_USR_FILE_OPEN_FAILED = -100;
		public const int DRV_USR_FILE_SIZE_ZERO = -101;
		public const int DRV_USR_FILE_NO_MEMORY = -102;
		public const int DRV_USR_FILE_READ_FAILED = -103;
		public const int DRV_USR_INVALID_FILETYPE = -104;
		public const int DRV_USR_FILENAME_INVALID = -105;
		public const int DRV_FW_FILE_OPEN_FAILED = -110;
		public const int DRV_FW_FILE_SIZE_ZERO = -111;
		public const int DRV_FW_FILE_NO_MEMORY = -112;
		public const int DRV_FW_FILE_READ_FAILED = -113;
		public const int DRV_FW_INVALID_FILETYPE = -114;
		public const int DRV_FW_FILENAME_INVALID = -115;
		public const int DRV_FW_DOWNLOAD_ERROR = -116;
		public const int DRV_FW_FILENAME_NOT_FOUND = -117;
		public const int DRV_FW_BOOTLOADER_ACTIVE = -118;
		public const int DRV_FW_NO_FILE_PATH = -119;
		public const int DRV_CF_FILE_OPEN_FAILED = -120;
		public const int DRV_CF_FILE_SIZE_ZERO = -121;
		public const int DRV_CF_FILE_NO_MEMORY = -122;
		public const int DRV_CF_FILE_READ_FAILED = -123;
		public const int DRV_CF_INVALID_FILETYPE = -124;
		public const int DRV_CF_FILENAME_INVALID = -125;
		public const int DRV_CF_DOWNLOAD_ERROR = -126;
		public const int DRV_CF_FILE_NO_SEGMENT = -127;
		public const int DRV_CF_DIFFERS_FROM_DBM = -128;
		public const int DRV_DBM_SIZE_ZERO = -131;
		public const int DRV_DBM_NO_MEMORY = -132;
		public const int DRV_DBM_READ_FAILED = -133;
		public const int DRV_DBM_NO_FLASH_SEGMENT = -136;
		#endregion
		#endregion

		#region Instance specific declarations

		/// <summary>
		/// Shared by all instances and written only by UpdateBoardInfo after a successful read;
		/// until then it holds the default struct value, so the indexer returns empty board
		/// entries.
		/// </summary>
		private static BoardInfo _BoardInfo;

		#endregion

		#region DLL imports
		/// <summary>
		/// Each import names its EntryPoint explicitly, which lets several private methods bind the
		/// same native export with different parameter types, as the DevGetInfo and DevReadWrite
		/// imports below do.
		/// </summary>
		[DllImport("Cif32dll.dll", EntryPoint="DevOpenDriver")]
		private static extern short DevOpenDriver (ushort DevNumber);

		[DllImport("Cif32dll.dll", EntryPoint="DevCloseDriver")]
		private static extern short DevCloseDriver (ushort DevNumber);

		/// <summary>
		/// The native side receives the struct size as a separate argument, so callers go through
		/// DevGetBoardInfo, which computes it.
		/// </summary>
		[DllImport("Cif32dll.dll", EntryPoint="DevGetBoardInfo")]
		private static extern short _DevGetBoardInfo (ushort DevNumber, ushort Size, ref BoardInfo bi);

		// resource management

		[DllImport("Cif32dll.dll", EntryPoint="DevInitBoard")]
		public static extern short DevInitBoard (ushort DevNumber, short DummySetToNull);

		/// <summary>
		/// DevInitBoard above and DevExitBoard are exposed directly as public externs, with no
		/// wrapper between caller and driver.
		/// </summary>
		[DllImport("Cif32dll.dll", EntryPoint="DevExitBoard")]
		public static extern short DevExitBoard (ushort DevNumber);

		/// <summary>
		/// The native DevGetInfo export is declared eight times here, each with a different ref
		/// struct or byte array as its last parameter; each wrapper below pairs one of these
		/// declarations with its own fixed Function number.
		/// </summary>
		[DllImport("Cif32dll.dll", EntryPoint="DevGetInfo")]
		private static extern short _DevGetDriverInfo (ushort dnr, ushort fct, ushort size, ref DriverInfo dsi);
		[DllImport("Cif32dll.dll", EntryPoint="DevGetInfo")]
		private static extern short _DevGetVersionInfo (ushort DevNumber, ushort Function, ushort Size, ref VersionInfo vi);
		[DllImport("Cif32dll.dll", EntryPoint="DevGetInfo")]
		private static extern short _DevGetFirmwareInfo (ushort DevNumber, ushort Function, ushort Size, ref FirmwareInfo fwi);
		[DllImport("Cif32dll.dll", EntryPoint="DevGetInfo")]
		private static extern short _DevGetTaskInfo (ushort DevNumber, ushort Function, ushort Size, ref TaskInfo ti);
		[DllImport("Cif32dll.dll", EntryPoint="DevGetInfo")]
		private static extern short _DevGetRCSInfo (ushort DevNumber, ushort Function, ushort Size, ref RCSInfo rcsi);
		[DllImport("Cif32dll.dll", EntryPoint="DevGetInfo")]
		private static extern short _DevGetDeviceInfo (ushort DevNumber, ushort Function, ushort Size, ref DeviceInfo di);
		[DllImport("Cif32dll.dll", EntryPoint="DevGetInfo")]
		private static extern short _DevGetIOInfo (ushort DevNumber, ushort Function, ushort Size, ref IOInfo ioi);
		/// <summary>
		/// The byte array receives data from the driver, so the caller supplies an array already
		/// sized to the Size argument.
		/// </summary>
		[DllImport("Cif32dll.dll", EntryPoint="DevGetInfo")]
		private static extern short _DevGetIOSendData (ushort DevNumber, ushort Function, ushort Size,
			[Out] [MarshalAs(UnmanagedType.LPArray)] byte[] abData);

		#endregion

		#region DLL delegaters

		/// <summary>
		/// Marshal.SizeOf gives the unmanaged size of the struct layout, which is the byte count
		/// the native call may fill; UpdateBoardInfo is the caller shown here.
		/// </summary>
		private static short DevGetBoardInfo(ushort DevNumber, ref BoardInfo bi)
		{
			return _DevGetBoardInfo(DevNumber, (ushort)Marshal.SizeOf(bi), ref bi);
		}

		/// <summary>
		/// This wrapper and the six after it differ only in struct type and Function number: 1 for
		/// DriverInfo, then 2 to 7 for VersionInfo, FirmwareInfo, TaskInfo, RCSInfo, DeviceInfo and
		/// IOInfo in that order.
		/// </summary>
		public static short DevGetDriverInfo (ushort DevNumber, ref DriverInfo dsi)
		{
			return _DevGetDriverInfo(DevNumber, 1, (ushort)Marshal.SizeOf(dsi), ref dsi);
		}
		public static short DevGetVersionInfo (ushort DevNumber, ref VersionInfo vi)
		{
			return _DevGetVersionInfo(DevNumber, 2, (ushort)Marshal.SizeOf(vi), ref vi);
		}
		public static short DevGetFirmwareInfo (ushort DevNumber, ref FirmwareInfo fwi)
		{
			return _DevGetFirmwareInfo(DevNumber, 3, (ushort)Marshal.SizeOf(fwi), ref fwi);
		}
		public static short DevGetTaskInfo (ushort DevNumber, ref TaskInfo ti)
		{
			return _DevGetTaskInfo(DevNumber, 4, (ushort)Marshal.SizeOf(ti), ref ti);
		}
		public static short DevGetRCSInfo (ushort DevNumber, ref RCSInfo rcsi)
		{
			return _DevGetRCSInfo(DevNumber, 5, (ushort)Marshal.SizeOf(rcsi), ref rcsi);
		}
		public static short DevGetDeviceInfo (ushort DevNumber, ref DeviceInfo di)
		{
			return _DevGetDeviceInfo(DevNumber, 6, (ushort)Marshal.SizeOf(di), ref di);
		}
		public static short DevGetIOInfo (ushort DevNumber, ref IOInfo ioi)
		{
			return _DevGetIOInfo(DevNumber, 7, (ushort)Marshal.SizeOf(ioi), ref ioi);
		}
		/// <summary>
		/// Allocates a zero-filled array of usSize bytes and requests Function 8 into it; the array
		/// exists even when the call fails, so check the returned code before trusting its
		/// contents.
		/// </summary>
		public static short DevGetIOSendData (ushort DevNumber, ushort usSize, out byte[] abSendData)
		{
			abSendData = new byte[usSize];
			return _DevGetIOSendData(DevNumber, 8, usSize, abSendData);
		}

		/// <summary>
		/// The native reset and host-state calls take a 32-bit timeout, while the public wrappers
		/// below accept ulong.
		/// </summary>
		[DllImport("Cif32dll.dll", EntryPoint="DevReset")]
		private static extern short _DevReset (ushort DevNumber, ushort Mode, uint Timeout);
		[DllImport("Cif32dll.dll", EntryPoint="DevSetHostState")]
		private static extern short _DevSetHostState (ushort DevNumber, ushort Mode, uint Timeout);

		[DllImport("Cif32dll.dll", EntryPoint="DevGetTaskState")]
		private static extern short _DevGetTaskState (ushort DevNumber, ushort TaskAreaID, ushort Size, ref TaskData Data);
		[DllImport("Cif32dll.dll", EntryPoint="DevGetTaskParameter")]
		private static extern short _DevGetTaskParameter (ushort DevNumber, ushort TaskAreaID, ushort Size, ref TaskParameter Data);
		[DllImport("Cif32dll.dll", EntryPoint="DevPutTaskParameter")]
		private static extern short _DevPutTaskParameter (ushort DevNumber, ushort TaskAreaID, ushort Size, ref TaskParameter TaskParameter);
		
		/// <summary>
		/// The cast keeps only the low 32 bits in the default unchecked context; for example 5000
		/// passes unchanged, while 0x100000005 would reach the driver as 5.
		/// </summary>
		public static short DevReset (ushort DevNumber, ushort Mode, ulong Timeout)
		{
			return _DevReset(DevNumber, Mode, (uint)Timeout);
		}
		public static short DevSetHostState (ushort DevNumber, ushort Mode, ulong Timeout)
		{
			return _DevSetHostState(DevNumber, Mode, (uint)Timeout);
		}

		/// <summary>
		/// The caller's size is passed as given; unlike the task parameter wrappers below, it is
		/// not compared with the size of TaskData.
		/// </summary>
		public static short DevGetTaskState (ushort DevNumber, ushort TaskAreaID, ushort size, ref TaskData Data)
		{
			return _DevGetTaskState(DevNumber, TaskAreaID, size, ref Data);
		}
		/// <summary>
		/// The size is clamped to the marshalled size of the struct, so the driver is never told
		/// that the buffer is larger than it is; if TaskParameter marshals to 64 bytes and size is
		/// 200, the driver receives 64.
		/// </summary>
		public static short DevGetTaskParameter (ushort DevNumber, ushort TaskAreaID, ushort size, ref TaskParameter Data)
		{
			return _DevGetTaskParameter(DevNumber, TaskAreaID, (ushort)System.Math.Min(size, Marshal.SizeOf(Data)), ref Data);
		}
		public static short DevPutTaskParameter (ushort DevNumber, ushort TaskAreaID, ushort size, ref TaskParameter Data)
		{
			// The same clamp as in DevGetTaskParameter applies to writes.
			return _DevPutTaskParameter(DevNumber, TaskAreaID, (ushort)System.Math.Min(size, Marshal.SizeOf(Data)), ref Data);
		}

		[DllImport("Cif32dll.dll", EntryPoint="DevSpecialControl")]
		 private static extern short _DevSpecialControl(ushort DevNumber, ushort Mode, out ushort CtrlAck);
		[DllImport("Cif32dll.dll", EntryPoint="DevGetMBXState")]
		 private static extern short _DevGetMBXState(ushort DevNumber,ref ushort DevMBXState,ref ushort HostMBXState);
		/// <summary>
		/// Each message object follows its own size argument, which DevGetMBXData computes.
		/// </summary>
		[DllImport("Cif32dll.dll", EntryPoint="DevGetMBXData")]
		 private static extern short _DevGetMBXData(ushort DevNumber, ushort usHostSize,
			[Out] [MarshalAs(UnmanagedType.LPStruct)] MSG_STRUC HostMsg,
			ushort usDevSize,
			[Out] [MarshalAs(UnmanagedType.LPStruct)] MSG_STRUC DevMsg);
		
		public static short DevSpecialControl(ushort DevNumber, ushort Mode, out ushort CtrlAck)
		{
			return _DevSpecialControl(DevNumber, Mode, out CtrlAck);
		}
		public static short DevGetMBXState(ushort DevNumber,ref ushort DevMBXState,ref ushort HostMBXState)
		{
			return _DevGetMBXState(DevNumber, ref DevMBXState, ref HostMBXState);
		}
		/// <summary>
		/// Both sizes come from Marshal.SizeOf of the message objects passed in.
		/// </summary>
		public static short DevGetMBXData(ushort DevNumber, ref MSG_STRUC HostMbx, ref MSG_STRUC DevMbx)
		{
			return _DevGetMBXData(DevNumber, (ushort)Marshal.SizeOf(HostMbx), HostMbx, (ushort)Marshal.SizeOf(DevMbx), DevMbx);
		}

		/// <summary>
		/// The number of bytes read is taken from the destination array's length in
		/// DevReadSendData.
		/// </summary>
		[DllImport("Cif32dll.dll", EntryPoint="DevReadSendData")]
		private static extern short _DevReadSendData (ushort DevNumber,ushort Offset,ushort Size,
				[Out] [MarshalAs(UnmanagedType.LPArray)] byte[] abRecvData);

		/// <summary>
		/// DevReadWriteDPMRaw and DevReadWriteDPMData are each declared twice, with [Out] arrays
		/// for reading and [In] arrays for writing; the wrappers pass usMode 1 for reads and 2 for
		/// writes.
		/// </summary>
		[DllImport("Cif32dll.dll", EntryPoint="DevReadWriteDPMRaw")]
		private static extern short _DevReadDPMRaw (ushort DevNumber,ushort usMode,ushort Offset,ushort Size,
				[Out] [MarshalAs(UnmanagedType.LPArray)] byte[] abRecvData);
		[DllImport("Cif32dll.dll", EntryPoint="DevReadWriteDPMData")]
		private static extern short _DevReadDPMData (ushort DevNumber,ushort usMode,ushort Offset,ushort Size,
				[Out] [MarshalAs(UnmanagedType.LPArray)] byte[] abRecvData);

		[DllImport("Cif32dll.dll", EntryPoint="DevReadWriteDPMRaw")]
		private static extern short _DevWriteDPMRaw (ushort DevNumber,ushort usMode,ushort Offset,ushort Size,
				[In] [MarshalAs(UnmanagedType.LPArray)] byte[] abRecvData);
		[DllImport("Cif32dll.dll", EntryPoint="DevReadWriteDPMData")]
		private static extern short _DevWriteDPMData (ushort DevNumber,ushort usMode,ushort Offset,ushort Size,
				[In] [MarshalAs(UnmanagedType.LPArray)] byte[] abRecvData);

		[DllImport("Cif32dll.dll", EntryPoint="DevPutMessage")]
		private static extern short _DevPutMessage (
			ushort									usDevNumber
			,[In] [MarshalAs(UnmanagedType.LPStruct)] MSG_STRUC ptMessage
			,uint									uiTimeout
			);

		[DllImport("Cif32dll.dll", EntryPoint="DevGetMessage")]
		private static extern short _DevGetMessage (
			ushort									usDevNumber
			,ushort									usSize
			,[Out] [MarshalAs(UnmanagedType.LPStruct)] MSG_STRUC ptMessage
			,uint									uiTimeout
			);

		/// <summary>
		/// From here on the library name is written in lower case; Windows resolves DLL names
		/// without regard to case, so these bind to the same library as the imports above.
		/// </summary>
		[DllImport("cif32dll.dll", EntryPoint="DevExchangeIO")]
		private static extern short _DevExchangeIO (
			ushort									usDevNumber
			,ushort									usSendOffset
			,ushort									usSendSize
			,[In] [MarshalAs(UnmanagedType.LPArray)] byte[] abSendData
			,ushort									usRecvOffset
			,ushort									usRecvSize
			,[Out] [MarshalAs(UnmanagedType.LPArray)] byte[] abRecvData
			,uint									uiTimeout
			);

		/// <summary>
		/// Same parameters as DevExchangeIO, with an extra usMode passed through from
		/// DevExchangeIOEx.
		/// </summary>
		[DllImport("cif32dll.dll", EntryPoint="DevExchangeIOEx")]
		private static extern short _DevExchangeIOEx (
			ushort									usDevNumber
			,ushort									usMode
			,ushort									usSendOffset
			,ushort									usSendSize
			,[In] [MarshalAs(UnmanagedType.LPArray)] byte[] abSendData
			,ushort									usRecvOffset
			,ushort									usRecvSize
			,[Out] [MarshalAs(UnmanagedType.LPArray)] byte[] abRecvData
			,uint									uiTimeout
			);

		/// <summary>
		/// Also fills a COMSTATE passed by reference, which DevExchangeIOErr initialises before the
		/// call.
		/// </summary>
		[DllImport("cif32dll.dll", EntryPoint="DevExchangeIOErr")]
		private static extern short _DevExchangeIOErr (
			ushort									usDevNumber
			,ushort									usSendOffset
			,ushort									usSendSize
			,[In] [MarshalAs(UnmanagedType.LPArray)] byte[] abSendData
			,ushort									usRecvOffset
			,ushort									usRecvSize
			,[Out] [MarshalAs(UnmanagedType.LPArray)] byte[] abRecvData
			,ref COMSTATE							state
			,uint									uiTimeout
			);

		/// <summary>
		/// usDevWatchdog is passed by reference, so the driver can read it and write it back.
		/// </summary>
		[DllImport("cif32dll.dll", EntryPoint="DevTriggerWatchDog")]
		private static extern short _DevTriggerWatchdog (
			ushort                  usDevNumber,
			ushort                  usMode,
			ref ushort              usDevWatchdog
			);

		/// <summary>
		/// The file name is marshalled as an ANSI string, and the transferred byte count comes back
		/// through uiBytesTrans.
		/// </summary>
		[DllImport("cif32dll.dll", EntryPoint="DevDownload")]
		private static extern short _DevDownload (
			ushort                  usDevNumber,
			ushort					usMode,
			[MarshalAs(UnmanagedType.LPStr)] string szFilename,
			ref uint                uiBytesTrans
			);

		/// <summary>
		/// The caller allocates abSendData; its length sets how many bytes are read from Offset.
		/// Lengths above 65535 do not fit the ushort size and would be cut to their low 16 bits.
		/// </summary>
		public static short DevReadSendData (ushort DevNumber, ushort Offset, byte[] abSendData)
		{
			return _DevReadSendData(DevNumber, Offset, (ushort)abSendData.Length, abSendData);
		}
		/// <summary>
		/// Mode 1 selects reading on the shared read/write export; the write wrappers below pass 2.
		/// </summary>
		public static short DevReadDPMRaw (ushort DevNumber, ushort Offset, byte[] abSendData)
		{
			return _DevReadDPMRaw(DevNumber, 1, Offset, (ushort)abSendData.Length, abSendData);
		}
		public static short DevReadDPMData (ushort DevNumber, ushort Offset, byte[] abSendData)		
		{
			return _DevReadDPMData(DevNumber, 1, Offset, (ushort)abSendData.Length, abSendData);
		}
		public static short DevWriteDPMRaw (ushort DevNumber, ushort Offset, byte[] abSendData)		
		{
			return _DevWriteDPMRaw(DevNumber, 2, Offset, (ushort)abSendData.Length, abSendData);
		}
		public static short DevWriteDPMData (ushort DevNumber, ushort Offset, byte[] abSendData)		
		{
			return _DevWriteDPMData(DevNumber, 2, Offset, (ushort)abSendData.Length, abSendData);
		}
		public static short DevPutMessage (ushort DevNumber, MSG_STRUC tMessage, uint uiTimeout)
		{
			return _DevPutMessage(DevNumber, tMessage, uiTimeout);
		}
		/// <summary>
		/// The marshalled size of tMessage tells the driver how much room the message buffer has.
		/// </summary>
		public static short DevGetMessage (ushort DevNumber, ref MSG_STRUC tMessage, uint uiTimeout)
		{
			return _DevGetMessage (DevNumber, (ushort)Marshal.SizeOf(tMessage), tMessage, uiTimeout);
		}
		/// <summary>
		/// Puts one message, then accepts the first reply whose fields match it. Any other message
		/// read in between is discarded.
		/// </summary>
		public static short DevTransferMessage (ushort DevNumber, MSG_STRUC tSendMsg, ref MSG_STRUC tRecvMsg, uint uiTimeout)
		{
			// Counts down from 9, so at most nine replies are read after a successful put.
			uint retrycount;
			short rsSendStatus = 0;
			// If the put fails, its error code is returned at once and no reply is read.
			rsSendStatus = CIFDeviceDriver.DevPutMessage (DevNumber, tSendMsg, uiTimeout);
			if(rsSendStatus == CIFDeviceDriver.DRV_NO_ERROR)
			{
				for (retrycount = 9; retrycount > 0; --retrycount)
				{
					// The && chain short-circuits, so when DevGetMessage fails the fields are not
					// compared and the failure counts as one miss. A reply matches only when its
					// rx equals the sent tx, its tx equals the sent rx, its a equals the sent b,
					// its b is zero and its nr equals the sent nr.
					if ((CIFDeviceDriver.DevGetMessage(DevNumber, ref tRecvMsg, uiTimeout) == CIFDeviceDriver.DRV_NO_ERROR) &&
						(tRecvMsg.rx == tSendMsg.tx) && 
						(tRecvMsg.tx == tSendMsg.rx) && 
						(tRecvMsg.a  == tSendMsg.b ) && 
						(tRecvMsg.b  == 0)           &&
						(tRecvMsg.nr == tSendMsg.nr))
						break;
				}
				// A break leaves retrycount above zero, so zero here means all nine reads missed;
				// in that case the put's success code is replaced by DRV_DEV_GET_NO_MESSAGE.
				if (retrycount == 0) rsSendStatus = CIFDeviceDriver.DRV_DEV_GET_NO_MESSAGE;
			}
			return rsSendStatus;
		}
		/// <summary>
		/// A null abSendData is allowed and sends zero bytes. The receive array is always newly
		/// allocated with usRecvSize bytes, so an earlier array is never reused.
		/// </summary>
		public static short DevExchangeIO (ushort DevNumber,
			ushort usSendOffset, ref byte[] abSendData,
			ushort usRecvOffset, ushort usRecvSize, out byte[] abRecvData,
			uint uiTimeout)
		{
			ushort SendSize = 0;
			if (abSendData!=null) SendSize = (ushort)abSendData.Length;
			abRecvData = new byte[usRecvSize];
			return _DevExchangeIO (DevNumber, usSendOffset, SendSize, abSendData, usRecvOffset, usRecvSize,abRecvData, uiTimeout);
		}
		/// <summary>
		/// Follows the same steps as DevExchangeIO, with usMode passed through to the native call.
		/// </summary>
		public static short DevExchangeIOEx(ushort DevNumber,
			ushort usMode,
			ushort usSendOffset, ref byte[] abSendData,
			ushort usRecvOffset, ushort usRecvSize, out byte[] abRecvData,
			uint uiTimeout)
		{
			ushort SendSize = 0;
			if (abSendData!=null) SendSize = (ushort)abSendData.Length;
			abRecvData = new byte[usRecvSize];
			return _DevExchangeIOEx (DevNumber, usMode, usSendOffset, SendSize, abSendData, usRecvOffset, usRecvSize,abRecvData, uiTimeout);
		}

		/// <summary>
		/// Follows the same steps as DevExchangeIO, and also returns the driver's COMSTATE.
		/// </summary>
		public static short DevExchangeIOErr(ushort DevNumber,
			ushort usSendOffset, ref byte[] abSendData,
			ushort usRecvOffset, ushort usRecvSize, out byte[] abRecvData, out COMSTATE state,
			uint uiTimeout)
		{
			ushort SendSize = 0;
			if (abSendData!=null) SendSize = (ushort)abSendData.Length;
			// The out parameter must be assigned before it can be passed by ref, so a default
			// COMSTATE is created for the driver to fill.
			state = new COMSTATE();
			abRecvData = new byte[usRecvSize];
			return _DevExchangeIOErr (DevNumber, usSendOffset, SendSize, abSendData, usRecvOffset, usRecvSize,abRecvData, ref state, uiTimeout);
		}

		public static short DevTriggerWatchdog (ushort DevNumber, ushort usMode, ref ushort usDevWatchdog)
		{
			return _DevTriggerWatchdog (DevNumber, usMode, ref usDevWatchdog);
		}

		/// <summary>
		/// uiBytesTransferred is passed by reference, so the driver can report the byte count
		/// through it.
		/// </summary>
		public static short DevDownload (ushort DevNumber, ushort usMode, string szFilename, ref uint uiBytesTransferred)
		{
			return _DevDownload (DevNumber, usMode, szFilename, ref uiBytesTransferred);
		}

		#endregion


		/// <summary>
		/// Only the first instance opens the driver, always device number 0. Later instances just
		/// raise the usage count and share the outcome of that first open, including a failure.
		/// </summary>
		public CIFDeviceDriver
			()
		{
			// The lock covers the whole if statement below, so two threads constructing at once
			// cannot both see the count at zero and open the driver twice.
			lock (typeof(CIFDeviceDriver))
			if ((_UsageCounter++)==0)
			{
				_DriverStatus = DevOpenDriver (0);
				// Board information is read only after a successful open; if the open fails,
				// _DriverStatus keeps the error code, and DriverVersion and the indexer keep their
				// defaults.
				if (_DriverStatus == DRV_NO_ERROR) UpdateBoardInfo();
			}
		}
		/// <summary>
		/// Runs when the garbage collector finalizes an instance, so the moment the driver closes
		/// depends on collection, not on when the object was last used.
		/// </summary>
		~CIFDeviceDriver
			()
		{
			lock (typeof(CIFDeviceDriver))
			if ((--_UsageCounter)==0)
			{
				// The driver is closed only when the first instance opened it successfully; when
				// _DriverStatus still holds an error, nothing is closed.
				if (_DriverStatus == DRV_NO_ERROR) 
					DevCloseDriver(0);
			}
		}

		/// <summary>
		/// Reads board information for device 0 and returns the driver's code. Only on success does
		/// it replace the cached _BoardInfo and _DriverVersion; on failure the previous values
		/// stay.
		/// </summary>
		public short UpdateBoardInfo ()
		{
			BoardInfo bi;
			bi= new BoardInfo();
			int c = Marshal.SizeOf(bi);
			short res = DevGetBoardInfo(0, ref bi);
			if (res == DRV_NO_ERROR)
			{
				_BoardInfo = bi;
				// DriverVersion in the board info is a byte buffer ending in zero, so
				// ByteArrayToString stops at its first zero byte.
				_DriverVersion = ByteArrayToString(_BoardInfo.DriverVersion);
			}
			return res;
		}

		/// <summary>
		/// Returns "(undefined)" until a board info read succeeds, and "(Empty)" when the driver
		/// reports a version whose first byte is zero.
		/// </summary>
		public string DriverVersion
		{
			get 
			{ 
				return _DriverVersion;
			}
		}

		/// <summary>
		/// Maps indexes 0 to 3 onto the four board fields of the cached board info; any other
		/// index, including negative ones, throws IndexOutOfRangeException.
		/// </summary>
		public BoardParam this[int boardnumber]
		{
			get
			{
				switch (boardnumber)
				{
					case 0: return _BoardInfo.board0;
					case 1: return _BoardInfo.board1;
					case 2: return _BoardInfo.board2;
					case 3: return _BoardInfo.board3;
					default: 
						throw new IndexOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// Pairs a driver status code with its text, for the lookup table below.
		/// </summary>
		public struct CIFError
		{
			public CIFError(short code, string text)
			{
				this.code = code;
				this.text = text;
			}
			public short code;
			public string text;
		}

		/// <summary>
		/// Holds one entry per error constant above, in the same order; FormatError searches it by
		/// code, so a code missing from here falls back to the generic text.
		/// </summary>
		private static CIFError[] CIFErrors = {
			new CIFError(DRV_NO_ERROR, "No Error")
			,new CIFError(DRV_BOARD_NOT_INITIALIZED, "Board not initialized") 
			,new CIFError(DRV_INIT_STATE_ERROR, "Error in internal init state")
			,new CIFError(DRV_READ_STATE_ERROR, "Error in internal read state")
			,new CIFError(DRV_CMD_ACTIVE, "Command on this channel is active")
			,new CIFError(DRV_PARAMETER_UNKNOWN, "Unknown parameter in function occured")
			,new CIFError(DRV_WRONG_DRIVER_VERSION, "Version is incompatible with DLL")
			,new CIFError(DRV_PCI_SET_CONFIG_MODE, "Error during PCI set run mode")
			,new CIFError(DRV_PCI_READ_DPM_LENGTH, "Could not read PCI dual port memory length")
			,new CIFError(DRV_PCI_SET_RUN_MODE, "Error during PCI set run mode")
			,new CIFError(DRV_DEV_DPM_ACCESS_ERROR, "Dual port ram not accessable(board not found)")
			,new CIFError(DRV_DEV_NOT_READY, "Not ready (ready flag failed)")
			,new CIFError(DRV_DEV_NOT_RUNNING, "Not running (running flag failed)")
			,new CIFError(DRV_DEV_WATCHDOG_FAILED, "Watchdog test failed")
			,new CIFError(DRV_DEV_OS_VERSION_ERROR, "Signals wrong OS version")
			,new CIFError(DRV_DEV_SYSERR, "Error in dual port flags")
			,new CIFError(DRV_DEV_MAILBOX_FULL, "Send mailbox is full")
			,new CIFError(DRV_DEV_PUT_TIMEOUT, "PutMessage timeout")
			,new CIFError(DRV_DEV_GET_TIMEOUT, "GetMessage timeout")
			,new CIFError(DRV_DEV_GET_NO_MESSAGE, "No message available")
			,new CIFError(DRV_DEV_RESET_TIMEOUT, "RESET command timeout")
			,new CIFError(DRV_DEV_NO_COM_FLAG, "COM-flag not set")
			,new CIFError(DRV_DEV_EXCHANGE_FAILED, "IO data exchange failed")
			,new CIFError(DRV_DEV_EXCHANGE_TIMEOUT, "IO data exchange timeout")
			,new CIFError(DRV_DEV_COM_MODE_UNKNOWN, "IO data mode unknown")
			,new CIFError(DRV_DEV_FUNCTION_FAILED, "Function call failed")
			,new CIFError(DRV_DEV_DPMSIZE_MISMATCH, "DPM size differs from configuration")
			,new CIFError(DRV_DEV_STATE_MODE_UNKNOWN, "State mode unknown")
			,new CIFError(DRV_DEV_HW_PORT_IS_USED, "Output port already in use")
			,new CIFError(DRV_USR_OPEN_ERROR, "Driver not opened (device driver not loaded)")
			,new CIFError(DRV_USR_INIT_DRV_ERROR, "Can't connect with device")
			,new CIFError(DRV_USR_NOT_INITIALIZED, "Board not initialized (DevInitBoard not called)")
			,new CIFError(DRV_USR_COMM_ERR, "IOCTRL function failed")
			,new CIFError(DRV_USR_DEV_NUMBER_INVALID, "Parameter DeviceNumber  invalid")
			,new CIFError(DRV_USR_INFO_AREA_INVALID, "Parameter InfoArea unknown")
			,new CIFError(DRV_USR_NUMBER_INVALID, "Parameter Number invalid")
			,new CIFError(DRV_USR_MODE_INVALID, "Parameter Mode invalid")
			,new CIFError(DRV_USR_MSG_BUF_NULL_PTR, "NULL pointer assignment")
			,new CIFError(DRV_USR_MSG_BUF_TOO_SHORT, "Message buffer too short")
			,new CIFError(DRV_USR_SIZE_INVALID, "Parameter Size invalid")
			,new CIFError(DRV_USR_SIZE_ZERO, "Parameter Size with zero length")
			,new CIFError(DRV_USR_SIZE_TOO_LONG, "Parameter Size too long")
			,new CIFError(DRV_USR_DEV_PTR_NULL, "Device address null pointer")
			,new CIFError(DRV_USR_BUF_PTR_NULL, "Pointer to buffer is a null pointer")
			,new CIFError(DRV_USR_SENDSIZE_TOO_LONG, "SendSize parameter too long")
			,new CIFError(DRV_USR_RECVSIZE_TOO_LONG, "ReceiveSize parameter too long")
			,new CIFError(DRV_USR_SENDBUF_PTR_NULL, "Pointer to buffer is a null pointer")
			,new CIFError(DRV_USR_RECVBUF_PTR_NULL, "Pointer to buffer is a null pointer")
			,new CIFError(DRV_DMA_INSUFF_MEM, "Memory allocation error")
			,new CIFError(DRV_DMA_TIMEOUT_CH4, "Read I/O timeout")
			,new CIFError(DRV_DMA_TIMEOUT_CH5, "Write I/O timeout")
			,new CIFError(DRV_DMA_TIMEOUT_CH6, "PCI transfer timeout")
			,new CIFError(DRV_DMA_TIMEOUT_CH7, "Download timeout")
			,new CIFError(DRV_DMA_DB_DOWN_FAIL, "Database download failed")
			,new CIFError(DRV_DMA_FW_DOWN_FAIL, "Firmware download failed")
			,new CIFError(DRV_CLEAR_DB_FAIL, "Clear database on the device failed")
			,new CIFError(DRV_DEV_NO_VIRTUAL_MEM, "Virtual memory not available")
			,new CIFError(DRV_DEV_UNMAP_VIRTUAL_MEM, "Unmap virtual memory failed")
			,new CIFError(DRV_GENERAL_ERROR, "General error")
			,new CIFError(DRV_DMA_ERROR, "General DMA error")
			,new CIFError(DRV_WDG_IO_ERROR, "I/O WatchDog failed")
			,new CIFError(DRV_WDG_DEV_ERROR, "Device WatchDog failed")
			,new CIFError(DRV_USR_DRIVER_UNKNOWN, "driver unknown")
			,new CIFError(DRV_USR_DEVICE_NAME_INVALID, "device name invalid")
			,new CIFError(DRV_USR_DEVICE_NAME_UKNOWN, "device name unknown")
			,new CIFError(DRV_USR_DEVICE_FUNC_NOTIMPL, "device function not implemented")
			,new CIFError(DRV_USR_FILE_OPEN_FAILED, "File not opened")
			,new CIFError(DRV_USR_FILE_SIZE_ZERO, "File size zero")
			,new CIFError(DRV_USR_FILE_NO_MEMORY, "Not enough memory to load file")
			,new CIFError(DRV_USR_FILE_READ_FAILED, "File read failed")
			,new CIFError(DRV_USR_INVALID_FILETYPE, "File type invalid")
			,new CIFError(DRV_USR_FILENAME_INVALID, "File name not valid")
			,new CIFError(DRV_FW_FILE_OPEN_FAILED, "Firmware file not opened")
			,new CIFError(DRV_FW_FILE_SIZE_ZERO, "Firmware file size zero")
			,new CIFError(DRV_FW_FILE_NO_MEMORY, "Not enough memory to load firmware file")
			,new CIFError(DRV_FW_FILE_READ_FAILED, "Firmware file read failed")
			,new CIFError(DRV_FW_INVALID_FILETYPE, "Firmware file type invalid")
			,new CIFError(DRV_FW_FILENAME_INVALID, "Firmware file name not valid")
			,new CIFError(DRV_FW_DOWNLOAD_ERROR, "Firmware file download error")
			,new CIFError(DRV_FW_FILENAME_NOT_FOUND, "Firmware file not found in the internal table")
			,new CIFError(DRV_FW_BOOTLOADER_ACTIVE, "Firmware file BOOTLOADER active")
			,new CIFError(DRV_FW_NO_FILE_PATH, "Firmware file no file path")
			,new CIFError(DRV_CF_FILE_OPEN_FAILED, "Configuration file not opend")
			,new CIFError(DRV_CF_FILE_SIZE_ZERO, "Configuration file size zero")
			,new CIFError(DRV_CF_FILE_NO_MEMORY, "Not enough memory to load configuration file")
			,new CIFError(DRV_CF_FILE_READ_FAILED, "Configuration file read failed")
			,new CIFError(DRV_CF_INVALID_FILETYPE, "Configuration file type invalid")
			,new CIFError(DRV_CF_FILENAME_INVALID, "Configuration file name not valid")
			,new CIFError(DRV_CF_DOWNLOAD_ERROR, "Configuration file download error")
			,new CIFError(DRV_CF_FILE_NO_SEGMENT, "No flash segment in the configuration file")
			,new CIFError(DRV_CF_DIFFERS_FROM_DBM, "Configuration file differs from database")
			,new CIFError(DRV_DBM_SIZE_ZERO, "Database size zero")
			,new CIFError(DRV_DBM_NO_MEMORY, "Not enough memory to upload database")
			,new CIFError(DRV_DBM_READ_FAILED, "Database read failed")
			,new CIFError(DRV_DBM_NO_FLASH_SEGMENT, "Database segment unknown")
		};
		/// <summary>
		/// Searches the table for Code and formats with {0} as the number and {1} as the text. For
		/// example, FormatError("Error {0}: {1}", -17) gives "Error -17: PutMessage timeout".
		/// </summary>
		public static string FormatError(
			string Format,
			short Code)
		{
			for (int i = 0; i < CIFErrors.Length; i++)
			{
				if (Code == CIFErrors[i].code)
				{
					return string.Format(Format, Code, CIFErrors[i].text);
				}
			}
			// An unknown code ignores the caller's Format and always uses this fixed text, so the
			// caller's layout is lost in this case.
			return string.Format("Undefined error code ({0})", Code);
		}

		/// <summary>
		/// Swaps the byte order of a 32-bit value; the four terms occupy different bytes, so +
		/// works like a bitwise OR. For example, 0x11223344 becomes 0x44000000 + 0x330000 + 0x2200
		/// + 0x11 = 0x44332211.
		/// </summary>
		public static uint ReverseEndian (uint x)
		{
			return (x<<24) + ((x&0xff00)<<8) + ((x&0xff0000)>>8) + (x>>24);
		}

		/// <summary>
		/// Conversion of a byte array to a string
		/// </summary>
		/// <param name="bytearray">The byte array that cointains the string</param>
		public static string ByteArrayToString(byte[] bytearray)
		{
			string returnvalue = "";
			for (int i = 0; i < bytearray.Length; i++)
			{
				// Each byte becomes the char with the same code value, and reading stops at the
				// first zero byte. For example, {0x41, 0x42, 0x00, 0x43} gives "AB". A leading
				// zero gives "(Empty)", a zero-length array gives "", and an array with no zero
				// byte is converted in full.
				if (bytearray[i] == 0x00) return (i == 0) ? "(Empty)" : returnvalue;
				returnvalue += (char) bytearray[i];
			}
			return returnvalue;
		}

		/// <summary>
		/// Counts the instances created and not yet finalized; the constructor and finalizer change
		/// it only while holding the type lock.
		/// </summary>
		private static ulong _UsageCounter = 0;
		/// <summary>
		/// Starts as a failure code, so the finalizer never closes a driver that was never opened;
		/// after the first construction it holds the result of DevOpenDriver.
		/// </summary>
		private static short _DriverStatus = DRV_BOARD_NOT_INITIALIZED;
		private static string _DriverVersion = "(undefined)";

	}
}
