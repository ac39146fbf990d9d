/*
 * Sends commands to a reader and to the tags in its field, blocking the calling thread until the
 * matching reply arrives or a timeout expires. Every method uses the same handshake. It formats a
 * new Packet and locks the response slot that CommManadger.responseSignal holds for that packet's
 * ID. It then enqueues the packet on the shared CommManadger.SendQueue and calls Monitor.Wait on
 * the slot, decoding whatever packet sits there when woken. Tag commands wait with the _TAG
 * timeouts and the reader settings wait with STD_WAIT_TIME; a timeout becomes an Acknldg error
 * code instead of an exception. Each completed call hands its ID back through
 * CommManadger.DisposeId, in the order lock, send, wait, dispose.
 */
using System;
using System.Threading;

namespace Fennobex.RFID
{
    public partial class ConIDHF
    {
        //-----------------------------------------------------------------------
        public Acknldg WriteAFI(Byte DST, Byte Option, Byte AFI)
        {
            // The starting value is never returned, because both the reply branch and the timeout
            // branch below overwrite it.
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // The formatter fills the packet with this object's _source, the destination DST, the
            // AFI byte and the option flags; pak.ID, read afterwards, selects the response slot
            // used for the rest of the call.
            pak.formatForWrite_AFI(_source, DST, AFI, Option);
            Int32 id = pak.ID;
            // The slot object is fetched once and kept in signal, so the finally block exits
            // exactly the instance that was entered here.
            Packet signal = CommManadger.responseSignal[pak.ID];
            // The slot is locked before the packet is queued. Monitor.Pulse can only be called by
            // a thread holding this same lock, so a reply cannot be signalled until Monitor.Wait
            // below releases it, and a fast answer is not lost.
            Monitor.Enter(signal);
            try
            {
                // SendQueue is shared by every caller, so it is held only for the enqueue and
                // never across the wait; locks are always taken slot first, queue second.
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                // Monitor.Wait releases the slot lock while blocked and retakes it before
                // returning; it returns true when pulsed and false once STD_WAIT_TIME_TAG passes
                // with no pulse.
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    // The slot is read again after waking, so the packet decoded is whatever is
                    // stored there at that moment, not the request object that was sent.
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else 
                {
                    // A timeout is reported as CommWithRWMError rather than thrown, so callers
                    // must check the returned code to notice a missing reply.
                    rv = Acknldg.CommWithRWMError;
                }
                // The ID is released on both the reply and the timeout path, while the slot lock
                // is still held; the cast narrows the Int32 ID to a Byte.
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

        //-----------------------------------------------------------------------
        public Acknldg LockAFI(Byte DST, Byte Option, UInt64 UID)
        {
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // Same handshake as WriteAFI, but this overload names one tag by its 64-bit UID; the
            // overload without a UID formats the packet without it.
            pak.formatForLock_AFI(_source, DST, UID, Option);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else
                {
                    // A timeout gives CommWithRWMError, the same code used by the other tag
                    // commands that wait STD_WAIT_TIME_TAG.
                    rv = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

        //-----------------------------------------------------------------------
        public Acknldg Select(Byte DST, Byte Option, UInt64 UID)
        {
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // Only the formatter differs from LockAFI: formatForSelect builds the packet for the
            // given UID, and the result is the reply's decoded error code or CommWithRWMError on
            // timeout.
            pak.formatForSelect(_source, DST, UID, Option);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else
                {
                    // No reply within STD_WAIT_TIME_TAG is reported as CommWithRWMError.
                    rv = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

		//-----------------------------------------------------------------------
        public Acknldg StayQuiet(Byte DST, Byte Option, UInt64 UID)
        {
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // Built with formatForStay_Quiet for the given UID; send, wait and decoding follow the
            // same steps as WriteAFI.
            pak.formatForStay_Quiet(_source, DST, UID, Option);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else
                {
                    // Timeout maps to CommWithRWMError, as in the other UID-addressed tag
                    // commands.
                    rv = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

		//-----------------------------------------------------------------------
        public Acknldg ResetToReady(Byte DST, Byte Option, UInt64 UID)
        {
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // This overload passes the UID to formatForReset_To_Ready; the two-argument overload
            // below calls the formatter without one.
            pak.formatForReset_To_Ready(_source, DST, UID, Option);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else
                {
                    // Timeout maps to CommWithRWMError.
                    rv = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

		//-----------------------------------------------------------------------
        public Acknldg ResetToReady(Byte DST, Byte Option)
        {
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // Same handshake as the UID overload, but the packet is formatted without a UID.
            pak.formatForReset_To_Ready(_source, DST, Option);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else
                {
                    // Timeout maps to CommWithRWMError.
                    rv = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

		//-----------------------------------------------------------------------
        public Acknldg LockAFI(Byte DST, Byte Option)
        {
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // UID-less counterpart of LockAFI(DST, Option, UID); only the formatter call differs.
            pak.formatForLock_AFI(_source, DST, Option);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else
                {
                    // Timeout maps to CommWithRWMError.
                    rv = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

		//-----------------------------------------------------------------------
        public GetInfo GetSystemInfo(Byte DST, Byte Option, UInt64 UID)
        {
            // Returns a GetInfo rather than a bare Acknldg. On the error paths only AckCode is
            // set, so the other fields keep whatever the GetInfo constructor gave them.
            GetInfo rv = new GetInfo();
            Packet pak = new Packet();

            // Formatted with the UID, so the request names one tag.
            pak.formatForGetInfo(_source, DST, UID, Option);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                // Waits with STD_WAIT_TIME_TAG, unlike the UID-less overload, which waits
                // READ_WAIT_TIME_TAG.
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pak = CommManadger.responseSignal[id];
                    // The reply is accepted only if its source number equals the DST that was
                    // addressed. For example, a request to reader 3 answered by a packet whose
                    // getSRCNb() is 5 returns RWMNbError, and that packet's data is not decoded.
                    if (pak.getSRCNb() == DST)
                    {
                        rv = pak.extractGetInfoData();
                    }
                    else
                    {
                        rv.AckCode = Acknldg.RWMNbError;
                    }
                }
                else
                {
                    // On timeout, AckCode alone carries the failure as CommWithRWMError.
                    rv.AckCode = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

		//-----------------------------------------------------------------------
        public GetInfo GetSystemInfo(Byte DST, Byte Option)
        {
            // Same GetInfo result shape as the UID overload: a decoded reply, or a fresh GetInfo
            // with only AckCode set.
            GetInfo rv = new GetInfo();
            Packet pak = new Packet();

            // The packet is formatted without a UID.
            pak.formatForGetInfo(_source, DST, Option);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                // This overload waits READ_WAIT_TIME_TAG instead of STD_WAIT_TIME_TAG.
                if (Monitor.Wait(CommManadger.responseSignal[id], READ_WAIT_TIME_TAG))
                {
                    pak = CommManadger.responseSignal[id];
                    // Unlike the UID overload, the reply's source number is not compared with DST;
                    // whatever extractGetInfoData decodes is returned as is.
                    rv = pak.extractGetInfoData();
                }
                else
                {
                    // On timeout only AckCode is set, to CommWithRWMError.
                    rv.AckCode = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

		//-----------------------------------------------------------------------
        public Acknldg LockDSFID(Byte DST, Byte Option, UInt64 UID)
        {
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // Built with formatForLock_DSFID for the given UID; the handshake is the same as
            // WriteAFI.
            pak.formatForLock_DSFID(_source, DST, UID, Option);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else
                {
                    // Timeout maps to CommWithRWMError.
                    rv = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

		//-----------------------------------------------------------------------
        public Acknldg LockDSFID(Byte DST, Byte Option)
        {
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // UID-less overload; only the formatter call differs from the one above.
            pak.formatForLock_DSFID(_source, DST, Option);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else
                {
                    // Timeout maps to CommWithRWMError.
                    rv = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

		//-----------------------------------------------------------------------
        public Acknldg WriteDSFID(Byte DST, Byte Option, Byte DSFID, UInt64 UID)
        {
            // As in the other single-shot commands, this value is always replaced before return.
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // The method takes DSFID before UID, but the formatter receives UID before DSFID; keep
            // this order when changing either signature.
            pak.formatForWrite_DSFID(_source, DST, UID, DSFID, Option);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else
                {
                    // Timeout maps to CommWithRWMError.
                    rv = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

		//-----------------------------------------------------------------------
        public Acknldg WriteDSFID(Byte DST, Byte Option, Byte DSFID)
        {
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // UID-less overload; DSFID and Option go to the formatter in that order.
            pak.formatForWrite_DSFID(_source, DST, DSFID, Option);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else
                {
                    // Timeout maps to CommWithRWMError.
                    rv = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

		//-----------------------------------------------------------------------
        public Acknldg LockBlock(Byte DST, Byte Option, Byte BLStart, Byte NbBL, UInt64 UID)
        {
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // BLStart and NbBL are passed to formatForLock unchanged; no range check is made here,
            // so any Byte value reaches the formatter.
            pak.formatForLock(_source, DST, UID, BLStart, NbBL, Option);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else
                {
                    // Timeout maps to CommWithRWMError.
                    rv = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

		//-----------------------------------------------------------------------
        public Acknldg LockBlock(Byte DST, Byte Option, Byte BLStart, Byte NbBL)
        {
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // UID-less overload of LockBlock; the block start and count go to the formatter
            // exactly as in the UID version.
            pak.formatForLock(_source, DST, BLStart, NbBL, Option);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME_TAG))
                {
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else
                {
                    // Timeout maps to CommWithRWMError.
                    rv = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

		//-----------------------------------------------------------------------
        public Acknldg Write(Byte DST, Byte Option, Byte BLStart, Byte NbBL, Byte[] TAGData, UInt64 UID)
        {
            // rv is assigned inside a loop that always runs at least once, so this starting value
            // is never returned.
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak;
            // Up to three attempts, and only a timeout leads to another one. Any reply, including
            // one carrying an error code, ends the loop by setting counter to 3, which the loop
            // increment turns into 4 so the condition fails.
            for (Byte counter = 0; counter < 3; counter++)
            {
                // Each attempt builds and formats a new packet and reads its own pak.ID, so each
                // retry waits on the slot for that attempt's ID.
                pak = new Packet();

                // TAGData is handed to the formatter as given; its length is not checked against
                // NbBL here.
                pak.formatForWrite(_source, DST, UID, BLStart, NbBL, Option, TAGData);
                Int32 id = pak.ID;
                Packet signal = CommManadger.responseSignal[pak.ID];
                // The slot lock is taken and released within each attempt, so no lock is held
                // between retries.
                Monitor.Enter(signal);
                try
                {
                    Monitor.Enter(CommManadger.SendQueue);
                    try
                    {
                        CommManadger.SendQueue.Enqueue(pak);
                    }
                    finally { Monitor.Exit(CommManadger.SendQueue); }
                    // Each attempt waits up to WRITE_WAIT_TIME_TAG, so three timeouts block the
                    // caller for about three times that before returning.
                    if (Monitor.Wait(CommManadger.responseSignal[id], WRITE_WAIT_TIME_TAG))
                    {
                        pak = CommManadger.responseSignal[id];
                        rv = pak.extractErrorCode();
                        // Trace: attempt 0 times out, attempt 1 gets a reply, counter becomes 3,
                        // the increment makes it 4, and the reply's code is returned after two
                        // sends.
                        counter = 3;
                    }
                    else
                    {
                        // A timeout is recorded as RWMRepError in this overload; if all three
                        // attempts time out, that is the value returned.
                        rv = Acknldg.RWMRepError;
                    }
                    // The ID is disposed inside every attempt, before the slot lock is released,
                    // so each attempt hands back its own ID before the next one begins.
                    CommManadger.DisposeId((Byte)id);
                }
                finally { Monitor.Exit(signal); }
            }
            return rv;
        }

		//-----------------------------------------------------------------------
        public Acknldg Write(Byte DST, Byte Option, Byte BLStart, Byte NbBL, Byte[] TAGData)
        {
            // Same three-attempt loop as the UID overload, with a different timeout code.
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak;
            for (Byte counter = 0; counter < 3; counter++)
            {
                pak = new Packet();

                // The formatter's argument order differs from the UID overload: Option comes
                // before BLStart and NbBL here, and after them there.
                pak.formatForWrite(_source, DST, Option, BLStart, NbBL, TAGData);
                Int32 id = pak.ID;
                Packet signal = CommManadger.responseSignal[pak.ID];
                Monitor.Enter(signal);
                try
                {
                    Monitor.Enter(CommManadger.SendQueue);
                    try
                    {
                        CommManadger.SendQueue.Enqueue(pak);
                    }
                    finally { Monitor.Exit(CommManadger.SendQueue); }
                    if (Monitor.Wait(CommManadger.responseSignal[id], WRITE_WAIT_TIME_TAG))
                    {
                        pak = CommManadger.responseSignal[id];
                        rv = pak.extractErrorCode();
                        // Any reply ends the retries, whatever code extractErrorCode decodes from
                        // it.
                        counter = 3;
                    }
                    else
                    {
                        // A timeout here is recorded as CommWithRWMError, not RWMRepError as in
                        // the UID overload; after three timeouts that is the returned code.
                        rv = Acknldg.CommWithRWMError;
                    }
                    CommManadger.DisposeId((Byte)id);
                }
                finally { Monitor.Exit(signal); }
            }
            return rv;
        }

        #region Reader

		//-----------------------------------------------------------------------
        public Acknldg SetField(Byte DST, Boolean FieldState)
        {
            // Commands in this region address the reader itself rather than a tag, and they wait
            // STD_WAIT_TIME instead of a _TAG timeout.
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // FieldState is passed as a Boolean to formatForSetMagField, which encodes it into the
            // packet.
            pak.formatForSetMagField(_source, DST, FieldState);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME))
                {
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else
                {
                    // Timeout is reported as RWMRepError, as in SetAddressMode, SetCRCCheck,
                    // SetBaudRate and SetProtectionMode; among the reader commands only SetAddress
                    // uses CommWithRWMError.
                    rv = Acknldg.RWMRepError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

		//-----------------------------------------------------------------------
        public Acknldg SetAddress(Byte DST, Byte RWMAddr)
        {
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // RWMAddr is sent to the device addressed by DST; this method changes neither _source
            // nor any address kept locally.
            pak.formatForSetAdress(_source, DST, RWMAddr);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME))
                {
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else
                {
                    // Unlike the other reader commands, a timeout here maps to CommWithRWMError.
                    rv = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }
		
		//-----------------------------------------------------------------------
        public Acknldg SetAddressMode(Byte DST, Byte AddrMode)
        {
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // AddrMode goes to the formatter as a raw Byte; no value check is made here.
            pak.formatForSetAdressMode(_source, DST, AddrMode);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME))
                {
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else
                {
                    // Timeout maps to RWMRepError.
                    rv = Acknldg.RWMRepError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

		//-----------------------------------------------------------------------
        public Acknldg SetCRCCheck(Byte DST, Byte CrcCheck)
        {
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // CrcCheck goes to the formatter as a raw Byte, unchecked here.
            pak.formatForSetCrcCheck(_source, DST, CrcCheck);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME))
                {
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else
                {
                    // Timeout maps to RWMRepError.
                    rv = Acknldg.RWMRepError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

		//-----------------------------------------------------------------------
        public Acknldg SetBaudRate(Byte DST, Byte Baudrate)
        {
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // Only the command is sent; no local port setting is changed here, and the result is
            // just the decoded reply code.
            pak.formatForSetBaudRate(_source, DST, Baudrate);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME))
                {
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else
                {
                    // Timeout maps to RWMRepError.
                    rv = Acknldg.RWMRepError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }

		//-----------------------------------------------------------------------
        public Acknldg SetProtectionMode(Byte DST, Byte ProtMode)
        {
            Acknldg rv = Acknldg.OperationSuccessful;
            Packet pak = new Packet();

            // ProtMode goes to the formatter as a raw Byte, with the same handshake as the other
            // reader commands.
            pak.formatForSetProtectionMode(_source, DST, ProtMode);
            Int32 id = pak.ID;
            Packet signal = CommManadger.responseSignal[pak.ID];
            Monitor.Enter(signal);
            try
            {
                Monitor.Enter(CommManadger.SendQueue);
                try
                {
                    CommManadger.SendQueue.Enqueue(pak);
                }
                finally { Monitor.Exit(CommManadger.SendQueue); }
                if (Monitor.Wait(CommManadger.responseSignal[id], STD_WAIT_TIME))
                {
                    pak = CommManadger.responseSignal[id];
                    rv = pak.extractErrorCode();
                }
                else
                {
                    // Timeout maps to RWMRepError.
                    rv = Acknldg.RWMRepError;
                }
                CommManadger.DisposeId((Byte)id);
                return rv;
            }
            finally { Monitor.Exit(signal); }
        }
        #endregion
    }
}
