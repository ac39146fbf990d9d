/*
 * Host-side command layer for an RFID reader. Each public command formats one request Packet, sent
 * from the host address stored by Init to the device DST, hands it to CommManadger and blocks
 * until the matching reply arrives or a timeout expires. Every command uses the same handshake:
 * lock the per-ID slot CommManadger.responseSignal[id], enqueue the packet under a lock on
 * SendQueue, Monitor.Wait on the slot, read the reply back from that slot, decode it and release
 * the ID with DisposeId. A timeout is reported as Acknldg.CommWithRWMError rather than thrown.
 * Init must run before any command, since it opens the link and sets the source address each
 * packet carries; most commands come in pairs, with and without a tag UID, and only Read retries.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Hilscher;

namespace Fennobex.RFID
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public partial class ConIDHF
    {
        #region Constants
        private const int STD_WAIT_TIME = 300;
        /// <summary>
        /// Reply timeout in milliseconds for every single-shot command in this class: Monitor.Wait
        /// gives up after 1000 ms and the command then reports CommWithRWMError.
        /// </summary>
        private const int STD_WAIT_TIME_TAG = 1000;
        /// <summary>
        /// Per-attempt timeout in milliseconds used only by Read. With RetryCount = 3, a Read that
        /// never gets a reply blocks for up to 3 × 2000 = 6000 ms before returning
        /// CommWithRWMError.
        /// </summary>
        private const int READ_WAIT_TIME_TAG = 2000;
        private const int WRITE_WAIT_TIME_TAG = 5000;
        private const int READ_WAIT_TIME_TAG_LF = 10000;
        private const int WRITE_WAIT_TIME_TAG_LF = 10000;
        private const byte Max8bits = 0xFF;
        private const byte cSOF = 0x0F;
        private const byte cEOF = 0xF0;
        /// <summary>
        /// Maximum number of send attempts in Read, counted from 1. A reply on any attempt stops
        /// the loop, so between 1 and 3 packets are sent.
        /// </summary>
        private const int RetryCount = 3;
        /// <summary>
        /// Exposes the private cSOF and cEOF byte values by name to callers. The enum's underlying
        /// type is int, so a member must be cast back to byte wherever a byte is expected.
        /// </summary>
        public enum FIELD
        {
            SOF = cSOF,
            EOF = cEOF
        }
        #endregion
        #region Variables
        /// <summary>
        /// Host address set by every Init overload and passed as the sender to each formatFor call.
        /// Before any Init it holds the byte default 0.
        /// </summary>
        private byte _source;
        /// <summary>
        /// Static, so one queue is shared by every ConIDHF instance rather than owned by one
        /// object.
        /// </summary>
        public static Queue<Packet> SendReceiveQueue;
        #endregion
        #region Constructors
        /// <summary>
        /// Does no setup; the connection and the source address both come from one of the Init
        /// overloads.
        /// </summary>
        public ConIDHF()
        {
        }
        #endregion

        #region Initialisation and De-initialisation
        /// <summary>
        /// Init function to initialise in REMOTE mode (RS485)
        /// via commport number
        /// </summary>
        /// <param name="SRC">Source address of host</param>
        /// <param name="BaudRate">Speed of communication for the port</param>
        /// <param name="ComPort">Port number</param>
        /// <returns>True if successful</returns>
        public bool Init(byte SRC, int BaudRate, int ComPort)
        {
            // The address is stored before the link is opened and regardless of the result, so a
            // failed Init still changes the source used by later packets.
            _source = SRC;
            // Returns exactly what CommManadger.Init reports. The bus type is fixed to Rs485 for
            // this numeric-port overload.
            if (CommManadger.Init(BaudRate, ComPort, BusType.Rs485))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Init function to initialise in REMOTE mode (RS485) typical on linux systems
        /// via commport name
        /// </summary>
        /// <param name="SRC">Source address of host</param>
        /// <param name="BaudRate">Speed of communication for the port</param>
        /// <param name="ComPort">Port name, ie. /dev/ttyS1</param>
        /// <returns>True if successful</returns>
        public bool Init(byte SRC, int BaudRate, string ComPort)
        {
            _source = SRC;
            // Same as the numeric overload, but the port is given by name, so a device path can be
            // passed directly.
            if (CommManadger.Init(BaudRate, ComPort, BusType.Rs485))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Init function to initialise Host with specific bus type
        /// </summary>
        /// <param name="SRC">Source address of host</param>
        /// <param name="bus">Bus type 'RS-485' or 'USB' </param>
        /// <returns>True if successful</returns>
        public bool Init(byte SRC, BusType bus)
        {
            _source = SRC;
            // Baud rate and port are both passed as 0. This is the only overload where the caller
            // chooses the bus type; the other two always pass Rs485.
            if (CommManadger.Init(0, 0, bus))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Dispose communication logic
        /// </summary>
        public void Dispose()
        {
            // Closes the link opened by Init; this class holds no other resource of its own to
            // release.
            CommManadger.Close();
        }
        #endregion


        #region CommandSection
        /// <summary>
        /// Sends a write-password command to the tag with this UID. It returns the reader's
        /// acknowledgement, or CommWithRWMError if no reply arrives within STD_WAIT_TIME_TAG. The
        /// steps below are the template that every other command in this class repeats.
        /// </summary>
        public Acknldg WritePassword(byte DST, byte Option, byte Mfg, byte PWID, uint PW, ulong UID)
        {
            //Data_Command
            Acknldg ackCode = Acknldg.OperationSuccessful;
            // A new Packet is built per call. Its ID, read after formatting, selects the reply
            // slot used for the whole exchange.
            Packet pack = new Packet();
            pack.formatForWrite_Password(_source, DST, UID, PW, Mfg, Option, PWID);
            byte id;
            // The ID is copied to a local so that Wait and DisposeId use the same slot index even
            // after pack is reassigned to the reply packet.
            id = pack.ID;
            // The slot object is locked before the request is queued. Pulse requires holding the
            // same lock, so the reply side cannot signal until Monitor.Wait releases it, and a
            // fast reply cannot be signalled before anyone waits. C# evaluates the lock expression
            // once, so the object released at the end is the one locked here, even if the slot has
            // been replaced by the reply.
            lock (CommManadger.responseSignal[pack.ID])
            {
                // SendQueue is shared with the sending side, so the enqueue has its own lock. That
                // lock is held only for the Enqueue, not during the wait.
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                // Wait releases the slot lock while blocking. It returns true only if the slot was
                // pulsed and the lock reacquired within 1000 ms; false means the timeout elapsed.
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    // After the pulse, the slot holds the reply packet, which replaces the request
                    // in pack.
                    pack = CommManadger.responseSignal[id];
                    // Only the acknowledgement is decoded, because this command returns no data.
                    ackCode = pack.extractErrorCode();
                }
                else
                    ackCode = Acknldg.CommWithRWMError;

                // The ID is released on both the reply and the timeout path, still inside the
                // lock, so the slot is freed before the method returns.
                CommManadger.DisposeId(id);
                return ackCode;
            }
        }

        /// <summary>
        /// Same exchange as the UID overload above, but the packet is formatted without a UID.
        /// </summary>
        public Acknldg WritePassword(byte DST, byte Option, byte Mfg, byte PWID, uint PW)
        {
            //Data_Command
            Acknldg ackCode = Acknldg.OperationSuccessful;
            Packet pack = new Packet();
            pack.formatForWrite_Password(_source, DST, PW, Mfg, Option, PWID);
            byte id;
            id = pack.ID;
            lock (CommManadger.responseSignal[pack.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pack = CommManadger.responseSignal[id];
                    ackCode = pack.extractErrorCode();
                }
                else
                    ackCode = Acknldg.CommWithRWMError;

                CommManadger.DisposeId(id);
                return ackCode;
            }
        }

        /// <summary>
        /// Lock-password command for the tag with this UID. It uses the same handshake and 1000 ms
        /// timeout as WritePassword and returns only the decoded acknowledgement.
        /// </summary>
        public Acknldg LockPassword(byte DST, byte Option, byte Mfg, byte PWID, ulong UID)
        {
            //Data_Command
            Acknldg ackCode = Acknldg.OperationSuccessful;
            Packet pack = new Packet();
            pack.formatForLock_Password(_source, DST, UID, Mfg, Option, PWID);
            byte id;
            id = pack.ID;
            lock (CommManadger.responseSignal[pack.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pack = CommManadger.responseSignal[id];
                    ackCode = pack.extractErrorCode();
                }
                else
                    ackCode = Acknldg.CommWithRWMError;

                CommManadger.DisposeId(id);
                return ackCode;
            }
        }

        /// <summary>
        /// UID-less form of LockPassword, with the packet built by the formatForLock_Password
        /// overload that takes no UID.
        /// </summary>
        public Acknldg LockPassword(byte DST, byte Option, byte Mfg, byte PWID)
        {
            //Data_Command
            Acknldg ackCode = Acknldg.OperationSuccessful;
            Packet pack = new Packet();
            pack.formatForLock_Password(_source, DST, Mfg, Option, PWID);
            byte id;
            id = pack.ID;
            lock (CommManadger.responseSignal[pack.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pack = CommManadger.responseSignal[id];
                    ackCode = pack.extractErrorCode();
                }
                else
                    ackCode = Acknldg.CommWithRWMError;

                CommManadger.DisposeId(id);
                return ackCode;
            }
        }

        /// <summary>
        /// Sends page number PgNum with the lock-page-protection command to the tag with this UID.
        /// A timeout yields CommWithRWMError; otherwise the reply's error code is returned.
        /// </summary>
        public Acknldg LockPageProtection(byte DST, byte Option, byte Mfg, byte PgNum, ulong UID)
        {
            //Data_Command
            Acknldg ackCode = Acknldg.OperationSuccessful;
            Packet pack = new Packet();
            pack.formatForLock_Page_Protection(_source, DST, UID, Mfg, Option, PgNum);
            byte id;
            id = pack.ID;
            lock (CommManadger.responseSignal[pack.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pack = CommManadger.responseSignal[id];
                    ackCode = pack.extractErrorCode();
                }
                else
                    ackCode = Acknldg.CommWithRWMError;

                CommManadger.DisposeId(id);
                return ackCode;
            }
        }

        /// <summary>
        /// UID-less form of LockPageProtection, with the same single attempt and 1000 ms wait.
        /// </summary>
        public Acknldg LockPageProtection(byte DST, byte Option, byte Mfg, byte PgNum)
        {
            //Data_Command
            Acknldg ackCode = Acknldg.OperationSuccessful;
            Packet pack = new Packet();
            pack.formatForLock_Page_Protection(_source, DST, Mfg, Option, PgNum);
            byte id;
            id = pack.ID;
            lock (CommManadger.responseSignal[pack.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pack = CommManadger.responseSignal[id];
                    ackCode = pack.extractErrorCode();
                }
                else
                    ackCode = Acknldg.CommWithRWMError;

                CommManadger.DisposeId(id);
                return ackCode;
            }
        }

        /// <summary>
        /// Asks for the protection status of NbBL blocks starting at BLStart on the tag with this
        /// UID. Unlike the acknowledgement-only commands, the reply is decoded by extractReadData
        /// into a whole Data value.
        /// </summary>
        public Data GetProtectionStatus(byte DST, byte Option, byte Mfg, byte BLStart, byte NbBL, ulong UID)
        {
            Data res = new Data();
            // Default result: on timeout only AckCode is overwritten, so TabData stays null and
            // callers must check AckCode before reading TabData.
            res.AckCode = Acknldg.OperationSuccessful;
            res.TabData = null;
            Packet pack = new Packet();
            pack.formatForGet_Protection_Status(_source, DST, UID, Mfg, Option, BLStart, NbBL);
            byte id;
            id = pack.ID;
            lock (CommManadger.responseSignal[pack.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pack = CommManadger.responseSignal[id];
                    // res is replaced entirely, so both AckCode and TabData come from the reply,
                    // not from the defaults set above.
                    res = pack.extractReadData();
                }
                else
                    res.AckCode = Acknldg.CommWithRWMError;

                CommManadger.DisposeId(id);
                return res;
            }
        }

        /// <summary>
        /// UID-less form of GetProtectionStatus. It returns the same Data shape, with TabData null
        /// on timeout.
        /// </summary>
        public Data GetProtectionStatus(byte DST, byte Option, byte Mfg, byte BLStart, byte NbBL)
        {
            Data res = new Data();
            res.AckCode = Acknldg.OperationSuccessful;
            res.TabData = null;
            Packet pack = new Packet();
            pack.formatForGet_Protection_Status(_source, DST, Mfg, Option, BLStart, NbBL);
            byte id;
            id = pack.ID;
            lock (CommManadger.responseSignal[pack.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pack = CommManadger.responseSignal[id];
                    res = pack.extractReadData();
                }
                else
                    res.AckCode = Acknldg.CommWithRWMError;

                CommManadger.DisposeId(id);
                return res;
            }
        }

        /// <summary>
        /// Sets the protection of page PgNum on the tag with this UID. PS is cast with (byte)PS, so
        /// the packet carries the enum's underlying numeric value.
        /// </summary>
        public Acknldg ProtectPage(byte DST, byte Option, byte Mfg, byte PgNum, ProtSt PS, ulong UID)
        {
            //Data_Command
            Acknldg ackCode = Acknldg.OperationSuccessful;
            Packet pack = new Packet();
            pack.formatForProtect_Page(_source, DST, UID, Mfg, Option, PgNum, (byte)PS);
            byte id;
            id = pack.ID;
            lock (CommManadger.responseSignal[pack.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pack = CommManadger.responseSignal[id];
                    ackCode = pack.extractErrorCode();
                }
                else
                    ackCode = Acknldg.CommWithRWMError;

                CommManadger.DisposeId(id);
                return ackCode;
            }
        }

        /// <summary>
        /// UID-less form of ProtectPage, with the same byte cast of PS and single 1000 ms wait.
        /// </summary>
        public Acknldg ProtectPage(byte DST, byte Option, byte Mfg, byte PgNum, ProtSt PS)
        {
            //Data_Command
            Acknldg ackCode = Acknldg.OperationSuccessful;
            Packet pack = new Packet();
            pack.formatForProtect_Page(_source, DST, Mfg, Option, PgNum, (byte)PS);
            byte id;
            id = pack.ID;
            lock (CommManadger.responseSignal[pack.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pack = CommManadger.responseSignal[id];
                    ackCode = pack.extractErrorCode();
                }
                else
                    ackCode = Acknldg.CommWithRWMError;

                CommManadger.DisposeId(id);
                return ackCode;
            }
        }

        /// <summary>
        /// Sends XPW as a uint together with the password ID PWID to the tag with this UID. It
        /// returns the acknowledgement decoded from the reply, or CommWithRWMError on timeout.
        /// </summary>
        public Acknldg SetPassword(byte DST, byte Option, byte Mfg, byte PWID, uint XPW, ulong UID)
        {
            //Data_Command
            Acknldg ackCode = Acknldg.OperationSuccessful;
            Packet pack = new Packet();
            pack.formatForSet_Password(_source, DST, UID, XPW, Mfg, Option, PWID);
            byte id;
            id = pack.ID;
            lock (CommManadger.responseSignal[pack.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pack = CommManadger.responseSignal[id];
                    ackCode = pack.extractErrorCode();
                }
                else
                    ackCode = Acknldg.CommWithRWMError;

                CommManadger.DisposeId(id);
                return ackCode;
            }
        }

        /// <summary>
        /// UID-less form of SetPassword; the packet is formatted from XPW, Mfg, Option and PWID
        /// only.
        /// </summary>
        public Acknldg SetPassword(byte DST, byte Option, byte Mfg, byte PWID, uint XPW)
        {
            //Data_Command
            Acknldg ackCode = Acknldg.OperationSuccessful;
            Packet pack = new Packet();
            pack.formatForSet_Password(_source, DST, XPW, Mfg, Option, PWID);
            byte id;
            id = pack.ID;
            lock (CommManadger.responseSignal[pack.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pack = CommManadger.responseSignal[id];
                    ackCode = pack.extractErrorCode();
                }
                else
                    ackCode = Acknldg.CommWithRWMError;

                CommManadger.DisposeId(id);
                return ackCode;
            }
        }

        /// <summary>
        /// Requests a random number from the reader without a UID. The result pairs the
        /// acknowledgement with the number, and both are decoded from the same reply packet.
        /// </summary>
        public TwoData GetRandomNumber(byte DST, byte Option, byte Mfg)
        {
            TwoData res = new TwoData();
            res.AckCode = Acknldg.OperationSuccessful;
            // Data stays 0 on timeout, so a 0 together with CommWithRWMError means no reply
            // arrived, not that the value was 0.
            res.Data = 0;
            Packet pack = new Packet();
            pack.formatForGet_Random_Number(_source, DST, Mfg, Option);
            byte id;

            id = pack.ID;
            lock (CommManadger.responseSignal[pack.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pack = CommManadger.responseSignal[id];
                    res.AckCode = pack.extractErrorCode();
                    // extractGetRandomNumber is called whatever AckCode the line above produced,
                    // so Data and AckCode are each taken directly from the reply.
                    res.Data = pack.extractGetRandomNumber();
                }
                else
                    res.AckCode = Acknldg.CommWithRWMError;

                CommManadger.DisposeId(id);
                return res;
            }
        }

        /// <summary>
        /// UID form of GetRandomNumber, with the same TwoData result and the same 0 default for
        /// Data on timeout.
        /// </summary>
        public TwoData GetRandomNumber(byte DST, byte Option, byte Mfg, ulong UID)
        {
            TwoData res = new TwoData();
            res.AckCode = Acknldg.OperationSuccessful;
            res.Data = 0;
            Packet pack = new Packet();
            pack.formatForGet_Random_Number(_source, DST, UID, Mfg, Option);
            byte id;

            id = pack.ID;
            lock (CommManadger.responseSignal[pack.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pack = CommManadger.responseSignal[id];
                    res.AckCode = pack.extractErrorCode();
                    res.Data = pack.extractGetRandomNumber();
                }
                else
                    res.AckCode = Acknldg.CommWithRWMError;

                CommManadger.DisposeId(id);
                return res;
            }
        }

        /// <summary>
        /// UID-less form of the 64-bit password protection command. It makes a single attempt with
        /// the 1000 ms wait and returns only the acknowledgement.
        /// </summary>
        public Acknldg PW64bProtection(byte DST, byte Option, byte Mfg)
        {
            //Data_Command
            Acknldg ackCode = Acknldg.OperationSuccessful;
            Packet pack = new Packet();
            pack.formatForPW_64b_Protection(_source, DST, Mfg, Option);
            byte id;
            id = pack.ID;
            lock (CommManadger.responseSignal[pack.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pack = CommManadger.responseSignal[id];
                    ackCode = pack.extractErrorCode();
                }
                else
                    ackCode = Acknldg.CommWithRWMError;

                CommManadger.DisposeId(id);
                return ackCode;
            }
        }

        /// <summary>
        /// UID form of PW64bProtection, with the packet formatted with the tag UID ahead of Mfg and
        /// Option.
        /// </summary>
        public Acknldg PW64bProtection(byte DST, byte Option, byte Mfg, ulong UID)
        {
            //Data_Command
            Acknldg ackCode = Acknldg.OperationSuccessful;
            Packet pack = new Packet();
            pack.formatForPW_64b_Protection(_source, DST, UID, Mfg, Option);
            byte id;
            id = pack.ID;
            lock (CommManadger.responseSignal[pack.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pack = CommManadger.responseSignal[id];
                    ackCode = pack.extractErrorCode();
                }
                else
                    ackCode = Acknldg.CommWithRWMError;

                CommManadger.DisposeId(id);
                return ackCode;
            }
        }

        /// <summary>
        /// UID-less form of the destroy command. It returns the decoded acknowledgement, or
        /// CommWithRWMError if nothing comes back within 1000 ms.
        /// </summary>
        public Acknldg DestroyTag(byte DST, byte Option, byte Mfg)
        {
            //Data_Command
            Acknldg ackCode = Acknldg.OperationSuccessful;
            Packet pack = new Packet();
            pack.formatForDestroy_Tag(_source, DST, Mfg, Option);
            byte id;
            id = pack.ID;
            lock (CommManadger.responseSignal[pack.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pack = CommManadger.responseSignal[id];
                    ackCode = pack.extractErrorCode();
                }
                else
                    ackCode = Acknldg.CommWithRWMError;

                CommManadger.DisposeId(id);
                return ackCode;
            }
        }

        /// <summary>
        /// UID form of DestroyTag, with the same single-shot handshake.
        /// </summary>
        public Acknldg DestroyTag(byte DST, byte Option, byte Mfg, ulong UID)
        {
            //Data_Command
            Acknldg ackCode = Acknldg.OperationSuccessful;
            Packet pack = new Packet();
            pack.formatForDestroy_Tag(_source, DST, UID, Mfg, Option);
            byte id;
            id = pack.ID;
            lock (CommManadger.responseSignal[pack.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pack = CommManadger.responseSignal[id];
                    ackCode = pack.extractErrorCode();
                }
                else
                    ackCode = Acknldg.CommWithRWMError;

                CommManadger.DisposeId(id);
                return ackCode;
            }
        }

        /// <summary>
        /// Reads NbBL blocks from BLStart on the tag with this UID and resends the request on
        /// timeout. Each attempt waits READ_WAIT_TIME_TAG (2000 ms) instead of the 1000 ms used
        /// elsewhere.
        /// </summary>
        public Data Read(byte DST, byte Option, byte BLStart, byte NbBL, ulong UID)//found problem retrying might be a protocol issue/frequency
        {
            Data res = new Data();
            // Starts as CommWithRWMError rather than OperationSuccessful, so if every attempt
            // times out this is what is returned, with TabData null.
            res.AckCode = Acknldg.CommWithRWMError;
            res.TabData = null;
            Packet pack;
            int retry = 0;
            // Worked trace: attempt 1 times out (retry = 1); attempt 2 gets a reply (retry = 2,
            // then forced to 3), and the loop ends after two packets. Only a timeout causes
            // another attempt; a reply carrying an error code ends the loop just like a success.
            while (retry < RetryCount)
            {
                retry++;
                // Each attempt uses a freshly formatted Packet and reads its ID anew; the previous
                // attempt's ID has already been released by DisposeId.
                pack = new Packet();
                pack.formatForRead(_source, DST, UID, BLStart, NbBL, Option);
                byte id;
                id = pack.ID;
                lock (CommManadger.responseSignal[pack.ID])
                {
                    lock (CommManadger.SendQueue)
                    {
                        CommManadger.SendQueue.Enqueue(pack);
                    }
                    if (Monitor.Wait(CommManadger.responseSignal[id], READ_WAIT_TIME_TAG))
                    {
                        pack = CommManadger.responseSignal[id];
                        res = pack.extractReadData();
                        // Setting retry to RetryCount ends the while loop after this pass, but the
                        // lock exit and DisposeId below still run first.
                        retry = RetryCount;
                    }
                    else
                        res.AckCode = Acknldg.CommWithRWMError;

                    // Released on every attempt, so a timed-out ID is not held across retries.
                    CommManadger.DisposeId(id);
                }
            }
            return res;
        }

        /// <summary>
        /// UID-less form of Read, with the same retry loop and 2000 ms per-attempt timeout; the
        /// packet is formatted without a UID.
        /// </summary>
        public Data Read(byte DST, byte Option, byte BLStart, byte NbBl)//found problem retrying might be a protocol issue/frequency
        {
            Data res = new Data();
            res.AckCode = Acknldg.CommWithRWMError;
            res.TabData = null;
            Packet pack;

            int retry = 0;
            while (retry < RetryCount)
            {
                retry++;
                pack = new Packet();
                pack.formatForRead(_source, DST, BLStart, NbBl, Option);
                byte id;
                id = pack.ID;
                lock (CommManadger.responseSignal[pack.ID])
                {
                    lock (CommManadger.SendQueue)
                    {
                        CommManadger.SendQueue.Enqueue(pack);
                    }
                    if (Monitor.Wait(CommManadger.responseSignal[id], READ_WAIT_TIME_TAG))
                    {
                        pack = CommManadger.responseSignal[id];
                        res = pack.extractReadData();
                        retry = RetryCount;
                    }
                    else
                        res.AckCode = Acknldg.CommWithRWMError;

                    CommManadger.DisposeId(id);
                }
            }
            return res;
        }

        /// <summary>
        /// Writes the AFI byte to the tag with this UID. It makes a single attempt with the 1000 ms
        /// wait and no retry, and returns the decoded acknowledgement.
        /// </summary>
        public Acknldg WriteAFI(byte DST, byte Option, byte AFI, ulong UID)
        {
            //Data_Command
            Acknldg ackCode = Acknldg.OperationSuccessful;
            Packet pack = new Packet();
            pack.formatForWrite_AFI(_source, DST, UID, AFI, Option);
            byte id;
            id = pack.ID;
            lock (CommManadger.responseSignal[pack.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(pack);
                }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pack = CommManadger.responseSignal[id];
                    ackCode = pack.extractErrorCode();
                }
                else
                    ackCode = Acknldg.CommWithRWMError;

                CommManadger.DisposeId(id);
                return ackCode;
            }
        }
        #endregion        
    }
}
