/*
 * Builds outgoing frames for HF tag commands, filling a Packet so that it can be queued the way
 * the ConIDHF command methods queue theirs. Every builder follows one order. It sets direction OUT
 * and start marker cSOF, then source and destination. Next comes a length whose high byte is 0 and
 * whose low byte is two more than the payload size, then a new request ID from CommManadger.GetId
 * and the command byte. Last come the payload, a CRC8-CCITT over getByteArrayForCRC() and end
 * marker cEOF. Most commands have two overloads sharing one command byte: one ends the payload
 * with the tag's 64-bit UID, the other omits it. Multi-byte values go in least significant byte
 * first.
 */
using System;
using System.Net.Sockets;
using System.IO.Ports;
using System.Windows.Forms;
using Communication.IO.Tools;


 
namespace Fennobex.RFID
{
    public partial class ConIDHF
    {
        // Packet Class for creation of the HF frames

        // This first framework is for locking the the EEPROM (UID EEPROM AFI DSFID...)
 
        public partial class Packet
        {
            /// <summary>
            /// START OF HF FRAMES   > Frame with UID
            /// </summary>
            public void formatForLock(byte SRC, byte DST, UInt64 UID, byte BlocStart, byte NumbersOfBlocs, byte Option)
            {
                // Lock frame addressed to one tag. The 11-byte payload is Option, BlocStart,
                // NumbersOfBlocs, then the eight UID bytes at indices 3 to 10. The command byte
                // 0x12 is shared with the UID-less overload below.
                byte[] _tmp = new byte[11];
                // Marks the packet as outgoing. Every builder in this class sets OUT.
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                // LENH is fixed at 0, so the length must fit in one byte. LENL is payload size
                // plus 2: 11 + 2 = 13 here. If the payload array size changes, this value must
                // change with it.
                _LENH = 0x00;
                _LENL = 13;
                // Each builder call draws a new ID. The ConIDHF retry loops build a fresh packet
                // per attempt and release each ID with CommManadger.DisposeId after the exchange.
                _ID = CommManadger.GetId();
                _CMD = 0x12;

                _tmp[0] = Option;
                _tmp[1] = BlocStart;
                _tmp[2] = NumbersOfBlocs;
                // The UID is stored low byte first. For UID 0x1122334455667788, _tmp[3] gets 0x88
                // and _tmp[10] gets 0x11. Each shift moves the wanted byte to the bottom, and the
                // byte cast drops the rest.
                _tmp[10] = (byte)(UID >> 56);
                _tmp[9] = (byte)(UID >> 48);
                _tmp[8] = (byte)(UID >> 40);
                _tmp[7] = (byte)(UID >> 32);
                _tmp[6] = (byte)(UID >> 24);
                _tmp[5] = (byte)(UID >> 16);
                _tmp[4] = (byte)(UID >> 8);
                _tmp[3] = (byte)UID;
                _Data = _tmp;

                // The checksum is computed only after the header fields and _Data are assigned, so
                // whatever getByteArrayForCRC gathers reflects the finished frame. A new CRCTool
                // is created and initialised to CRC8_CCITT for every frame.
                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                // Only the low byte of the CRC result is kept in _CRC.
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                // The end marker is set last and is not covered by the CRC step above.
                _EOF = cEOF;
            }

