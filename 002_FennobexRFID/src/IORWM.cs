/*
 * Builds outgoing reader command frames and declares the data types used around them. Every
 * formatFor* method on Packet fills the frame fields in the same order: direction OUT, start
 * marker, source and destination, a one-byte length with LENH fixed at 0, an ID from
 * CommManadger.GetId(), the command code, and a method-specific payload in _Data. Each then
 * computes a CRC8-CCITT over getByteArrayForCRC() and writes the end marker last. The enums give
 * command codes, acknowledgement codes and tag parameters, and the small structs pair an Acknldg
 * with a reply value. TAG, RWM and Architecture form a list of readers, each holding its own list
 * of TAG objects.
 */
using Hilscher;
using System;
using Communication.IO.Tools;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Fennobex.RFID.Profibus;

namespace Fennobex.RFID
{
    public partial class ConIDHF
    {
        public partial class Packet
        {

            /// <summary>
            /// The payload is 10 bytes: [0] Option, [1] DSFID and [2..9] the 64-bit UID. LENL is
            /// 12, which is the payload length plus 2. Every builder in this class follows that
            /// rule: 4 for 2 bytes, 6 for 4 bytes and 13+N for 11+N bytes.
            /// </summary>
            public void formatForWrite_DSFID(Byte SRC, Byte DST, UInt64 UID, Byte DSFID, Byte Option)
            {
                Byte[] NewData = new Byte[10];

                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;			//2 bytes plus compliqués à gérer alors on ne s'en sert pas
                _LENL = 12;
                _ID = CommManadger.GetId();
                _CMD = (byte)Command.Write_DSFID;

                NewData[0] = Option;		//Option
                NewData[1] = DSFID;			//DSFID

                // The UID is stored low byte first. Shifting by 56 puts the top byte in [9], and
                // the bare cast puts the low byte in [2]. For UID 0x0102030405060708, bytes [2..9]
                // are 08 07 06 05 04 03 02 01.
                NewData[9] = (Byte)(UID >> (8 * (8 - 1)));
                NewData[8] = (Byte)(UID >> (8 * (7 - 1)));
                NewData[7] = (Byte)(UID >> (8 * (6 - 1)));
                NewData[6] = (Byte)(UID >> (8 * (5 - 1)));
                NewData[5] = (Byte)(UID >> (8 * (4 - 1)));
                NewData[4] = (Byte)(UID >> (8 * (3 - 1)));
                NewData[3] = (Byte)(UID >> (8 * (2 - 1)));
                NewData[2] = (Byte)UID;							//UID

                _Data = NewData;
                // The CRC is computed after the header fields and _Data are assigned. Nothing in
                // these methods recomputes _CRC, so it keeps its value if a field changes later. A
                // new CRCTool is created and initialised on each call, and only the low byte of
                // its result is kept.
                CRCTool CRCCalculator = new CRCTool();
                CRCCalculator.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (Byte)CRCCalculator.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            /// <summary>
            /// This sends the same command as the overload above but without a UID. The payload is
            /// only Option and DSFID, so LENL is 4.
            /// </summary>
            public void formatForWrite_DSFID(Byte SRC, Byte DST, Byte DSFID, Byte Option)
            {
                Byte[] NewData = new Byte[2];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;			//2 bytes plus compliqués à gérer alors on ne s'en sert pas
                _LENL = 0x04;			//4 Donnée à transmettre
                _ID = CommManadger.GetId();
                _CMD = (byte)Command.Write_DSFID;

                NewData[0] = Option;			//Option
                NewData[1] = DSFID;			//DSFID

                _Data = NewData;
                CRCTool CRCCalculator = new CRCTool();
                CRCCalculator.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (Byte)CRCCalculator.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            /// <summary>
            /// The payload is [0] Option, [1] BlocStart, [2] NumbersOfBlocs, then Data, then the
            /// 8-byte UID at the end. Here Option comes after NumbersOfBlocs in the arguments,
            /// while the overload without a UID takes it before BlocStart. With 4 data bytes,
            /// NewData is 15 bytes, Data fills [3..6], the UID fills [7..14] and LENL is 17. A null
            /// Data throws at Data.Length before any field is set.
            /// </summary>
            public void formatForWrite(Byte SRC, Byte DST, UInt64 UID, Byte BlocStart, Byte NumbersOfBlocs, Byte Option, Byte[] Data)
            {
                Byte[] NewData = new Byte[11 + Data.Length];

                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;			//2 bytes plus compliqués à gérer alors on ne s'en sert pas
                // LENH stays 0, so the length is carried in LENL alone. Past 242 data bytes the
                // sum exceeds 255, and the cast keeps only the low byte.
                _LENL = (Byte)(0x0D + Data.Length);	//on transmet la longueur de notre payload
                _ID = CommManadger.GetId();
                _CMD = (Byte)Command.Write;

                NewData[0] = Option;		//Option
                NewData[1] = BlocStart;
                NewData[2] = NumbersOfBlocs;

                // The UID is indexed from the end, so its position follows Data.Length. It is
                // stored low byte first, as in formatForWrite_DSFID, with the low byte at
                // Length-8.
                NewData[NewData.Length - 1] = (Byte)(UID >> (8 * (8 - 1)));
                NewData[NewData.Length - 2] = (Byte)(UID >> (8 * (7 - 1)));
                NewData[NewData.Length - 3] = (Byte)(UID >> (8 * (6 - 1)));
                NewData[NewData.Length - 4] = (Byte)(UID >> (8 * (5 - 1)));
                NewData[NewData.Length - 5] = (Byte)(UID >> (8 * (4 - 1)));
                NewData[NewData.Length - 6] = (Byte)(UID >> (8 * (3 - 1)));
                NewData[NewData.Length - 7] = (Byte)(UID >> (8 * (2 - 1)));
                NewData[NewData.Length - 8] = (Byte)(UID);

                int i;
                // The loop stops where the UID starts, so exactly Data.Length bytes are copied
                // from [3] on. NumbersOfBlocs is sent as given, and nothing here checks it against
                // Data.Length.
                for (i = 3; i < NewData.Length - 8; i++)
                {
                    NewData[i] = Data[i - 3];
                }

                _Data = NewData;
                CRCTool CRCCalculator = new CRCTool();
                CRCCalculator.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (Byte)CRCCalculator.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;

            }

            /// <summary>
            /// The payload is [0] Option, [1] BlocStart, [2] NumbersOfBlocs and then Data, with no
            /// UID. LENL is 5 plus Data.Length, for example 9 for 4 bytes, and it wraps in one byte
            /// above 250 data bytes.
            /// </summary>
            public void formatForWrite(Byte SRC, Byte DST, Byte Option, Byte BlocStart, Byte NumbersOfBlocs, Byte[] Data)
            {
                Byte[] NewData = new Byte[3 + Data.Length];

                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;			//2 bytes plus compliqués à gérer alors on ne s'en sert pas
                _LENL = (Byte)(0x05 + Data.Length);	//on transmet la longueur de notre payload
                _ID = CommManadger.GetId();
                _CMD = (Byte)Command.Write;

                NewData[0] = Option;		//Option
                NewData[1] = BlocStart;
                NewData[2] = NumbersOfBlocs;
                int i;
                for (i = 3; i < NewData.Length; i++)
                {
                    NewData[i] = Data[i - 3];
                }

                _Data = NewData;
                CRCTool CRCCalculator = new CRCTool();
                CRCCalculator.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (Byte)CRCCalculator.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;

            }

            /// <summary>
            /// The LF builders carry no Option byte and no UID. Here the payload is just BlocStart
            /// and NumbersOfBlocs, so LENL is 4.
            /// </summary>
            public void formatForReadLF(Byte SRC, Byte DST, Byte BlocStart, Byte NumbersOfBlocs)
            {
                Byte[] NewData = new Byte[2];

                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;			//2 bytes plus compliqués à gérer alors on ne s'en sert pas
                _LENL = (Byte)(0x04);	//on transmet la longueur de notre payload
                _ID = CommManadger.GetId();
                _CMD = (Byte)Command.ReadLF;


                NewData[0] = BlocStart;
                NewData[1] = NumbersOfBlocs;

                _Data = NewData;

                CRCTool CRCCalculator = new CRCTool();
                CRCCalculator.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (Byte)CRCCalculator.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;

            }

            /// <summary>
            /// The payload is BlocStart, NumbersOfBlocs and ProtType, so LENL is 5. ProtType is
            /// passed through unchanged.
            /// </summary>
            public void formatForLockLF(Byte SRC, Byte DST, Byte BlocStart, Byte NumbersOfBlocs, Byte ProtType)
            {
                Byte[] NewData = new Byte[3];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;			//2 bytes plus compliqués à gérer alors on ne s'en sert pas
                _LENL = (Byte)(0x05);	//on transmet la longueur de notre payload
                _ID = CommManadger.GetId();
                _CMD = (Byte)Command.LockLF;

                NewData[0] = BlocStart;
                NewData[1] = NumbersOfBlocs;
                NewData[2] = ProtType;

                _Data = NewData;
                CRCTool CRCCalculator = new CRCTool();
                CRCCalculator.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (Byte)CRCCalculator.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;

            }

            /// <summary>
            /// The payload is BlocStart, NumbersOfBlocs, then Data from [2]. LENL is 4 plus
            /// Data.Length and wraps above 251 data bytes. formatForAddLF and formatForComparLF
            /// build the identical layout and differ only in the command code.
            /// </summary>
            public void formatForWriteLF(Byte SRC, Byte DST, Byte BlocStart, Byte NumbersOfBlocs, Byte[] Data)
            {
                Byte[] NewData = new Byte[2 + Data.Length];

                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;			//2 bytes plus compliqués à gérer alors on ne s'en sert pas
                _LENL = (Byte)(0x04 + Data.Length);	//on transmet la longueur de notre payload
                _ID = CommManadger.GetId();
                _CMD = (Byte)Command.WriteLF;


                NewData[0] = BlocStart;
                NewData[1] = NumbersOfBlocs;
                int i;
                for (i = 2; i < NewData.Length; i++)
                {
                    NewData[i] = Data[i - 2];
                }

                _Data = NewData;
                CRCTool CRCCalculator = new CRCTool();
                CRCCalculator.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (Byte)CRCCalculator.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;

            }

            public void formatForAddLF(Byte SRC, Byte DST, Byte BlocStart, Byte NumbersOfBlocs, Byte[] Data)
            {
                Byte[] NewData = new Byte[2 + Data.Length];

                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;			//2 bytes plus compliqués à gérer alors on ne s'en sert pas
                _LENL = (Byte)(0x04 + Data.Length);	//on transmet la longueur de notre payload
                _ID = CommManadger.GetId();
                _CMD = (Byte)Command.AddLF;

                NewData[0] = BlocStart;
                NewData[1] = NumbersOfBlocs;
                int i;
                for (i = 2; i < NewData.Length; i++)
                {
                    NewData[i] = Data[i - 2];
                }

                _Data = NewData;
                CRCTool CRCCalculator = new CRCTool();
                CRCCalculator.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (Byte)CRCCalculator.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            public void formatForComparLF(Byte SRC, Byte DST, Byte BlocStart, Byte NumbersOfBlocs, Byte[] Data)
            {
                Byte[] NewData = new Byte[2 + Data.Length];

                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;			//2 bytes plus compliqués à gérer alors on ne s'en sert pas
                _LENL = (Byte)(0x04 + Data.Length);	//on transmet la longueur de notre payload
                _ID = CommManadger.GetId();
                _CMD = (Byte)Command.ComparLF;


                NewData[0] = BlocStart;
                NewData[1] = NumbersOfBlocs;
                int i;
                for (i = 2; i < NewData.Length; i++)
                {
                    NewData[i] = Data[i - 2];
                }

                _Data = NewData;
                CRCTool CRCCalculator = new CRCTool();
                CRCCalculator.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (Byte)CRCCalculator.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;

            }

            /// <summary>
            /// The 32-bit UID is sent high byte first, the opposite of the 64-bit UIDs above, so
            /// 0x11223344 gives 11 22 33 44. LENL is computed from NewData.Length, giving 6.
            /// </summary>
            public void formatForSelectLF(Byte SRC, Byte DST, UInt32 UID)
            {
                Byte[] NewData = new Byte[4];

                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;			//2 bytes plus compliqués à gérer alors on ne s'en sert pas
                _LENL = (Byte)(0x02 + NewData.Length);	//on transmet la longueur de notre payload
                _ID = CommManadger.GetId();
                _CMD = (Byte)Command.SelectLF;

                NewData[0] = (Byte)(UID >> 24);
                NewData[1] = (Byte)(UID >> 16);
                NewData[2] = (Byte)(UID >> 8);
                NewData[3] = (Byte)(UID);

                _Data = NewData;
                CRCTool CRCCalculator = new CRCTool();
                CRCCalculator.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (Byte)CRCCalculator.crcbitbybitfast(getByteArrayForCRC());



                _EOF = cEOF;
            }

            /// <summary>
            /// This uses the same 4-byte high-byte-first UID payload as formatForSelectLF; only the
            /// command code differs.
            /// </summary>
            public void formatForUnSelectLF(Byte SRC, Byte DST, UInt32 UID)
            {
                Byte[] NewData = new Byte[4];

                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;			//2 bytes plus compliqués à gérer alors on ne s'en sert pas
                _LENL = (Byte)(0x02 + NewData.Length);	//on transmet la longueur de notre payload
                _ID = CommManadger.GetId();
                _CMD = (Byte)Command.UnSelectLF;

                NewData[0] = (Byte)(UID >> 24);
                NewData[1] = (Byte)(UID >> 16);
                NewData[2] = (Byte)(UID >> 8);
                NewData[3] = (Byte)(UID);

                _Data = NewData;
                CRCTool CRCCalculator = new CRCTool();
                CRCCalculator.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (Byte)CRCCalculator.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            /// <summary>
            /// The 16-bit value is sent high byte first, so LOGIN 0x1234 gives 12 34.
            /// formatForWritePassLF and formatForWriteConfigLF encode their argument the same way,
            /// each with LENL 4.
            /// </summary>
            public void formatForLogin(Byte SRC, Byte DST, UInt16 LOGIN)
            {
                byte[] NewData = new byte[2];

                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;			//2 bytes plus compliqués à gérer alors on ne s'en sert pas
                _LENL = (Byte)(0x04);	//on transmet la longueur de notre payload
                _ID = CommManadger.GetId();
                _CMD = (Byte)Command.Login;

                NewData[0] = (byte)((LOGIN >> 8) & 0xFF);
                NewData[1] = (byte)(LOGIN & 0xFF);

                _Data = NewData;
                CRCTool CRCCalculator = new CRCTool();
                CRCCalculator.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (Byte)CRCCalculator.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            public void formatForWritePassLF(Byte SRC, Byte DST, UInt16 Pass)
            {
                Byte[] NewData = new Byte[2];

                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;			//2 bytes plus compliqués à gérer alors on ne s'en sert pas
                _LENL = (Byte)(0x04);	//on transmet la longueur de notre payload
                _ID = CommManadger.GetId();
                _CMD = (Byte)Command.WritePassLF;

                NewData[0] = (byte)((Pass >> 8) & 0xFF);
                NewData[1] = (byte)(Pass & 0xFF);

                _Data = NewData;
                CRCTool CRCCalculator = new CRCTool();
                CRCCalculator.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (Byte)CRCCalculator.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            public void formatForWriteConfigLF(Byte SRC, Byte DST, UInt16 Config)
            {
                Byte[] NewData = new Byte[2];

                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;			//2 bytes plus compliqués à gérer alors on ne s'en sert pas
                _LENL = (Byte)(0x04);	//on transmet la longueur de notre payload
                _ID = CommManadger.GetId();
                _CMD = (Byte)Command.WriteConfigLF;

                NewData[0] = (byte)((Config >> 8) & 0xFF);
                NewData[1] = (byte)(Config & 0xFF);

                _Data = NewData;
                CRCTool CRCCalculator = new CRCTool();
                CRCCalculator.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (Byte)CRCCalculator.crcbitbybitfast(getByteArrayForCRC());



                _EOF = cEOF;
            }


        }

        /// <summary>
        /// The states are two flag bits, 0x01 and 0x10, and 0x11 is both together.
        /// </summary>
        public enum ProtSt
        {
            Public = 0x00,
            RW_Protect_by_R_PW = 0x01,
            W_Protect_by_W_PW = 0x10,
            RW_Protect_by_RW_PW = 0x11
        }

        /// <summary>
        /// This pairs the acknowledgement code with the 64-bit UID and the one-byte tag parameters
        /// named by the fields.
        /// </summary>
        public struct GetInfo
        {
            public Acknldg AckCode;
            public UInt64 UID;
            public Byte Flag;
            public Byte DSFID;
            public Byte AFI;
            public Byte NbBloc;
            public Byte BSize;
            public Byte ICRef;
        }

        /// <summary>
        /// OneData, TwoData, FourData and Data pair an Acknldg with a 1-, 2- or 4-byte value or a
        /// variable-length array. Their default has AckCode 0, which is OperationSuccessful, so an
        /// unfilled result reads as success.
        /// </summary>
        public struct OneData
        {
            public Acknldg AckCode;
            public Byte Data;
        }

        public struct TwoData
        {
            public Acknldg AckCode;
            public UInt16 Data;
        }

        public struct FourData
        {
            public Acknldg AckCode;
            public UInt32 Data;
        }

        /// <summary>
        /// In a default Data, TabData is null rather than an empty array, so check it before
        /// reading its length.
        /// </summary>
        public struct Data
        {
            public Acknldg AckCode;
            public Byte[] TabData;
        }

        public struct FW
        {
            public Byte Major;
            public Byte Minor;
            public Byte Build;
        }

        /// <summary>
        /// FW is a struct field here, so copying an Info also copies the version bytes.
        /// </summary>
        public struct Info
        {
            public Acknldg AckCode;
            public Byte Type;
            public FW FW;
        }


        /// <summary>
        /// This is the packet direction, and every builder here sets OUT. UnDef is 0, so it is the
        /// value of an unset Sense field.
        /// </summary>
        public enum Sense
        {
            UnDef = 0x00,
            OUT = 0x01,
            IN = 0x02
        }


        /// <summary>
        /// These values are the command bytes stored in _CMD through a byte cast. They are not
        /// declared in numeric order, for example Get_Adresse 0x38 comes before Set_Adresse 0x37,
        /// so do not infer a code from position. A member added after Set_EEPROM_POT_VAL without an
        /// explicit value would become 0x62.
        /// </summary>
        public enum Command
        {
            Status = 0x00,
            Read = 0x10,
            Write = 0x11,
            Lock = 0x12,
            Stay_Quiet = 0x13,
            Select = 0x14,
            Reset_To_Ready = 0x15,
            Write_AFI = 0x16,
            Lock_AFI = 0x17,
            Write_DSFID = 0x18,
            Lock_DSFID = 0x19,
            Get_System_info = 0x1A,
            Get_Random_Number = 0x20,
            Set_Password = 0x21,
            Write_Password = 0x22,
            Lock_Password = 0x23,
            PW_64b_Protection = 0x24,
            Protect_Page = 0x25,
            Lock_Page_Protection = 0x26,
            Get_Protection_Status = 0x27,
            Destroy_Tag = 0x28,
            ReadLF = 0x70,
            WriteLF = 0x71,
            AddLF = 0x72,
            ComparLF = 0x73,
            SelectLF = 0x74,
            UnSelectLF = 0x75,
            Login = 0x76,    // login to enable writing
            LockLF = 0x77, // lock blocks
            WritePassLF = 0x78,
            WriteConfigLF = 0x79,

            Replay = 0x2F,
            Get_Field = 0x31,
            Set_Field = 0x30,

            Write_RWM = 0x32,
            Read_RWM = 0x33,
            RWM_Info = 0x34,
            Sleep_Mode = 0x35,

            Reset = 0x36,
            Get_Adresse = 0x38,
            Set_Adresse = 0x37,

            Set_AdresseMode = 0x39,
            Get_AdresseMode = 0x3A,
            Set_ProtectionMode = 0x3B,
            Get_ProtectionMode = 0x3C,
            Get_Logical_Adresse = 0x3D,
            Write_RWMUID = 0x3E,
            Read_RWMUID = 0x3F,
            Info = 0x40,
            Set_CRCMode = 0x41,
            Set_BaudRate = 0x42,

            Set_EAS = 0x50,
            Get_EAS = 0x51,
            Read_POT_VAL = 0x60,
            Set_EEPROM_POT_VAL = 0x61

        }

        public enum BusType
        {
            Rs485 = 0,
            Profibus = 1,
            DeviceNet = 2,
            Ethernet = 3,
        }

        /// <summary>
        /// Codes not listed here still convert to Acknldg but match no name.
        /// </summary>
        public enum Acknldg
        {
            OperationSuccessful = 0x00,
            CommandNotSuported = 0x01,
            FormatError = 0x02,
            OptionNotSuported = 0x03,
            addressOptionUID = 0x04,
            CommandProblem = 0x05,
            NoTag = 0x06,
            ProtectModeDisabeled = 0x07,
            FieldOff = 0x08,
            TagErrorNoSpecificErrorCode = 0x0F,
            NoMemoryBlock = 0x10,
            BlockAlreadyProtected = 0x11,
            BlockProtected = 0x12,
            BlockNotProgrammed = 0x13,
            BlockNotProtected = 0x14,
            CommWithRWMError = 0x1E,
            RWMRepError = 0x1F,
            ModeNotSupported = 0x20,
            RWMNbError = 0x21,
            SucceededButWriteProtect = 0x82,
            /// <summary>
            /// TagComError and TagErrorNoSpecificErrorCode share 0x0F, so both cannot be case
            /// labels in one switch. Enum.ToString for 0x0F may also return either name.
            /// </summary>
            TagComError = 0x0F,			//Simply another code (0x0F) for the non specific tag error
            ReadWriteProtect = 0x83,
            PinProtect = 0x80,
            ReadProtect = 0x81,
            CrcError = 0x84,
            WrongLogin = 0x85,
            SettingError = 0x86,
            LFBlockArray_notRead = 0x15,
            NotDef = 0x22,
            COL = 0x23,
            ErrorAddressDoesntMatch = 0x24
        }

    }

    /// <summary>
    /// AutoDual makes COM generate a dual class interface that exposes the public members of TAG to
    /// COM clients.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class TAG
    {

        /// <summary>
        /// This is distinct from RWM.Type; the TAGtype field and the constructors use this enum.
        /// </summary>
        public enum Type
        {//ici on déclare le type du TAG
            FRAM = 27,
            RAM = 19,
            LF = 35
        }

        /// <summary>
        /// Block counts are stored as their numeric value, so (int)NbBlock gives the count
        /// directly, for example 250 for B250.
        /// </summary>
        public enum BlocNumber
        {
            //FRAM
            B256 = 256,					//FRAM
            B250 = 250,					//FRAM
            B64 = 64,					//RAM & FRAM
            B32 = 32,					//RAM & FRAM
            B128 = 128,					//RAM
            B40 = 40,					//RAM
            B28 = 28,					//USB_IDENT
            B8 = 8,					//Transpo / USB_IDENT
            B56 = 56,
            B248 = 248,
            B52 = 52,
            B0 = 0,					//LF can not be programmed for now
            B9 = 9, //Transponder binaire 8 octets + 0x01 (EOD); LF
            B79 = 79 //Transponder avec protocol LDN
        }

        public enum NbBitsPerBloc
        {
            b8 = 8,
            b16 = 16,
            b32 = 32,
            b64 = 64
        }

        /// <summary>
        /// These are public fields that callers read and set directly. AFI and DSFID are 16-bit
        /// here, while the Packet builders send DSFID as a single byte.
        /// </summary>
        public UInt64 UID;
        public UInt16 AFI;
        public UInt16 DSFID;
        public BlocNumber NbBlock;
        public NbBitsPerBloc NbBit;
        public bool EAS;
        public Type TAGtype;
        public Byte RSSI;

        /// <summary>
        /// Copies each argument into the matching field; no value is checked.
        /// </summary>
        public TAG(UInt64 UID, UInt16 AFI, UInt16 DSFID, BlocNumber NbBloc, NbBitsPerBloc NbBit, bool EAS, Type type, Byte RSSI)
        {
            this.UID = UID;
            this.AFI = AFI;
            this.DSFID = DSFID;
            this.EAS = EAS;
            TAGtype = type;
            NbBlock = NbBloc;
            this.NbBit = NbBit;
            this.RSSI = RSSI;

        }

        //surcharge pour LF
        public TAG(UInt64 UID, BlocNumber NbBloc, NbBitsPerBloc NbBit, Type type, Byte RSSI)
        {
            this.UID = UID;
            AFI = AFI;
            DSFID = DSFID;
            EAS = EAS;
            TAGtype = type;
            NbBlock = NbBloc;
            this.NbBit = NbBit;
            this.RSSI = RSSI;
        }

        /// <summary>
        /// Leaves every field at its default: UID 0, NbBlock B0, EAS false, and TAGtype 0, which
        /// matches no TAG.Type member.
        /// </summary>
        public TAG()
        {
        }
    }

    /// <summary>
    /// This is the top of the hierarchy: a list of readers, each with its own tag list.
    /// </summary>
    public class Architecture
    {
        public List<RWM> RWM;

        public Architecture()
        {
            RWM = new List<RWM>();
        }

        /// <summary>
        /// Builds a new RWM and appends it. A second call with the same Adresse adds another entry
        /// rather than replacing the first.
        /// </summary>
        public void addRWM(Byte Adresse, RWM.Type MLEtype, string FW)
        {
            RWM MonRWM = new RWM(Adresse, MLEtype, FW);
            RWM.Add(MonRWM);
        }

    }

    /// <summary>
    /// Describes one reader: its bus address, model, firmware string and the tags attached to it.
    /// </summary>
    public class RWM
    {
        public Byte Address;
        public Type MLEtype;
        public string FirmWare;
        /// <summary>
        /// Inside RWM, TAG in expressions such as TAG.Add means this list field. In type positions
        /// such as new TAG(...) it names the TAG class.
        /// </summary>
        public List<TAG> TAG;

        public RWM(Byte Adresse, Type MLEtype, string FW)
        {
            // The list is created here, so TAG is not null right after construction.
            this.TAG = new List<TAG>();
            Address = Adresse;
            this.MLEtype = MLEtype;
            FirmWare = FW;
        }

        public enum Type
        {
            RWM_M30 = 0,
            RWM_M18 = 1,
            RWM_4040 = 2,
            RWM_2020 = 3,
            RWM_1010 = 4,
            RWM_USB_M18_35 = 5,
            RWM_USB_M18_50 = 6,
            RWM_USB_M30_35 = 7,
            RWM_USB_M30_50 = 8,
            RWM_M18_BF_CR = 9,
            RWM_M30_BF_CR = 10,
            RWM_M18_BF_INOX = 11,
            RWM_M30_BF_INOX = 12,
            RWM_M18_BF_INOX_JALNONIX = 13,
            RWM_M18_BF_INOX_125 = 14,
            RWM_M30_BF_INOX_125 = 15,
            RWM_USB_M18_BF_CR = 16, 
            RWM_USB_M30_BF_CR = 17,
            TF4CE = 18,
            TF4TI = 19,
            TF4TINIO = 20,
            TF4SPINIO = 21,
            TF4PDINIO = 22,
            TF8CE = 23,
            TF8TI = 24,
            TF8TINIO = 25,
            TF8SPINIO = 26,
            TF16CE = 27,
            TF16TI = 28
        }

        /// <summary>
        /// Builds the TAG from the arguments and appends it; duplicate UIDs are not checked.
        /// </summary>
        public void addTag(UInt64 UID, UInt16 AFI, UInt16 DSFID, TAG.BlocNumber NbBloc, TAG.NbBitsPerBloc NbBit, bool EAS, TAG.Type type, byte RSSI)
        {
            TAG newTag = new TAG(UID, AFI, DSFID, NbBloc, NbBit, EAS, type, RSSI);
            TAG.Add(newTag);
        }


        /// <summary>
        /// Stores a field-by-field copy, and every field is a value type, so later changes to
        /// newTag do not reach the stored entry. A null newTag throws before anything is added.
        /// </summary>
        public void addTag(TAG newTag)
        {
            TAG temptag = new TAG(newTag.UID, newTag.AFI, newTag.DSFID, newTag.NbBlock, newTag.NbBit, newTag.EAS, newTag.TAGtype, newTag.RSSI);
            TAG.Add(temptag);
        }


    }

}
