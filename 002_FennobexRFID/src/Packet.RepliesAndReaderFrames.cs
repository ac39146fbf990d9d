/*
 * Decodes replies from the reader that are held in _Data, and builds the outgoing command frames,
 * as members of the nested Packet class. The extract methods treat _Data[0] as the acknowledge
 * code. They read the payload from index 1 only when that byte equals OperationSuccessful;
 * otherwise they return zero, null or an error-coded value. The format methods set the frame
 * fields in a fixed order: direction, start marker, addresses, length, an identifier from
 * CommManadger.GetId, command and, where there is one, payload. They then compute a CRC8-CCITT
 * through getByteArrayForCRC and set the end marker last. Multi-byte values are little-endian,
 * except the 16-bit EEPROM and pot values, which are sent high byte first.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using Communication.IO.Tools;
using System.Diagnostics;

namespace Fennobex.RFID {
//--------------------- Class -----------------------------
    public partial class ConIDHF {

        public partial class Packet {

            // =======================METHODS =======================================

            //-------------- Extracting function pour Status ---------------------

            public Acknldg extractErrorCode()
            {
                // Returns the first reply byte cast to Acknldg. A null or empty _Data yields
                // RWMRepError, so a missing reply maps to a code of its own rather than throwing.
                // Both inner branches give the same value for a success byte.
                if (_Data != null)
                {
                    if (_Data.Length > 0)
                    {
                        if (_Data[0] == Convert.ToByte(Acknldg.OperationSuccessful))
                        {
                            return Acknldg.OperationSuccessful;    
                        }//end if
                        else
                        {
                            return (Acknldg)_Data[0];
                        }
                    }//end if
                    else
                    {
                        return Acknldg.RWMRepError;
                    }

                }//end if
                else
                {
                    return Acknldg.RWMRepError;
                }
            }//end function


            /// <summary>
            /// Decodes the tag list of a Status reply into one TAG per record. The layout is:
            /// _Data[0] ack, _Data[1] record count, then fixed-size records from index 2. The
            /// record size is inferred from the total length. If the length equals count*8+2, the
            /// records are 8-byte LF records; otherwise 12-byte records are assumed. Returns null
            /// on a failure ack, on null _Data, or when any index runs past the reply.
            /// </summary>
            public TAG[] extractStatusData()
            {
                TAG[] tabTag= null;
                int count;
                int i;


                if (_Data != null)
                {

                    try
                    {
                        // An empty _Data throws here; the catch below handles it and returns null.
                        if (_Data[0] == Convert.ToByte(Acknldg.OperationSuccessful))
                        {
                            // count is a single byte, so at most 255 records. A count of 0 yields
                            // an empty array in either branch, not null.
                            count = _Data[1];
                            // The array is allocated before any record is read. If a later index
                            // throws, the partly filled array is dropped, because the catch
                            // returns null.
                            tabTag = new TAG[count];

                            //Version 1.0.3
                            // Solo per LF, UID con 4 Byte
                            if ((count * 8 + 2) == _Data.Length)
                            {
                                // Example: a count of 2 and an 18-byte reply (2*8+2) select this
                                // branch. Record 1 starts at index 10, its UID is bytes 10..13 and
                                // its RSSI is byte 16. Offsets 4, 5 and 7 within each 8-byte
                                // record are not read.
                                for (i = 0; i < count; i++)
                                {
                                    // LF tags get fixed geometry and type (B128 blocks of b16,
                                    // type LF); nothing in the record is read for these three
                                    // fields.
                                    tabTag[i] = new TAG();
                                    // Creazione UID
                                    tabTag[i].UID = 0;

                                    // The UID is built little-endian from four bytes: 0x78, 0x56,
                                    // 0x34, 0x12 give 0x12345678, and the upper four UID bytes
                                    // stay zero.
                                    tabTag[i].UID += _Data[i * 8 + 2];
                                    tabTag[i].UID += (((ulong)_Data[i * 8 + 3]) << 8);
                                    tabTag[i].UID += (((ulong)_Data[i * 8 + 4]) << 16);
                                    tabTag[i].UID += (((ulong)_Data[i * 8 + 5]) << 24);

                                    // RSSI
                                    tabTag[i].RSSI = _Data[i * 8 + 8];

                                    // Bloc size
                                    tabTag[i].NbBlock = TAG.BlocNumber.B128;

                                    // TAG Size
                                    tabTag[i].NbBit = TAG.NbBitsPerBloc.b16;

                                    // TAG Type
                                    tabTag[i].TAGtype = TAG.Type.LF;
                                }
                            }
                            else
                            {
                                // The 12-byte record layout, relative to i*12+2, is: offsets 0..7
                                // UID little-endian, 8 DSFID, 9 packed size byte, 10 tag type, 11
                                // RSSI. No length check is made. A reply shorter than 2+count*12
                                // bytes throws IndexOutOfRangeException, and the catch returns
                                // null. For example, a count of 1 needs at least 14 bytes.
                                for (i = 0; i < count; i++)
                                {

                                    tabTag[i] = new TAG();

                                    // Creazione UID
                                    tabTag[i].UID = 0;

                                    // Eight bytes are added little-endian, so the byte at i*12+9
                                    // becomes the top byte of the 64-bit UID, which the mask test
                                    // below inspects.
                                    tabTag[i].UID += _Data[i * 12 + 2];
                                    tabTag[i].UID += (((ulong)_Data[i * 12 + 3]) << 8);
                                    tabTag[i].UID += (((ulong)_Data[i * 12 + 4]) << 16);
                                    tabTag[i].UID += (((ulong)_Data[i * 12 + 5]) << 24);
                                    tabTag[i].UID += (((ulong)_Data[i * 12 + 6]) << 32);
                                    tabTag[i].UID += (((ulong)_Data[i * 12 + 7]) << 40);
                                    tabTag[i].UID += (((ulong)_Data[i * 12 + 8]) << 48);
                                    tabTag[i].UID += (((ulong)_Data[i * 12 + 9]) << 56);

                                    // DSFID
                                    tabTag[i].DSFID = _Data[i * 12 + 10];

                                    // RSSI
                                    tabTag[i].RSSI = _Data[i * 12 + 13];

                                    // Bit size
                                    int bitsize = _Data[i * 12 + 11] & 15;
                                    // The low nibble of the packed byte selects bits per block. A
                                    // packed byte of 0x21 gives bitsize 1, so b16. Values 4 to 15
                                    // fall back to b32.
                                    switch (bitsize)
                                    {
                                        case 0:
                                            tabTag[i].NbBit = TAG.NbBitsPerBloc.b8;
                                            break;
                                        case 1:
                                            tabTag[i].NbBit = TAG.NbBitsPerBloc.b16;
                                            break;
                                        case 2:
                                            tabTag[i].NbBit = TAG.NbBitsPerBloc.b32;
                                            break;
                                        case 3:
                                            tabTag[i].NbBit = TAG.NbBitsPerBloc.b64;
                                            break;
                                        default:
                                            tabTag[i].NbBit = TAG.NbBitsPerBloc.b32;
                                            break;

                                    }// end switch

                                    // Bloc size
                                    switch ((_Data[i * 12 + 11] & 0xF0) >> 4)
                                    {

                                        // The high nibble of the same packed byte selects the
                                        // block count: 0x21 shifts down to 2 and gives B128. Codes
                                        // 0 through 0xd each map to a value, and 0xe and 0xf fall
                                        // back to B256.
                                        case 0:
                                            tabTag[i].NbBlock = TAG.BlocNumber.B32;
                                            break;
                                        case 1:
                                            tabTag[i].NbBlock = TAG.BlocNumber.B64;
                                            break;
                                        case 2:
                                            tabTag[i].NbBlock = TAG.BlocNumber.B128;
                                            break;
                                        case 3:
                                            tabTag[i].NbBlock = TAG.BlocNumber.B256;
                                            break;
                                        case 4:
                                            tabTag[i].NbBlock = TAG.BlocNumber.B40;
                                            break;
                                        case 5:
                                            tabTag[i].NbBlock = TAG.BlocNumber.B28;
                                            break;
                                        case 6:
                                            tabTag[i].NbBlock = TAG.BlocNumber.B8;
                                            break;
                                        case 7:
                                            tabTag[i].NbBlock = TAG.BlocNumber.B56;
                                            break;
                                        case 8:
                                            tabTag[i].NbBlock = TAG.BlocNumber.B248;
                                            break;
                                        case 9:
                                            tabTag[i].NbBlock = TAG.BlocNumber.B52;
                                            break;
                                        case 0xa:
                                            tabTag[i].NbBlock = TAG.BlocNumber.B0;
                                            break;
                                        case 0xb:
                                            tabTag[i].NbBlock = TAG.BlocNumber.B9;
                                            break;
                                        case 0xc:
                                            tabTag[i].NbBlock = TAG.BlocNumber.B250;
                                            break;
                                        case 0xd:
                                            tabTag[i].NbBlock = TAG.BlocNumber.B79;
                                            break;

                                        default:
                                            tabTag[i].NbBlock = TAG.BlocNumber.B256;
                                            break;

                                    }// end switch


                                    // TAG type
                                    switch (_Data[i * 12 + 12])
                                    {
                                        // Only type byte 8 gives FRAM; 7, 4, 2 and every other
                                        // value give RAM.
                                        case 7: // slix sl2
                                            tabTag[i].TAGtype = TAG.Type.RAM;
                                            break;

                                        case 4: // standard ISO
                                            tabTag[i].TAGtype = TAG.Type.RAM;
                                            break;

                                        case 2:// Tag-it ISO
                                            tabTag[i].TAGtype = TAG.Type.RAM;
                                            break;
                                        case 8:
                                            tabTag[i].TAGtype = TAG.Type.FRAM;
                                            break;

                                        default:
                                            tabTag[i].TAGtype = TAG.Type.RAM;
                                            break;
                                    }// end switch

                                    // STMicro
                                    if ((tabTag[i].UID & 0xE004011800000000) == 0xE004010800000000)
                                    {
                                        // Only the masked bits are compared. In UID byte 4 (bits
                                        // 32..39) the mask keeps 0x18 and requires 0x08, so bit 35
                                        // must be set and bit 36 clear. A UID whose top four bytes
                                        // are E0 04 01 08 matches, and one with E0 04 01 18 does
                                        // not. On a match, the block count from the packed byte is
                                        // replaced by B79.
                                        tabTag[i].NbBlock = TAG.BlocNumber.B79;
                                    }


                                }// end for
                            }
                        }// end if
                        else
                        {
                            // Si la réponse contient une valeur, on a une erreur.
                            Trace.WriteLine(" extractStatusData ERROR CODE from RWM" + _SRC.ToString());
                        }// end else

                        // Reached on success and after a failure ack alike. After a failure ack
                        // tabTag was never allocated, so the caller gets null.
                        return tabTag;

                    }// end try
                    catch
                    {
                        // Any out-of-range index lands here. The whole frame from getByteArray is
                        // traced with each byte formatted as X02, so a byte of 10 prints as 0A,
                        // before null is returned.
                        Trace.WriteLine("extractStatusData ERROR during Status decoding ");

                        string PrintStatusPacket = "";
                        byte[] aTest;
                        aTest = getByteArray();
                        for (int u = 0; u < aTest.Length; u++)
                        {
                            PrintStatusPacket += " " + aTest[u].ToString("X02");
                        }
                        Trace.WriteLine("Data received: " + PrintStatusPacket);

                        return null;
                    }//end catch

                }// end if
                else
                {
                    // Null _Data is traced and reported the same way as a decoding failure, with a
                    // null result.
                    Trace.WriteLine("extractStatusData ERROR No data");
                    return null;
                }
            }//end function

            /// <summary>
            /// Decodes only the record at position index of a Status reply, using the same length
            /// test and record offsets as extractStatusData. index is not checked against the count
            /// byte. An index whose bytes lie past the reply throws, and the catch returns null. An
            /// index beyond count is not rejected as long as its bytes exist. Null _Data and a
            /// failure ack also give null.
            /// </summary>
            public TAG extractStatusDataTag(byte index)
            {
                TAG oneTag = null;
                int count;


                if (_Data != null)
                {

                    try
                    {
                        if (_Data[0] == Convert.ToByte(Acknldg.OperationSuccessful))
                        {
                            count = _Data[1];

                            //Version 1.0.3
                            // Solo per LF, UID con 4 Byte
                            if ((count * 8 + 2) == _Data.Length)
                            {
                                // LF example: index 3 reads the UID from bytes 26..29 and the RSSI
                                // from byte 32.
                                oneTag = new TAG();
                                // Creazione UID
                                oneTag.UID = 0;

                                oneTag.UID += _Data[index * 8 + 2];
                                oneTag.UID += (((ulong)_Data[index * 8 + 3]) << 8);
                                oneTag.UID += (((ulong)_Data[index * 8 + 4]) << 16);
                                oneTag.UID += (((ulong)_Data[index * 8 + 5]) << 24);

                                // RSSI
                                oneTag.RSSI = _Data[index * 8 + 8];

                                // Bloc size
                                oneTag.NbBlock = TAG.BlocNumber.B128;

                                // TAG Size
                                oneTag.NbBit = TAG.NbBitsPerBloc.b16;

                                // TAG Type
                                oneTag.TAGtype = TAG.Type.LF;
                            }
                            else
                            {
                                // 12-byte example: index 1 reads the UID from bytes 14..21, the
                                // DSFID from 22, the packed size byte from 23, the type from 24
                                // and the RSSI from 25.
                                oneTag = new TAG();

                                // Creazione UID
                                oneTag.UID = 0;

                                oneTag.UID += _Data[index * 12 + 2];
                                oneTag.UID += (((ulong)_Data[index * 12 + 3]) << 8);
                                oneTag.UID += (((ulong)_Data[index * 12 + 4]) << 16);
                                oneTag.UID += (((ulong)_Data[index * 12 + 5]) << 24);
                                oneTag.UID += (((ulong)_Data[index * 12 + 6]) << 32);
                                oneTag.UID += (((ulong)_Data[index * 12 + 7]) << 40);
                                oneTag.UID += (((ulong)_Data[index * 12 + 8]) << 48);
                                oneTag.UID += (((ulong)_Data[index * 12 + 9]) << 56);


                                // DSFID
                                oneTag.DSFID = _Data[index * 12 + 10];

                                // RSSI
                                oneTag.RSSI = _Data[index * 12 + 13];

                                // Bit size
                                int bitsize = _Data[index * 12 + 11] & 15;
                                // The low nibble gives bits per block; values 4 to 15 fall back to
                                // b64 in this method.
                                switch (bitsize)
                                {
                                    case 0:
                                        oneTag.NbBit = TAG.NbBitsPerBloc.b8;
                                        break;
                                    case 1:
                                        oneTag.NbBit = TAG.NbBitsPerBloc.b16;
                                        break;
                                    case 2:
                                        oneTag.NbBit = TAG.NbBitsPerBloc.b32;
                                        break;
                                    case 3:
                                        oneTag.NbBit = TAG.NbBitsPerBloc.b64;
                                        break;
                                    default:
                                        oneTag.NbBit = TAG.NbBitsPerBloc.b64;
                                        break;

                                }// end switch

                                // Bloc size
                                int blocsize = (_Data[index * 12 + 11] & 0xF0) >> 4;
                                // The high nibble gives the block count. Only codes 0 to 6 are
                                // mapped in this method, and every higher code gives B256. The UID
                                // mask test below can still replace the result with B79.
                                switch (blocsize)
                                {

                                    case 0:
                                        oneTag.NbBlock = TAG.BlocNumber.B32;
                                        break;
                                    case 1:
                                        oneTag.NbBlock = TAG.BlocNumber.B64;
                                        break;
                                    case 2:
                                        oneTag.NbBlock = TAG.BlocNumber.B128;
                                        break;
                                    case 3:
                                        oneTag.NbBlock = TAG.BlocNumber.B256;
                                        break;
                                    case 4:
                                        oneTag.NbBlock = TAG.BlocNumber.B40;
                                        break;
                                    case 5:
                                        oneTag.NbBlock = TAG.BlocNumber.B28;
                                        break;
                                    case 6:
                                        oneTag.NbBlock = TAG.BlocNumber.B8;
                                        break;

                                    default:
                                        oneTag.NbBlock = TAG.BlocNumber.B256;
                                        break;

                                }// end switch


                                // TAG type
                                byte type = _Data[index * 12 + 12];
                                // Type byte 8 gives FRAM; every other value, including 4 and 7,
                                // gives RAM.
                                switch (type)
                                {
                                    case 4: // standard ISO
                                        oneTag.TAGtype = TAG.Type.RAM;
                                        break;

                                    case 7: // slix sl2
                                        oneTag.TAGtype = TAG.Type.RAM;
                                        break;
                                    case 8:
                                        oneTag.TAGtype = TAG.Type.FRAM;
                                        break;

                                    default:
                                        oneTag.TAGtype = TAG.Type.RAM;
                                        break;
                                }// end switch

                                // STMicro
                                if ((oneTag.UID & 0xE004011800000000) == 0xE004010800000000)
                                {
                                    // Same UID mask test and B79 override as in extractStatusData.
                                    oneTag.NbBlock = TAG.BlocNumber.B79;
                                }

                            }// end else 
                        }// end status ok

                        // null when the ack is not success, because oneTag is created only in the
                        // success branch.
                        return oneTag;

                    }// end try
                    catch
                    {
                        return null;
                    }//end catch

                }// end if
                else
                {
                    return null;
                }
            }//end function


            /// <summary>
            /// Returns the count byte _Data[1] of a successful Status reply without checking that
            /// the records follow it. A failure ack, null _Data, or a reply too short to index (the
            /// catch) all give 0, so a result of 0 does not tell "no tags" from an error.
            /// </summary>
            public byte extractStatusNumberOfTag()
            {
                byte numberTag = 0;

                if (_Data != null)
                {

                    try
                    {
                        if (_Data[0] == Convert.ToByte(Acknldg.OperationSuccessful))
                        {
                            numberTag = _Data[1];
                        }// end if

                        return numberTag;

                    }// end try
                    catch
                    {
                        return 0;
                    }//end catch

                }// end if
                else
                {
                    return 0;
                }
            }//end function

            /// <summary>
            /// Decodes the version reply: firmware major, minor and build come from bytes 1..3, and
            /// the reader type byte from 4. A failure ack copies _Data[0] into AckCode. With null
            /// _Data no field is set here, and tmp is returned as constructed.
            /// </summary>
            public Info extractInfoData()
            {
                Info tmp;
                tmp = new Info();

                // The try also covers an empty _Data: _Data[0] throws and the catch reports
                // RWMRepError.
                try
                {

                    if (_Data != null)
                    {

                        if (_Data[0] == Convert.ToByte(Acknldg.OperationSuccessful))
                        {
                            // Error Code
                            tmp.AckCode = Acknldg.OperationSuccessful;

                            //Version 1.0.3
                            //version
                            tmp.FW.Major = _Data[1];
                            // A short success reply fails part-way. With 3 bytes, Major and Minor
                            // are already set when _Data[3] throws. The catch then overwrites
                            // AckCode with RWMRepError, and those two fields keep their values.
                            tmp.FW.Minor = _Data[2];
                            tmp.FW.Build = _Data[3];


                            // RWM Type HF or LF
                            tmp.Type = _Data[4];

                        }// end if
                        else
                        {
                            // Si la réponse contient une valeur, on a une erreur.
                            tmp.AckCode = (Acknldg)_Data[0];


                        }// end else
                    }// end if data

                    return tmp;

                }// end try
                catch
                {
                    // a reply too short for the version and type fields
                    tmp.AckCode = Acknldg.RWMRepError;
                    return tmp;
                }
            }//end function


            //------------------ Extracting function pour GetEeprom Data ---------------------------

            /// <summary>
            /// Function extracting the data from the packet.
            /// It's specific for the Packet out of methode GetEEPROM
            /// </summary>
            public UInt16 extractGetRWMEeepromData()
            {

                // Reads a 16-bit EEPROM word high byte first: 0x12, 0x34 give 0x1234 (4660), the
                // order formatForSetEEPROM writes. A failure ack or null _Data returns 0, which
                // looks the same as a stored zero. There is no try, so an empty or too-short reply
                // throws to the caller.
                if (_Data != null)
                {
                    if (_Data[0] == Convert.ToByte(Acknldg.OperationSuccessful))
                    {
                        return (UInt16)(((byte)_Data[1] * 256) + (byte)_Data[2]);
                    }// end if data= OK
                    else
                    {
                        return 0;
                    }
                }// end if not null
                else
                {
                    return 0;
                }
            }//end function

            /// <summary>
            /// Reads the reader's 32-bit UID little-endian from bytes 1..4: 0x0D, 0x0C, 0x0B, 0x0A
            /// give 0x0A0B0C0D, the order formatForSetRWMUID writes. A failure ack or null _Data
            /// returns 0. A reply shorter than 5 bytes throws to the caller.
            /// </summary>
            public UInt32 extractGetRWMUID()
            {
                if (_Data != null)
                {
                    if (_Data[0] == Convert.ToByte(Acknldg.OperationSuccessful))
                    {
                        // Each byte is at most 255, so the top product is at most 0xFF000000 and
                        // the sum fits in UInt32.
                        return (UInt32)((((UInt32)_Data[4]) * 256 * 256 * 256) +
                                        (((UInt32)_Data[3]) * 256 * 256) +
                                        (((UInt32)_Data[2]) * 256) +
                                        ((UInt32)_Data[1]));
                    }// end if data= OK
                    else
                    {
                        return 0;
                    }
                }// end if not null
                else
                {
                    return 0;
                }
            }//end function

            /// <summary>
            /// Unlike the EEPROM word, this value is little-endian: _Data[1] is the low byte, so
            /// 0x34, 0x12 give 0x1234. A failure ack or null _Data returns 0, and a short reply
            /// throws to the caller.
            /// </summary>
            public UInt16 extractGetRandomNumber()
            {

                if (_Data != null)
                {
                    if (_Data[0] == Convert.ToByte(Acknldg.OperationSuccessful))
                    {
                        return (UInt16)((((byte)_Data[2]) * 256) + ((byte)_Data[1]));
                    }// end if data= OK
                    else
                    {
                        return 0;
                    }
                }// end if not null
                else
                {
                    return 0;
                }
            }//end function


            //------------------ Extracting function pour AdressMode Data ---------------------------

            /// <summary>
            /// Function extracting the data from the packet.
            /// It's specific for the Packet out of methode GetAdressMode
            /// </summary>
            public byte extractGetAdressModeData()
            {
                // Returns the single payload byte _Data[1] of a successful reply, and 0 otherwise.
                // A value of 0 therefore cannot be told apart from a failure by this result alone.
                if (_Data != null)
                {
                    if (_Data[0] == Convert.ToByte(Acknldg.OperationSuccessful))
                    {
                        return (byte)_Data[1];
                    }// end if data= OK
                    else
                    {
                        return 0;
                    }
                }// end if not null
                else
                {
                    return 0;
                }
            }//end function


            /// <summary>
            /// Function extracting the data from the packet.
            /// It's specific for the Packet out of methode GetAdress
            /// </summary>
            public byte extractGetAdressData()
            {
                // Same one-byte rule as extractGetAdressModeData: _Data[1] on success, 0 on a
                // failure ack or null _Data, and an exception if the reply has fewer than two
                // bytes.
                if (_Data != null)
                {
                    if (_Data[0] == Convert.ToByte(Acknldg.OperationSuccessful))
                    {
                        return (byte)_Data[1];
                    }// end if data= OK
                    else
                    {
                        return 0;
                    }
                }// end if not null
                else
                {
                    return 0;
                }
            }//end function


            /// <summary>
            /// Function extracting the data from the packet.
            /// It's specific for the Packet out of methode GetMagFieldData
            /// </summary>
            public byte extractGetMagFieldData()
            {
                // Same one-byte rule as the two address extractors; a failure also yields 0.
                if (_Data != null)
                {
                    if (_Data[0] == Convert.ToByte(Acknldg.OperationSuccessful))
                    {
                        return (byte)_Data[1];
                    }// end if data= OK
                    else
                    {
                        return 0;
                    }
                }// end if not null
                else
                {
                    return 0;
                }
            }//end function

            //------------------ Extracting function pour Information Data ---------------------------
            /// <summary>
            /// Function extracting the data from the packet.
            /// It's specific for the Packet out of methode RWMGetInfo
            /// </summary>
            public GetInfo extractGetInfoData()
            {
                // Decodes the info reply. The layout is: flag at 1, UID little-endian at 2..9,
                // DSFID 10, AFI 11, block count 12, block size 13, IC reference 14. A complete
                // success reply therefore has at least 15 bytes. Null or empty _Data and failure
                // acks set only AckCode.
                GetInfo tmp;
                tmp = new GetInfo();

                if (_Data != null)
                {
                    if (_Data.Length > 0)
                    {

                        if (_Data[0] == Convert.ToByte(Acknldg.OperationSuccessful))
                        {
                            // Error Code
                            tmp.AckCode = Acknldg.OperationSuccessful;

                            // Flag
                            tmp.UID = 0;
                            // The try guards only the payload reads. A success reply shorter than
                            // 15 bytes keeps the fields decoded before the missing index, and
                            // AckCode is switched to RWMRepError. For example, with 11 bytes,
                            // Flag, UID and DSFID are set, and reading AFI at index 11 throws.
                            try
                            {
                                tmp.Flag = (byte)_Data[1];
                                tmp.UID += (byte)_Data[2];
                                tmp.UID += (((ulong)_Data[3]) << 8);
                                tmp.UID += (((ulong)_Data[4]) << 16);
                                tmp.UID += (((ulong)_Data[5]) << 24);
                                tmp.UID += (((ulong)_Data[6]) << 32);
                                tmp.UID += (((ulong)_Data[7]) << 40);
                                tmp.UID += (((ulong)_Data[8]) << 48);
                                tmp.UID += (((ulong)_Data[9]) << 56);

                                // DSFID
                                tmp.DSFID = (byte)_Data[10];

                                // AFI
                                tmp.AFI = (byte)_Data[11];

                                // NumbersOfBlocs
                                tmp.NbBloc = (byte)_Data[12];

                                // Blocs Size
                                tmp.BSize = (byte)_Data[13];

                                // ICReference
                                tmp.ICRef = (byte)_Data[14];
                            }
                            catch
                            {
                                tmp.AckCode = Acknldg.RWMRepError;
                            }

                        }// end if OK
                        else
                        {
                            // Si la réponse contient une valeur, on a une erreur.
                            tmp.AckCode = (Acknldg)_Data[0];
                        }// end else
                    }// end if data lenght > 0
                    else
                    {
                        tmp.AckCode = Acknldg.RWMRepError;
                    }
                }// end if data
                else
                {
                    tmp.AckCode = Acknldg.RWMRepError;
                }

                return tmp;
            }//end function



            //------------------ Extracting function pour Read data = ok ---------------------------

            /// <summary>
            /// Function extracting the data from the packet.
            /// It's specific for the Packet out of methode read data
            /// </summary>
            public Data extractReadData()
            {
                // Data is a value type used without new, so every path must assign AckCode before
                // the return to satisfy definite assignment. TabData stays null except on success.
                Data tmp;
                tmp.TabData = null;

                if (_Data != null)
                {
                    if (_Data.Length > 0)
                    {
                        if ((_Data[0] == Convert.ToByte(Acknldg.OperationSuccessful)))
                        {
                            // Error Code
                            tmp.AckCode = Acknldg.OperationSuccessful;

                            // Copies the payload after the ack byte. A 1-byte success reply gives
                            // an empty array; a 9-byte reply gives 8 data bytes.
                            byte[] arrByte = new byte[_Data.Length - 1];
                            for (int i = 0; i < arrByte.Length; i++)
                                arrByte[i] = (byte)_Data[i + 1];

                            tmp.TabData = arrByte;

                        }// end if
                        else
                        {
                            // Si la réponse contient une valeur, on a une erreur.
                            tmp.AckCode = (Acknldg)_Data[0];
                        }// end else
                    }// end if data lenght > 0
                    else
                    {
                        tmp.AckCode = Acknldg.RWMRepError;
                    }
                }// end if data
                else
                {
                    tmp.AckCode = Acknldg.RWMRepError;
                }

                return tmp;
            }//end function


            /// <summary>
            /// Same as extractReadData, except that the LFBlockArray_notRead ack is also accepted.
            /// In that case its payload is copied and AckCode is reported as OperationSuccessful,
            /// so callers do not see the original code.
            /// </summary>
            public Data extractReadDataLF()
            {
                Data tmp;
                tmp.TabData = null;

                if (_Data != null)
                {
                    if (_Data.Length > 0)
                    {
                        // Example: a 5-byte reply whose first byte is the LFBlockArray_notRead
                        // code yields a 4-byte TabData and a success AckCode.
                        if ((_Data[0] == Convert.ToByte(Acknldg.OperationSuccessful)) ||
                                (_Data[0] == Convert.ToByte(Acknldg.LFBlockArray_notRead)))
                        {
                            // Error Code
                            tmp.AckCode = Acknldg.OperationSuccessful;

                            byte[] arrByte = new byte[_Data.Length - 1];
                            for (int i = 0; i < arrByte.Length; i++)
                                arrByte[i] = (byte)_Data[i + 1];

                            tmp.TabData = arrByte;

                        }// end if
                        else
                        {
                            // Si la réponse contient une valeur, on a une erreur.
                            tmp.AckCode = (Acknldg)_Data[0];
                        }// end else
                    }// end if data lenght > 0
                    else
                    {
                        tmp.AckCode = Acknldg.RWMRepError;
                    }
                }// end if data
                else
                {
                    tmp.AckCode = Acknldg.RWMRepError;
                }

                return tmp;
            }//end function



            //================== fonctions qui forment une Trame =================================
            /// <summary>
            /// Format a packet for Status Command.
            /// </summary>
            public void formatForStatus(byte SRC, byte DST)
            {
                // Builds a Status request with no payload. In every builder here LENL is the
                // payload length plus two (0 gives 2, 1 gives 3, 3 gives 5, 4 gives 6, 11 gives
                // 13), and LENH stays 0.
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x02;
                // GetId is called once for every frame built, and the identifier is assigned
                // before the CRC is taken.
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Status);
                // Clears any payload left in this Packet by an earlier use.
                _Data = null;

                CRCTool crctool;
                crctool = new CRCTool();
                crctool.Init(CRCTool.CRCCode.CRC8_CCITT);
                // The CRC is taken after the content fields, from getByteArrayForCRC, so any field
                // it reads must already hold its final value. Changing a field afterwards without
                // recomputing leaves a stale checksum. The cast to byte keeps the low 8 bits of
                // the crcbitbybitfast result.
                _CRC = (byte)crctool.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;

            }//end function format the packet Status         




            /// <summary>
            /// Format a packet for RWMSetMagField Command.
            /// </summary>
            public void formatForSetMagField(byte SRC, byte DST, bool MagField)
            {
                // One payload byte: true is sent as 1 and false as 0. LENL 3 follows the
                // payload-plus-two rule.
                byte[] tmp = new byte[1];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x03;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Set_Field);

                if (MagField)
                {
                    tmp[0] = 1;
                }// end if
                else
                {
                    tmp[0] = 0;
                }// end else
                _Data = tmp;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                // Same checksum step as formatForStatus, done after the payload is in place.
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());
                _EOF = cEOF;
            }


            /// <summary>
            /// Format a packet for SetAdress Command.
            /// </summary>
            public void formatForSetAdress(byte SRC, byte DST, byte Adress)
            {
                // The new address is copied unchanged as the only payload byte; no range check is
                // made here.
                byte[] tmp = new byte[1];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x03;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Set_Adresse);
                tmp[0] = Adress;

                _Data = tmp;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }


            /// <summary>
            /// Format a packet for SetAdressMode Command.
            /// </summary>
            public void formatForSetAdressMode(byte SRC, byte DST, byte AdressMode)
            {
                // The mode byte is copied unchanged as the only payload byte.
                byte[] tmp = new byte[1];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x03;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Set_AdresseMode);
                tmp[0] = AdressMode;

                _Data = tmp;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }

            /// <summary>
            /// Format a packet for SetCrcCheck Command.
            /// </summary>
            public void formatForSetCrcCheck(byte SRC, byte DST, byte CrcCheck)
            {
                // The CrcCheck byte is sent as is. The frame that carries it is still checksummed
                // the same way as every other frame built here.
                byte[] tmp = new byte[1];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x03;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Set_CRCMode);
                tmp[0] = CrcCheck;

                _Data = tmp;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }


            /// <summary>
            /// Format a packet for SetBaudRate Command.
            /// </summary>
            public void formatForSetBaudRate(byte SRC, byte DST, byte BaudRate)
            {
                // BaudRate is sent unchanged as one byte; no conversion or range check is done
                // here.
                byte[] tmp = new byte[1];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x03;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Set_BaudRate);
                tmp[0] = BaudRate;

                _Data = tmp;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }



            /// <summary>
            /// Format a packet for SetProtectionMode Command.
            /// </summary>
            public void formatForSetProtectionMode(byte SRC, byte DST, byte AdressMode)
            {
                // The parameter named AdressMode carries the value for Set_ProtectionMode and is
                // copied unchanged.
                byte[] tmp = new byte[1];

                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x03;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Set_ProtectionMode);
                tmp[0] = AdressMode;

                _Data = tmp;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }


            /// <summary>
            /// Format a packet for SleepMode Command.
            /// </summary>
            public void formatForSleepMode(byte SRC, byte DST)
            {
                // Sleep request with no payload, so LENL is 2.
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x02;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Sleep_Mode);
                _Data = null;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }


            /// <summary>
            /// Format a packet for Reset Command.
            /// </summary>
            public void formatForReset(byte SRC, byte DST)
            {
                // Reset request with no payload, so LENL is 2.
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x02;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Reset);
                _Data = null;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }


            /// <summary>
            /// Format a packet for RWMGetMagField Command.
            /// </summary>
            public void formatForGetMagField(byte SRC, byte DST)
            {
                // Request with no payload; extractGetMagFieldData reads the one-byte answer.
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x02;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Get_Field);
                _Data = null;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }



            /// <summary>
            /// Format a packet for GetAdress Command.
            /// </summary>
            public void formatForGetAdress(byte SRC, byte DST)
            {
                // Request with no payload; extractGetAdressData reads the one-byte answer.
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x02;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Get_Adresse);
                _Data = null;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }




            /// <summary>
            /// Format a packet for GetLogicalAdress Command.
            /// </summary>
            public void formatForGetLogicalAdress(byte SRC, byte DST)
            {
                // Request with no payload. No extractor in this file is specific to this reply,
                // but extractErrorCode still gives its ack.
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x02;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Get_Logical_Adresse);
                _Data = null;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }



            /// <summary>
            /// Format a packet for GetAdressMode Command.
            /// </summary>
            public void formatForGetAdressMode(byte SRC, byte DST)
            {
                // Request with no payload; extractGetAdressModeData reads the one-byte answer.
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x02;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Get_AdresseMode);
                _Data = null;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }



            /// <summary>
            /// Format a packet for GetProtectionMode Command.
            /// </summary>
            public void formatForGetProtectionMode(byte SRC, byte DST)
            {
                // Request with no payload, so LENL is 2.
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x02;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Get_ProtectionMode);
                _Data = null;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }



            /// <summary>
            /// Format a packet for GetEEPROM Command.
            /// </summary>
            public void formatForGetEEPROM(byte SRC, byte DST, byte add)
            {
                // The only payload byte is the EEPROM address. The word that comes back is decoded
                // high byte first by extractGetRWMEeepromData.
                byte[] tmp = new byte[1];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x03;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Read_RWM);
                tmp[0] = add;
                _Data = tmp;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }


            /// <summary>
            /// Format a packet for SetEEPROM Command.
            /// </summary>
            public void formatForSetEEPROM(byte SRC, byte DST, byte add, UInt16 data)
            {
                // The payload is the address, then the 16-bit word high byte first: add 0x05 and
                // data 0x1234 give payload 05 12 34 and LENL 5.
                byte[] tmp = new byte[3];

                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x05;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Write_RWM);
                tmp[0] = add;
                tmp[1] = (byte)((data & 0xFF00) >> 8);
                tmp[2] = (byte)(data & 0x00FF);

                _Data = tmp;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }//end function



            /// <summary>
            /// Format a packet for GetRWMPotVal Command.
            /// </summary>
            public void formatForGetRWMPotVal(byte SRC, byte DST)
            {
                // Pot-value read request; LENL 2 declares no payload bytes.
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x02;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Read_POT_VAL);

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }//end function


            /// <summary>
            /// Format a packet for SetRWMPotVal Command.
            /// </summary>
            public void formatForSetRWMPotVal(byte SRC, byte DST, byte add, UInt16 data)
            {
                // Same layout as formatForSetEEPROM (address, high byte, low byte) under the
                // Set_EEPROM_POT_VAL command: data 0x01F4 gives 01 F4 after the address.
                byte[] tmp = new byte[3];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x05;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Set_EEPROM_POT_VAL);
                tmp[0] = add;
                tmp[1] = (byte)((data & 0xFF00) >> 8);
                tmp[2] = (byte)(data & 0x00FF);

                _Data = tmp;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }//end function


            /// <summary>
            /// Format a packet for GetRWMUID Command.
            /// </summary>
            public void formatForGetRWMUID(byte SRC, byte DST)
            {
                // Reader UID request; LENL 2 declares no payload. extractGetRWMUID decodes the
                // 4-byte answer.
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x02;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Read_RWMUID);

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }//end function


            /// <summary>
            /// Format a packet for SetRWMUID Command.
            /// </summary>
            public void formatForSetRWMUID(byte SRC, byte DST, UInt32 data)
            {
                // The payload is the 32-bit value low byte first: 0x0A0B0C0D becomes 0D 0C 0B 0A,
                // the order extractGetRWMUID reads back. LENL is 6.
                byte[] tmp = new byte[4];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x06;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Write_RWMUID);
                tmp[3] = (byte)((data & 0xFF000000) >> 24);
                tmp[2] = (byte)((data & 0x00FF0000) >> 16);
                tmp[1] = (byte)((data & 0x0000FF00) >> 8);
                tmp[0] = (byte)(data & 0x000000FF);

                _Data = tmp;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }//end function



            /// <summary>
            /// Format a packet for RWM Information Command.
            /// </summary>
            public void formatForRwmInfo(byte SRC, byte DST)
            {
                // Information request with no payload, so LENL is 2.
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x02;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.RWM_Info);
                _Data = null;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }//end function



            //**********   Function pour Read Data = ok  *****************
            /// <summary>
            /// Format a packet for Read data Command.
            /// </summary>
            public void formatForRead(byte SRC, byte DST, ulong UID, byte BlocStart, byte NumbersOfBlocs, byte Option)
            {
                // Addressed read with 11 payload bytes: Option, first block, block count, then the
                // 8-byte tag UID low byte first in tmp[3..10]. This is the same order the status
                // decoders use to assemble UIDs. LENL is 13.
                byte[] tmp = new byte[11];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x0D;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Read);
                tmp[0] = Option;
                tmp[1] = BlocStart;
                tmp[2] = NumbersOfBlocs;
                // Each cast to byte keeps the low 8 bits of the shifted value. For UID
                // 0xE004010812345678, tmp[10] gets 0xE0 and tmp[3] gets 0x78.
                tmp[10] = (byte)(UID >> 56);
                tmp[9] = (byte)(UID >> 48);
                tmp[8] = (byte)(UID >> 40);
                tmp[7] = (byte)(UID >> 32);
                tmp[6] = (byte)(UID >> 24);
                tmp[5] = (byte)(UID >> 16);
                tmp[4] = (byte)(UID >> 8);
                tmp[3] = (byte)(UID);

                _Data = tmp;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }//end function



            /// <summary>
            /// Format a packet for LFReadCommand Command.
            /// </summary>
            public void formatForRead(byte SRC, byte DST, byte BlocStart, byte NumbersOfBlocs, byte Option)
            {
                // Overload of the same Read command without a UID: only Option, first block and
                // block count, so 3 payload bytes and LENL 5. Overload resolution picks it when
                // the ulong argument is left out.
                byte[] tmp = new byte[3];
                _INOUT = Sense.OUT;
                _SOF = cSOF;
                _SRC = SRC;
                _DST = DST;
                _LENH = 0x00;
                _LENL = 0x05;
                _ID = CommManadger.GetId();
                _CMD = ((byte)Command.Read);
                tmp[0] = Option;
                tmp[1] = BlocStart;
                tmp[2] = NumbersOfBlocs;

                _Data = tmp;

                CRCTool crc;
                crc = new CRCTool();
                crc.Init(CRCTool.CRCCode.CRC8_CCITT);
                _CRC = (byte)crc.crcbitbybitfast(getByteArrayForCRC());

                _EOF = cEOF;
            }//end function


            //============= End ==============================
        }


    }//end class HF
}//end namespace RFID