            /// <summary>
            /// This frame is used with previous packet is the reader does not send UID in return
            /// </summary>
            public void formatForLock(byte SRC, byte DST, byte BlocStart, byte NumbersOfBlocs, byte Option)
            {
                // Three-byte payload of Option, BlocStart and NumbersOfBlocs with no UID, so LENL
                // is 3 + 2 = 5.
                byte[] _tmp = new byte[3];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 5;
                _ID = CommManadger.GetId();
                _CMD = 0x12;

                _tmp[0] = Option;
                _tmp[1] = BlocStart;
                _tmp[2] = NumbersOfBlocs;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
            /// <summary>
            /// Write-AFI frame with UID. The payload is Option and AFI, then the UID at indices 2
            /// to 9, making 10 bytes with LENL 12. Command byte 0x16 is the same as in the UID-less
            /// overload.
            /// </summary>
            public void formatForWrite_AFI(Byte SRC, Byte DST, UInt64 UID, Byte AFI, Byte Option)
            {
                byte[] _tmp = new byte[10];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 12;
                _ID = CommManadger.GetId();
                _CMD = 0x16;

                _tmp[0] = Option;
                _tmp[1] = AFI;
                // The UID starts at index 2 here because only two fixed bytes precede it. In every
                // UID overload the UID fills the last eight payload bytes.
                _tmp[9] = (byte)(UID >> 56);
                _tmp[8] = (byte)(UID >> 48);
                _tmp[7] = (byte)(UID >> 40);
                _tmp[6] = (byte)(UID >> 32);
                _tmp[5] = (byte)(UID >> 24);
                _tmp[4] = (byte)(UID >> 16);
                _tmp[3] = (byte)(UID >> 8);
                _tmp[2] = (byte)UID;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
            /// <summary>
            /// UID-less Write-AFI. The payload is just Option and AFI, so LENL is 2 + 2 = 4.
            /// </summary>
            public void formatForWrite_AFI(Byte SRC, Byte DST, Byte AFI, Byte Option)
            {
                byte[] _tmp = new byte[2];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 4;
                _ID = CommManadger.GetId();
                _CMD = 0x16;

                _tmp[0] = Option;
                _tmp[1] = AFI;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            /// <summary>
            /// Set-password frame with UID. The layout is Option, Mfg, PWID, the 32-bit PW at
            /// indices 3 to 6, and the UID at 7 to 14. That makes 15 bytes, so LENL is 17. Command
            /// byte 0x21.
            /// </summary>
            public void formatForSet_Password(Byte SRC, Byte DST, UInt64 UID, UInt32 PW, Byte Mfg, Byte Option, Byte PWID)
            {
                byte[] _tmp = new byte[15];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 17;
                _ID = CommManadger.GetId();
                _CMD = 0x21;

                _tmp[0] = Option;
                _tmp[1] = Mfg;
                _tmp[2] = PWID;

                // PW is also stored low byte first. For example, PW 0xAABBCCDD puts 0xDD at
                // _tmp[3] and 0xAA at _tmp[6].
                _tmp[6] = (byte)(PW >> 24);
                _tmp[5] = (byte)(PW >> 16);
                _tmp[4] = (byte)(PW >> 8);
                _tmp[3] = (byte)PW;
                _tmp[14] = (byte)(UID >> 56);
                _tmp[13] = (byte)(UID >> 48);
                _tmp[12] = (byte)(UID >> 40);
                _tmp[11] = (byte)(UID >> 32);
                _tmp[10] = (byte)(UID >> 24);
                _tmp[9] = (byte)(UID >> 16);
                _tmp[8] = (byte)(UID >> 8);
                _tmp[7] = (byte)UID;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
            /// <summary>
            /// UID-less set-password. It keeps the same first seven bytes (Option, Mfg, PWID, PW)
            /// and drops the UID, so LENL is 7 + 2 = 9.
            /// </summary>
            public void formatForSet_Password(Byte SRC, Byte DST, UInt32 PW, Byte Mfg, Byte Option, Byte PWID)
            {
                byte[] _tmp = new byte[7];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 9;
                _ID = CommManadger.GetId();
                _CMD = 0x21;

                _tmp[0] = Option;
                _tmp[1] = Mfg;
                _tmp[2] = PWID;

                _tmp[6] = (byte)(PW >> 24);
                _tmp[5] = (byte)(PW >> 16);
                _tmp[4] = (byte)(PW >> 8);
                _tmp[3] = (byte)PW;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
            /// <summary>
            /// Byte-for-byte the same layout as formatForSet_Password with UID, 15 bytes and LENL
            /// 17. Only the command byte differs: 0x22 instead of 0x21.
            /// </summary>
            public void formatForWrite_Password(Byte SRC, Byte DST, UInt64 UID, UInt32 PW, Byte Mfg, Byte Option, Byte PWID)
            {
                byte[] _tmp = new byte[15];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 17;
                _ID = CommManadger.GetId();
                _CMD = 0x22;

                _tmp[0] = Option;
                _tmp[1] = Mfg;
                _tmp[2] = PWID;

                _tmp[6] = (byte)(PW >> 24);
                _tmp[5] = (byte)(PW >> 16);
                _tmp[4] = (byte)(PW >> 8);
                _tmp[3] = (byte)PW;
                _tmp[14] = (byte)(UID >> 56);
                _tmp[13] = (byte)(UID >> 48);
                _tmp[12] = (byte)(UID >> 40);
                _tmp[11] = (byte)(UID >> 32);
                _tmp[10] = (byte)(UID >> 24);
                _tmp[9] = (byte)(UID >> 16);
                _tmp[8] = (byte)(UID >> 8);
                _tmp[7] = (byte)UID;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
            /// <summary>
            /// UID-less form of the 0x22 frame. It has the seven-byte payload of Option, Mfg, PWID
            /// and PW, with LENL 9.
            /// </summary>
            public void formatForWrite_Password(Byte SRC, Byte DST, UInt32 PW, Byte Mfg, Byte Option, Byte PWID)
            {
                byte[] _tmp = new byte[7];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 9;
                _ID = CommManadger.GetId();
                _CMD = 0x22;

                _tmp[0] = Option;
                _tmp[1] = Mfg;
                _tmp[2] = PWID;

                _tmp[6] = (byte)(PW >> 24);
                _tmp[5] = (byte)(PW >> 16);
                _tmp[4] = (byte)(PW >> 8);
                _tmp[3] = (byte)PW;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
            /// <summary>
            /// Lock-password frame with UID, command 0x23. It carries no password bytes: Option,
            /// Mfg and PWID are followed directly by the UID at indices 3 to 10. That makes 11
            /// bytes, so LENL is 13.
            /// </summary>
            public void formatForLock_Password(Byte SRC, Byte DST, UInt64 UID, Byte Mfg, Byte Option, Byte PWID)
            {
                byte[] _tmp = new byte[11];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 13;
                _ID = CommManadger.GetId();
                _CMD = 0x23;

                _tmp[0] = Option;
                _tmp[1] = Mfg;
                _tmp[2] = PWID;

                _tmp[10] = (byte)(UID >> 56);
                _tmp[9] = (byte)(UID >> 48);
                _tmp[8] = (byte)(UID >> 40);
                _tmp[7] = (byte)(UID >> 32);
                _tmp[6] = (byte)(UID >> 24);
                _tmp[5] = (byte)(UID >> 16);
                _tmp[4] = (byte)(UID >> 8);
                _tmp[3] = (byte)UID;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
            /// <summary>
            /// UID-less 0x23 frame. The payload is Option, Mfg and PWID only, so LENL is 5.
            /// </summary>
            public void formatForLock_Password(Byte SRC, Byte DST, Byte Mfg, Byte Option, Byte PWID)
            {
                byte[] _tmp = new byte[3];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 5;
                _ID = CommManadger.GetId();
                _CMD = 0x23;

                _tmp[0] = Option;
                _tmp[1] = Mfg;
                _tmp[2] = PWID;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            /// <summary>
            /// Page-protection lock frame with UID, command 0x26. The payload is Option, Mfg,
            /// PgNum, then the UID at 3 to 10, making 11 bytes with LENL 13.
            /// </summary>
            public void formatForLock_Page_Protection(Byte SRC, Byte DST, UInt64 UID, Byte Mfg, Byte Option, Byte PgNum)
            {
                byte[] _tmp = new byte[11];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 13;
                _ID = CommManadger.GetId();
                _CMD = 0x26;

                _tmp[0] = Option;
                _tmp[1] = Mfg;
                _tmp[2] = PgNum;
                _tmp[10] = (byte)(UID >> 56);
                _tmp[9] = (byte)(UID >> 48);
                _tmp[8] = (byte)(UID >> 40);
                _tmp[7] = (byte)(UID >> 32);
                _tmp[6] = (byte)(UID >> 24);
                _tmp[5] = (byte)(UID >> 16);
                _tmp[4] = (byte)(UID >> 8);
                _tmp[3] = (byte)UID;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
            /// <summary>
            /// UID-less 0x26 frame. Option, Mfg and PgNum give a three-byte payload and LENL 5.
            /// </summary>
            public void formatForLock_Page_Protection(Byte SRC, Byte DST, Byte Mfg, Byte Option, Byte PgNum)
            {
                byte[] _tmp = new byte[3];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 5;
                _ID = CommManadger.GetId();
                _CMD = 0x26;

                _tmp[0] = Option;
                _tmp[1] = Mfg;
                _tmp[2] = PgNum;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            /// <summary>
            /// Protect-page frame with UID, command 0x25. ProtSt adds a fourth fixed byte after
            /// PgNum, so the UID moves to indices 4 to 11. The payload is 12 bytes and LENL is 14.
            /// </summary>
            public void formatForProtect_Page(Byte SRC, Byte DST, UInt64 UID, Byte Mfg, Byte Option, Byte PgNum, Byte ProtSt)
            {
                byte[] _tmp = new byte[12];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 14;
                _ID = CommManadger.GetId();
                _CMD = 0x25;

                _tmp[0] = Option;
                _tmp[1] = Mfg;
                _tmp[2] = PgNum;
                _tmp[3] = ProtSt;

                _tmp[11] = (byte)(UID >> 56);
                _tmp[10] = (byte)(UID >> 48);
                _tmp[9] = (byte)(UID >> 40);
                _tmp[8] = (byte)(UID >> 32);
                _tmp[7] = (byte)(UID >> 24);
                _tmp[6] = (byte)(UID >> 16);
                _tmp[5] = (byte)(UID >> 8);
                _tmp[4] = (byte)UID;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
            /// <summary>
            /// UID-less 0x25 frame. The payload is Option, Mfg, PgNum and ProtSt, so LENL is 4 + 2
            /// = 6.
            /// </summary>
            public void formatForProtect_Page(Byte SRC, Byte DST, Byte Mfg, Byte Option, Byte PgNum, Byte ProtSt)
            {
                byte[] _tmp = new byte[4];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 6;
                _ID = CommManadger.GetId();
                _CMD = 0x25;

                _tmp[0] = Option;
                _tmp[1] = Mfg;
                _tmp[2] = PgNum;
                _tmp[3] = ProtSt;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            /// <summary>
            /// Protection-status query with UID, command 0x27. BLStart and NbBL are copied into the
            /// payload without any range check, followed by the UID at 4 to 11. That gives 12
            /// bytes, so LENL is 14.
            /// </summary>
            public void formatForGet_Protection_Status(Byte SRC, Byte DST, UInt64 UID, Byte Mfg, Byte Option, Byte BLStart, Byte NbBL)
            {
                byte[] _tmp = new byte[12];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 14;
                _ID = CommManadger.GetId();
                _CMD = 0x27;

                _tmp[0] = Option;
                _tmp[1] = Mfg;
                _tmp[2] = BLStart;
                _tmp[3] = NbBL;

                _tmp[11] = (byte)(UID >> 56);
                _tmp[10] = (byte)(UID >> 48);
                _tmp[9] = (byte)(UID >> 40);
                _tmp[8] = (byte)(UID >> 32);
                _tmp[7] = (byte)(UID >> 24);
                _tmp[6] = (byte)(UID >> 16);
                _tmp[5] = (byte)(UID >> 8);
                _tmp[4] = (byte)UID;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
            /// <summary>
            /// UID-less 0x27 query. The payload is Option, Mfg, BLStart and NbBL, so LENL is 6.
            /// </summary>
            public void formatForGet_Protection_Status(Byte SRC, Byte DST, Byte Mfg, Byte Option, Byte BLStart, Byte NbBL)
            {
                byte[] _tmp = new byte[4];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 6;
                _ID = CommManadger.GetId();
                _CMD = 0x27;

                _tmp[0] = Option;
                _tmp[1] = Mfg;
                _tmp[2] = BLStart;
                _tmp[3] = NbBL;

                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            /// <summary>
            /// Random-number request with UID, command 0x20. The payload is Option, Mfg, then the
            /// UID at 2 to 9, making 10 bytes with LENL 12.
            /// </summary>
            public void formatForGet_Random_Number(Byte SRC, Byte DST, UInt64 UID, Byte Mfg, Byte Option)
            {
                byte[] _tmp = new byte[10];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 12;
                _ID = CommManadger.GetId();
                _CMD = 0x20;

                _tmp[0] = Option;
                _tmp[1] = Mfg;
                _tmp[9] = (byte)(UID >> 56);
                _tmp[8] = (byte)(UID >> 48);
                _tmp[7] = (byte)(UID >> 40);
                _tmp[6] = (byte)(UID >> 32);
                _tmp[5] = (byte)(UID >> 24);
                _tmp[4] = (byte)(UID >> 16);
                _tmp[3] = (byte)(UID >> 8);
                _tmp[2] = (byte)UID;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
            /// <summary>
            /// UID-less 0x20 request. It carries only Option and Mfg, so LENL is 4.
            /// </summary>
            public void formatForGet_Random_Number(Byte SRC, Byte DST, Byte Mfg, Byte Option)
            {
                byte[] _tmp = new byte[2];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 4;
                _ID = CommManadger.GetId();
                _CMD = 0x20;

                _tmp[0] = Option;
                _tmp[1] = Mfg;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            /// <summary>
            /// Same 10-byte layout as the UID form of formatForGet_Random_Number: Option, Mfg, then
            /// the UID. Only the command byte differs, 0x28. The builder only formats the frame;
            /// nothing here asks for confirmation.
            /// </summary>
            public void formatForDestroy_Tag(Byte SRC, Byte DST, UInt64 UID, Byte Mfg, Byte Option)
            {
                byte[] _tmp = new byte[10];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 12;
                _ID = CommManadger.GetId();
                _CMD = 0x28;

                _tmp[0] = Option;
                _tmp[1] = Mfg;
                _tmp[9] = (byte)(UID >> 56);
                _tmp[8] = (byte)(UID >> 48);
                _tmp[7] = (byte)(UID >> 40);
                _tmp[6] = (byte)(UID >> 32);
                _tmp[5] = (byte)(UID >> 24);
                _tmp[4] = (byte)(UID >> 16);
                _tmp[3] = (byte)(UID >> 8);
                _tmp[2] = (byte)UID;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
            /// <summary>
            /// UID-less 0x28 frame. The payload is Option and Mfg, so LENL is 4.
            /// </summary>
            public void formatForDestroy_Tag(Byte SRC, Byte DST, Byte Mfg, Byte Option)
            {
                byte[] _tmp = new byte[2];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 4;
                _ID = CommManadger.GetId();
                _CMD = 0x28;

                _tmp[0] = Option;
                _tmp[1] = Mfg;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            /// <summary>
            /// Another frame with the Option, Mfg, UID layout, 10 bytes and LENL 12, using command
            /// byte 0x24.
            /// </summary>
            public void formatForPW_64b_Protection(Byte SRC, Byte DST, UInt64 UID, Byte Mfg, Byte Option)
            {
                byte[] _tmp = new byte[10];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 12;
                _ID = CommManadger.GetId();
                _CMD = 0x24;

                _tmp[0] = Option;
                _tmp[1] = Mfg;
                _tmp[9] = (byte)(UID >> 56);
                _tmp[8] = (byte)(UID >> 48);
                _tmp[7] = (byte)(UID >> 40);
                _tmp[6] = (byte)(UID >> 32);
                _tmp[5] = (byte)(UID >> 24);
                _tmp[4] = (byte)(UID >> 16);
                _tmp[3] = (byte)(UID >> 8);
                _tmp[2] = (byte)UID;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
            /// <summary>
            /// UID-less 0x24 frame. It has a two-byte payload of Option and Mfg, with LENL 4.
            /// </summary>
            public void formatForPW_64b_Protection(Byte SRC, Byte DST, Byte Mfg, Byte Option)
            {
                byte[] _tmp = new byte[2];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 4;
                _ID = CommManadger.GetId();
                _CMD = 0x24;

                _tmp[0] = Option;
                _tmp[1] = Mfg;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            /// <summary>
            /// AFI lock with UID, command 0x17. Option is the only fixed byte, so the UID sits at
            /// indices 1 to 8. The payload is 9 bytes and LENL is 11. Its UID-less overload is
            /// formatForLock_AFI(SRC, DST, Option) further down.
            /// </summary>
            public void formatForLock_AFI(Byte SRC, Byte DST, UInt64 UID, Byte Option)
            {
                byte[] _tmp = new byte[9];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 11;
                _ID = CommManadger.GetId();
                _CMD = 0x17;

                _tmp[0] = Option;
                _tmp[8] = (byte)(UID >> 56);
                _tmp[7] = (byte)(UID >> 48);
                _tmp[6] = (byte)(UID >> 40);
                _tmp[5] = (byte)(UID >> 32);
                _tmp[4] = (byte)(UID >> 24);
                _tmp[3] = (byte)(UID >> 16);
                _tmp[2] = (byte)(UID >> 8);
                _tmp[1] = (byte)UID;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            /// <summary>
            /// Select frame, command 0x14. It exists only in the UID form: Option followed by the
            /// UID at 1 to 8, with LENL 11.
            /// </summary>
            public void formatForSelect(Byte SRC, Byte DST, UInt64 UID, Byte Option)
            {
                byte[] _tmp = new byte[9];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 11;
                _ID = CommManadger.GetId();
                _CMD = 0x14;

                _tmp[0] = Option;
                _tmp[8] = (byte)(UID >> 56);
                _tmp[7] = (byte)(UID >> 48);
                _tmp[6] = (byte)(UID >> 40);
                _tmp[5] = (byte)(UID >> 32);
                _tmp[4] = (byte)(UID >> 24);
                _tmp[3] = (byte)(UID >> 16);
                _tmp[2] = (byte)(UID >> 8);
                _tmp[1] = (byte)UID;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
            /// <summary>
            /// Stay-quiet frame, command 0x13. It has the same nine-byte Option plus UID layout as
            /// formatForSelect and also has no UID-less overload.
            /// </summary>
            public void formatForStay_Quiet(Byte SRC, Byte DST, UInt64 UID, Byte Option)
            {
                byte[] _tmp = new byte[9];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 11;
                _ID = CommManadger.GetId();
                _CMD = 0x13;

                _tmp[0] = Option;
                _tmp[8] = (byte)(UID >> 56);
                _tmp[7] = (byte)(UID >> 48);
                _tmp[6] = (byte)(UID >> 40);
                _tmp[5] = (byte)(UID >> 32);
                _tmp[4] = (byte)(UID >> 24);
                _tmp[3] = (byte)(UID >> 16);
                _tmp[2] = (byte)(UID >> 8);
                _tmp[1] = (byte)UID;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            /// <summary>
            /// Reset-to-ready frame with UID, command 0x15. The payload is Option and the UID at 1
            /// to 8, with LENL 11.
            /// </summary>
            public void formatForReset_To_Ready(Byte SRC, Byte DST, UInt64 UID, Byte Option)
            {
                byte[] _tmp = new byte[9];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 11;
                _ID = CommManadger.GetId();
                _CMD = 0x15;

                _tmp[0] = Option;
                _tmp[8] = (byte)(UID >> 56);
                _tmp[7] = (byte)(UID >> 48);
                _tmp[6] = (byte)(UID >> 40);
                _tmp[5] = (byte)(UID >> 32);
                _tmp[4] = (byte)(UID >> 24);
                _tmp[3] = (byte)(UID >> 16);
                _tmp[2] = (byte)(UID >> 8);
                _tmp[1] = (byte)UID;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
            /// <summary>
            /// UID-less 0x15 frame. The payload is the single Option byte, so LENL is 1 + 2 = 3.
            /// </summary>
            public void formatForReset_To_Ready(Byte SRC, Byte DST, Byte Option)
            {
                byte[] _tmp = new byte[1];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 3;
                _ID = CommManadger.GetId();
                _CMD = 0x15;

                _tmp[0] = Option;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            /// <summary>
            /// UID-less companion of the 0x17 AFI lock. The payload is a single Option byte with
            /// LENL 3.
            /// </summary>
            public void formatForLock_AFI(Byte SRC, Byte DST, Byte Option)
            {
                byte[] _tmp = new byte[1];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 3;
                _ID = CommManadger.GetId();
                _CMD = 0x17;

                _tmp[0] = Option;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            /// <summary>
            /// DSFID lock with UID, command 0x19. It uses the nine-byte Option plus UID layout with
            /// LENL 11.
            /// </summary>
            public void formatForLock_DSFID(Byte SRC, Byte DST, UInt64 UID, Byte Option)
            {
                byte[] _tmp = new byte[9];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 11;
                _ID = CommManadger.GetId();
                _CMD = 0x19;

                _tmp[0] = Option;
                _tmp[8] = (byte)(UID >> 56);
                _tmp[7] = (byte)(UID >> 48);
                _tmp[6] = (byte)(UID >> 40);
                _tmp[5] = (byte)(UID >> 32);
                _tmp[4] = (byte)(UID >> 24);
                _tmp[3] = (byte)(UID >> 16);
                _tmp[2] = (byte)(UID >> 8);
                _tmp[1] = (byte)UID;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
            /// <summary>
            /// UID-less 0x19 frame. The payload is only the Option byte, so LENL is 3.
            /// </summary>
            public void formatForLock_DSFID(Byte SRC, Byte DST, Byte Option)
            {
                byte[] _tmp = new byte[1];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 3;
                _ID = CommManadger.GetId();
                _CMD = 0x19;

                _tmp[0] = Option;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
            /// <summary>
            /// Info request with UID, command 0x1A. The first payload byte comes from the FLag
            /// parameter, in the position other builders fill with Option. The UID follows at 1 to
            /// 8, with LENL 11.
            /// </summary>
            public void formatForGetInfo(Byte SRC, Byte DST, UInt64 UID, Byte FLag)
            {
                byte[] _tmp = new byte[9];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 11;
                _ID = CommManadger.GetId();
                _CMD = 0x1A;

                _tmp[0] = FLag;
                _tmp[8] = (byte)(UID >> 56);
                _tmp[7] = (byte)(UID >> 48);
                _tmp[6] = (byte)(UID >> 40);
                _tmp[5] = (byte)(UID >> 32);
                _tmp[4] = (byte)(UID >> 24);
                _tmp[3] = (byte)(UID >> 16);
                _tmp[2] = (byte)(UID >> 8);
                _tmp[1] = (byte)UID;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
            /// <summary>
            /// UID-less 0x1A request. The single payload byte is taken from Option, so LENL is 3.
            /// </summary>
            public void formatForGetInfo(Byte SRC, Byte DST, Byte Option)
            {
                byte[] _tmp = new byte[1];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 3;
                _ID = CommManadger.GetId();
                _CMD = 0x1A;

                _tmp[0] = Option;
                _Data = _tmp;

                CRCTool crcTap8 = new CRCTool();
                crcTap8.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crcTap8.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }
        }

    }
}
