/*
 * Sends reader-level and LF tag commands over a shared request/response channel and turns each
 * reply into an acknowledgement code or a result record. Every method follows one pattern. A
 * Packet format method builds the frame and draws a request ID. The caller locks that ID's slot in
 * CommManadger.responseSignal, queues the frame on CommManadger.SendQueue, and blocks in
 * Monitor.Wait until another thread pulses the slot or the timeout runs out. On a pulse the slot
 * is read back as the reply packet and decoded; on timeout a failure code is returned instead.
 * Status and the LF methods repeat this exchange for up to three attempts, each with a fresh
 * packet and ID.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

namespace Fennobex.RFID
{
    public partial class ConIDHF
    {
		/// <summary>
		/// Puts reader DST into sleep mode and returns the acknowledgement taken from its reply. A
		/// timeout after STD_WAIT_TIME returns CommWithRWMError. Both branches assign _Acknldg, so
		/// the OperationSuccessful preset is never what the caller sees.
		/// </summary>
		public Acknldg SleepMode(byte DST)
		{
			Acknldg _Acknldg = Acknldg.OperationSuccessful;
			Packet _packet = new Packet();
			_packet.formatForSleepMode(_source, DST);
			int i;

            // The ID is copied out because _packet is later replaced by the reply packet. The same
            // index is still needed afterwards to wait on the slot and to release it.
            i = _packet.ID;
			// The slot lock is taken before the frame is queued. This means whichever thread
			// answers cannot pulse the slot until this thread is already inside Monitor.Wait. A
			// pulse sent with no waiter would be lost, and the call would then sit out the whole
			// timeout.
			lock (CommManadger.responseSignal[_packet.ID])
			{
			  // SendQueue is shared by every command method, so the enqueue runs under its own
			  // lock. That lock is held only for the enqueue and not across the wait.
			  lock (CommManadger.SendQueue)
			  {
			      CommManadger.SendQueue.Enqueue(_packet);
			  }
			  // Monitor.Wait releases the slot lock while blocked and takes it back before
			  // returning. True means the slot was pulsed; false means STD_WAIT_TIME milliseconds
			  // passed without a pulse.
			  if(Monitor.Wait(CommManadger.responseSignal[i], STD_WAIT_TIME))
			   {         
			    // After the pulse, the slot object itself is read as the reply packet, and its
			    // error code becomes the result.
			    _packet =  CommManadger.responseSignal[i];
				_Acknldg = _packet.extractErrorCode();
				}
			    else
			   {
				_Acknldg = Acknldg.CommWithRWMError;
			   }
				// Runs on both the reply path and the timeout path, while the slot lock is still
				// held, so the ID drawn when the frame was built is always handed back.
				CommManadger.DisposeId((byte)i);
				return _Acknldg;  
			}
		}
		/// <summary>
		/// Resets reader DST using the same exchange as SleepMode. The only difference is that a
		/// timeout yields RWMRepError rather than CommWithRWMError.
		/// </summary>
		public Acknldg Reset(byte DST) 
		{
			Acknldg _Acknldg = Acknldg.OperationSuccessful; 
			Packet _packet = new Packet();
			_packet.formatForReset(_source, DST);
			int i;

            i = _packet.ID;
            lock (CommManadger.responseSignal[_packet.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(_packet);
                }
                if (Monitor.Wait(CommManadger.responseSignal[i], STD_WAIT_TIME))
                {
                    _packet = CommManadger.responseSignal[i];
                    _Acknldg = _packet.extractErrorCode();
                }
                else
                {
                    _Acknldg = Acknldg.RWMRepError;
                }
                CommManadger.DisposeId((byte)i);
                return _Acknldg;
            }
        }
        /// <summary>
        /// Queries reader DST with the frame from formatForGetMagField and returns a OneData.
        /// AckCode holds the reply's error code, or CommWithRWMError on timeout. Data is decoded by
        /// extractGetMagFieldData only on OperationSuccessful; otherwise it keeps the value it has
        /// in a freshly constructed OneData.
        /// </summary>
        public OneData GetField(byte DST)
        {
            OneData _Data;
            _Data = new OneData();
            Packet _packet = new Packet();
            _packet.formatForGetMagField(_source, DST);
            int i;

            i = _packet.ID;
            lock (CommManadger.responseSignal[_packet.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(_packet);
                }
                if (Monitor.Wait(CommManadger.responseSignal[i], STD_WAIT_TIME))
                {
                    _packet = CommManadger.responseSignal[i];
                    _Data.AckCode = _packet.extractErrorCode();
                    // Only a successful reply has its payload decoded. A reply carrying an error
                    // code leaves Data untouched, so callers must check AckCode before using Data.
                    if (_Data.AckCode == Acknldg.OperationSuccessful)
                    {
                        _Data.Data = _packet.extractGetMagFieldData();
                    }
                }
                else
                {
                    _Data.AckCode = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((byte)i);
                return _Data;
            }
        }
        /// <summary>
        /// Same shape as GetField but built with formatForGetAdress and decoded with
        /// extractGetAdressData. A timeout here gives RWMRepError.
        /// </summary>
        public OneData GetAddress(byte DST) 
		{
			OneData _Data;
			_Data = new OneData();
			Packet _packet = new Packet();
			_packet.formatForGetAdress(_source, DST);
			int i;

            i = _packet.ID;
            lock (CommManadger.responseSignal[_packet.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(_packet);
                }
                if (Monitor.Wait(CommManadger.responseSignal[i], STD_WAIT_TIME))
                {
                    _packet = CommManadger.responseSignal[i];
                    _Data.AckCode = _packet.extractErrorCode();
                    if (_Data.AckCode == Acknldg.OperationSuccessful)
                    {
                        _Data.Data = _packet.extractGetAdressData();
                    }
                }
                else
                {
                    _Data.AckCode = Acknldg.RWMRepError;
                }
                CommManadger.DisposeId((byte)i);
                return _Data;
            }
		}
		/// <summary>
		/// Sends the frame from formatForGetLogicalAdress but decodes the reply with
		/// extractGetAdressData, the same extractor GetAddress uses. A timeout gives RWMRepError.
		/// </summary>
		public OneData GetLogicalAddress(byte DST)
		{
			OneData _Data;
			_Data = new OneData();
			Packet _packet = new Packet();
			_packet.formatForGetLogicalAdress(_source, DST);
			int i;

            i = _packet.ID;
            lock (CommManadger.responseSignal[_packet.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(_packet);
                }
                if (Monitor.Wait(CommManadger.responseSignal[i], STD_WAIT_TIME))
                {
                    _packet = CommManadger.responseSignal[i];
                    _Data.AckCode = _packet.extractErrorCode();
                    if (_Data.AckCode == Acknldg.OperationSuccessful)
                    {
                        _Data.Data = _packet.extractGetAdressData();
                    }
                }
                else
                {
                    _Data.AckCode = Acknldg.RWMRepError;
                }
                CommManadger.DisposeId((byte)i);
                return _Data;
            }
        }
        /// <summary>
        /// Builds with formatForGetAdressMode and decodes a successful reply with
        /// extractGetAdressModeData. A timeout gives CommWithRWMError.
        /// </summary>
        public OneData GetAddressMode(byte DST)
        {
            OneData _Data;
            _Data = new OneData();
            Packet _packet = new Packet();
            _packet.formatForGetAdressMode(_source, DST);
            int i;

            i = _packet.ID;
            lock (CommManadger.responseSignal[_packet.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(_packet);
                }
                if (Monitor.Wait(CommManadger.responseSignal[i], STD_WAIT_TIME))
                {
                    _packet = CommManadger.responseSignal[i];
                    _Data.AckCode = _packet.extractErrorCode();
                    if (_Data.AckCode == Acknldg.OperationSuccessful)
                    {
                        _Data.Data = _packet.extractGetAdressModeData();
                    }
                }
                else
                {
                    _Data.AckCode = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((byte)i);
                return _Data;
            }
        }
        /// <summary>
        /// Sends the frame from formatForGetProtectionMode and decodes a successful reply with
        /// extractGetAdressModeData, the same extractor as GetAddressMode. A timeout gives
        /// CommWithRWMError.
        /// </summary>
        public OneData GetProtectionMode(byte DST)
        {
            OneData _Data;
            _Data = new OneData();
            Packet _packet = new Packet();
            _packet.formatForGetProtectionMode(_source, DST);
            int i;

            i = _packet.ID;
            lock (CommManadger.responseSignal[_packet.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(_packet);
                }
                if (Monitor.Wait(CommManadger.responseSignal[i], STD_WAIT_TIME))
                {
                    _packet = CommManadger.responseSignal[i];
                    _Data.AckCode = _packet.extractErrorCode();
                    if (_Data.AckCode == Acknldg.OperationSuccessful)
                    {
                        _Data.Data = _packet.extractGetAdressModeData();
                    }
                }
                else
                {
                    _Data.AckCode = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((byte)i);
                return _Data;
            }
        }
        /// <summary>
        /// Reads the reader memory cell at Addr, which is passed straight into formatForGetEEPROM.
        /// On OperationSuccessful the value is decoded by extractGetRWMEeepromData into a TwoData;
        /// on timeout AckCode is CommWithRWMError.
        /// </summary>
        public TwoData ReadRWM(byte DST, byte Addr)
		{
			TwoData _Data;
			_Data = new TwoData();
			Packet _packet = new Packet();
			_packet.formatForGetEEPROM(_source, DST, Addr);
			int i;

            i = _packet.ID;
            lock (CommManadger.responseSignal[_packet.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(_packet);
                }
                if (Monitor.Wait(CommManadger.responseSignal[i], STD_WAIT_TIME))
                {
                    _packet = CommManadger.responseSignal[i];
                    _Data.AckCode = _packet.extractErrorCode();
                    if (_Data.AckCode == Acknldg.OperationSuccessful)
                    {
                        _Data.Data = _packet.extractGetRWMEeepromData();
                    }
                }
                else
                {
                    _Data.AckCode = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((byte)i);
                return _Data;
            }
        }
        /// <summary>
        /// Writes the 16-bit RWMData at Addr through formatForSetEEPROM. The result is only the
        /// reply's error code; nothing is read back to confirm the stored value.
        /// </summary>
        public Acknldg WriteRWM(byte DST, byte Addr, UInt16 RWMData)
		{
			Acknldg _Acknldg = Acknldg.OperationSuccessful;
			Packet _packet = new Packet();
			_packet.formatForSetEEPROM(_source, DST, Addr, RWMData);
			int i;

            i = _packet.ID;
            lock (CommManadger.responseSignal[_packet.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(_packet);
                }
                if (Monitor.Wait(CommManadger.responseSignal[i], STD_WAIT_TIME))
                {
                    _packet = CommManadger.responseSignal[i];
                    _Acknldg = _packet.extractErrorCode();
                }
                else
                {
                    _Acknldg = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((byte)i);
                return _Acknldg;
            }
        }
        /// <summary>
        /// Sends ValNb and the 16-bit Eedata through formatForSetRWMPotVal and returns the reply's
        /// error code. A timeout gives CommWithRWMError.
        /// </summary>
        public Acknldg SetRWMPotVal(byte DST, byte ValNb, UInt16 Eedata)
		{
			Acknldg _Acknldg = Acknldg.OperationSuccessful;
			Packet _packet = new Packet();
			_packet.formatForSetRWMPotVal(_source, DST, ValNb, Eedata);
			int i;

            i = _packet.ID;
            lock (CommManadger.responseSignal[_packet.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(_packet);
                }
                if (Monitor.Wait(CommManadger.responseSignal[i], STD_WAIT_TIME))
                {
                    _packet = CommManadger.responseSignal[i];

                    _Acknldg = _packet.extractErrorCode();
                }
                else
                {
                    _Acknldg = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((byte)i);
                return _Acknldg;
            }
        }
        /// <summary>
        /// Decodes a successful reply with extractGetRWMEeepromData, the same decoder ReadRWM uses,
        /// into a TwoData. A timeout gives CommWithRWMError.
        /// </summary>
        public TwoData GetRWMPotVal(byte DST)
        {
            TwoData _Data;
            _Data = new TwoData();
            Packet _packet = new Packet();
            _packet.formatForGetRWMPotVal(_source, DST);
            int i;

            i = _packet.ID;
            lock (CommManadger.responseSignal[_packet.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(_packet);
                }
                if (Monitor.Wait(CommManadger.responseSignal[i], STD_WAIT_TIME))
                {
                    _packet = CommManadger.responseSignal[i];
                    _Data.AckCode = _packet.extractErrorCode();
                    if (_Data.AckCode == Acknldg.OperationSuccessful)
                    {
                        _Data.Data = _packet.extractGetRWMEeepromData();
                    }
                }
                else
                {
                    _Data.AckCode = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((byte)i);
                return _Data;
            }
        }
        /// <summary>
        /// Sends a 32-bit UID to reader DST through formatForSetRWMUID and returns only the
        /// acknowledgement from the reply.
        /// </summary>
        public Acknldg WriteRWMUID(byte DST, UInt32 UID)
		{
			Acknldg _Acknldg = Acknldg.OperationSuccessful;
			Packet _packet = new Packet();
			_packet.formatForSetRWMUID(_source, DST, UID);
			int i;

            i = _packet.ID;
            lock (CommManadger.responseSignal[_packet.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(_packet);
                }
                if (Monitor.Wait(CommManadger.responseSignal[i], STD_WAIT_TIME))
                {
                    _packet = CommManadger.responseSignal[i];
                    _Acknldg = _packet.extractErrorCode();
                }
                else
                {
                    _Acknldg = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((byte)i);
                return _Acknldg;
            }
        }
        /// <summary>
        /// Returns a FourData whose Data comes from extractGetRWMUID when the reply reports
        /// OperationSuccessful. A timeout gives CommWithRWMError.
        /// </summary>
        public FourData ReadRWMUID(byte DST)
        {
            FourData _Data;
            _Data = new FourData();
            Packet _packet = new Packet();
            _packet.formatForGetRWMUID(_source, DST);
            int i;

            i = _packet.ID;
            lock (CommManadger.responseSignal[_packet.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(_packet);
                }
                if (Monitor.Wait(CommManadger.responseSignal[i], STD_WAIT_TIME))
                {
                    _packet = CommManadger.responseSignal[i];
                    _Data.AckCode = _packet.extractErrorCode();
                    if (_Data.AckCode == Acknldg.OperationSuccessful)
                    {
                        _Data.Data = _packet.extractGetRWMUID();
                    }
                }
                else
                {
                    _Data.AckCode = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((byte)i);
                return _Data;
            }
        }
        /// <summary>
        /// Unlike the other reader queries, the reply's error code is not checked here. A reply is
        /// accepted only if its source number equals DST, and then the whole Info, AckCode
        /// included, is replaced by extractInfoData. A mismatch gives RWMNbError and a timeout
        /// gives CommWithRWMError; in both cases the other fields stay as in a new Info.
        /// </summary>
        public Info RWMInfo(byte DST)
		{
			Info _Data;
			_Data = new Info();
			Packet _packet =new Packet();
			_packet.formatForRwmInfo(_source, DST);
			int i;

            i = _packet.ID;
            lock (CommManadger.responseSignal[_packet.ID])
            {
                lock (CommManadger.SendQueue)
                {
                    CommManadger.SendQueue.Enqueue(_packet);
                }
                if (Monitor.Wait(CommManadger.responseSignal[i], STD_WAIT_TIME))
                {
                    _packet = CommManadger.responseSignal[i];
                    // A reply from a different reader is rejected. For example, addressing reader
                    // 3 and receiving a frame whose getSRCNb() is 5 yields RWMNbError.
                    if (_packet.getSRCNb() == DST)
                    {
                        _Data = _packet.extractInfoData();
                    }
                    else
                    {
                        _Data.AckCode = Acknldg.RWMNbError;
                    }
                }
                else
                {
                    _Data.AckCode = Acknldg.CommWithRWMError;
                }
                CommManadger.DisposeId((byte)i);
                return _Data;
            }
        }
        /// <summary>
        /// Returns the tag array produced by extractStatusData from the first reply received, or
        /// null if all three attempts time out. The worst case therefore blocks for three times
        /// STD_WAIT_TIME.
        /// </summary>
        public TAG[] Status(byte DST)
		{
			Packet _packet;
            int retries = 0;
            TAG[] DATA = null;
            // retries counts attempts already made. Setting it to 3 after a reply ends the loop,
            // so at most three frames are sent and none after an answer.
            while (retries < 3)
            {
                retries++;

                // A new packet is built on every pass because each pass ends by disposing its ID.
                // A retry therefore goes out with a new ID rather than the timed-out one.
                _packet = new Packet();
                _packet.formatForStatus(_source, DST);

                int i;

                i = _packet.ID;
                lock (CommManadger.responseSignal[_packet.ID])
                {
                    lock (CommManadger.SendQueue)
                    {
                        CommManadger.SendQueue.Enqueue(_packet);
                    }
                    if (Monitor.Wait(CommManadger.responseSignal[i], STD_WAIT_TIME))
                    {
                        _packet = CommManadger.responseSignal[i];
                        // The decoded array is passed on as is; no error code is extracted from a
                        // Status reply.
                        DATA = _packet.extractStatusData();
                        retries = 3;
                    }
                    else
                    {
                        DATA = null;
                        // Each timed-out attempt writes one trace line, so a complete failure
                        // leaves three lines in the trace output.
                        Trace.WriteLine("Status ERROR No replay from the receive thread ");
                    }
                    CommManadger.DisposeId((byte)i);
                }
            }
            return DATA;
        }
        /// <summary>
        /// Writes NbBL blocks starting at BLStart from TAGData, waiting WRITE_WAIT_TIME_TAG_LF per
        /// attempt. Only timeouts are retried; a reply carrying an error code is returned at once.
        /// If all three attempts time out the result is RWMRepError.
        /// </summary>
        public Acknldg WriteLF(byte DST, byte BLStart, byte NbBL, byte[] TAGData)
        {
            Acknldg _Acknldg = Acknldg.OperationSuccessful;
            Packet _packet;
            int retries = 0;
            while (retries < 3)
            {
                retries++;
                _packet = new Packet();
                _packet.formatForWriteLF(_source, DST, BLStart, NbBL, TAGData);
                int i;

                i = _packet.ID;
                lock (CommManadger.responseSignal[_packet.ID])
                {
                    lock (CommManadger.SendQueue)
                    {
                        CommManadger.SendQueue.Enqueue(_packet);
                    }
                    if (Monitor.Wait(CommManadger.responseSignal[i], WRITE_WAIT_TIME_TAG_LF))
                    {
                        _packet = CommManadger.responseSignal[i];

                        _Acknldg = _packet.extractErrorCode();
                        // Any reply, successful or not, ends the loop, so an error acknowledgement
                        // is never resent.
                        retries = 3;
                    }
                    else
                    {
                        _Acknldg = Acknldg.RWMRepError;
                    }
                    CommManadger.DisposeId((byte)i);
                }
            }
            return _Acknldg;
		}
		/// <summary>
		/// Same retry shape and write timeout as WriteLF, but the frame comes from formatForAddLF.
		/// All three attempts timing out gives RWMRepError.
		/// </summary>
		public Acknldg AddLF(byte DST, Byte BLStart, Byte NbBL, Byte[] TAGData)
        {
            Acknldg _Acknldg = Acknldg.OperationSuccessful;
            Packet _packet;
            int retries = 0;
            while (retries < 3)
            {
                retries++;
                _packet = new Packet();
                _packet.formatForAddLF(_source, DST, BLStart, NbBL, TAGData);
                int i;

                i = _packet.ID;
                lock (CommManadger.responseSignal[_packet.ID])
                {
                    lock (CommManadger.SendQueue)
                    {
                        CommManadger.SendQueue.Enqueue(_packet);
                    }
                    if (Monitor.Wait(CommManadger.responseSignal[i], WRITE_WAIT_TIME_TAG_LF))
                    {
                        _packet = CommManadger.responseSignal[i];

                        _Acknldg = _packet.extractErrorCode();
                        retries = 3;
                    }
                    else
                    {
                        _Acknldg = Acknldg.RWMRepError;
                    }
                    CommManadger.DisposeId((byte)i);
                }
            }
            return _Acknldg;
		}
        /// <summary>
        /// Sends BLStart, NbBL and TAGData through formatForComparLF and waits
        /// READ_WAIT_TIME_TAG_LF per attempt. The reply is decoded by extractReadDataLF, the same
        /// decoder ReadLF uses. If all attempts time out, AckCode is RWMRepError and the rest of
        /// the record is as built by new Data().
        /// </summary>
        public Data ComparLF(byte DST, Byte BLStart, Byte NbBL, Byte[] TAGData)
        {
            Data _Data;
            _Data = new Data();
            Packet _packet;
            int retries = 0;
            _Data.AckCode = Acknldg.OperationSuccessful;
            while (retries < 3)
            {
                retries++;
                _packet = new Packet();
                _packet.formatForComparLF(_source, DST, BLStart, NbBL, TAGData);
                int i;

                i = _packet.ID;
                lock (CommManadger.responseSignal[_packet.ID])
                {
                    lock (CommManadger.SendQueue)
                    {
                        CommManadger.SendQueue.Enqueue(_packet);
                    }
                    if (Monitor.Wait(CommManadger.responseSignal[i], READ_WAIT_TIME_TAG_LF))
                    {
                        _packet = CommManadger.responseSignal[i];
                        // The whole record is replaced by the decoded reply, so the
                        // OperationSuccessful preset is discarded and AckCode comes from
                        // extractReadDataLF.
                        _Data = _packet.extractReadDataLF();
                        retries = 3;
                    }
                    else
                    {
                        _Data.AckCode = Acknldg.RWMRepError;
                    }
                    CommManadger.DisposeId((byte)i);
                }
            }
            return _Data;
		}
        /// <summary>
        /// Reads NbBl blocks starting at BLStart, waiting READ_WAIT_TIME_TAG_LF per attempt. The
        /// first reply decoded by extractReadDataLF is returned.
        /// </summary>
        public Data ReadLF(byte DST, Byte BLStart, Byte NbBl)
        {
            Data _Data;
            // Presets the failure result. If all three attempts time out, the caller gets
            // CommWithRWMError with a null TabData.
            _Data.AckCode = Acknldg.CommWithRWMError;
            _Data.TabData = null;
            Packet _packet;
            int retries = 0;
            while (retries < 3)
            {
                retries++;
                _packet = new Packet();
                _packet.formatForReadLF(_source, DST, BLStart, NbBl);
                int i;

                i = _packet.ID;
                lock (CommManadger.responseSignal[_packet.ID])
                {
                    lock (CommManadger.SendQueue)
                    {
                        CommManadger.SendQueue.Enqueue(_packet);
                    }
                    if (Monitor.Wait(CommManadger.responseSignal[i], READ_WAIT_TIME_TAG_LF))
                    {
                        _packet = CommManadger.responseSignal[i];
                        _Data = _packet.extractReadDataLF();
                        retries = 3;
                    }
                    else
                    {
                        _Data.AckCode = Acknldg.CommWithRWMError;
                    }
                    CommManadger.DisposeId((byte)i);
                }
            }
            return _Data;
        }
        /// <summary>
        /// Sends a 32-bit UID through formatForUnSelectLF. The wait is a fixed 10000 ms per attempt
        /// (Monitor.Wait counts milliseconds), so three timeouts block for about 30 seconds and
        /// return CommWithRWMError.
        /// </summary>
        public Acknldg UnSelectLF(byte DST, UInt32 UID)
        {
            Acknldg _Acknldg = Acknldg.CommWithRWMError;
            Packet _packet;
            int retries = 0;
            while (retries < 3)
            {
                retries++;
                _packet = new Packet();
                _packet.formatForUnSelectLF(_source, DST, UID);
                int i;

                i = _packet.ID;
                lock (CommManadger.responseSignal[_packet.ID])
                {
                    lock (CommManadger.SendQueue)
                    {
                        CommManadger.SendQueue.Enqueue(_packet);
                    }
                    if (Monitor.Wait(CommManadger.responseSignal[i], 10000))
                    {
                        _packet = CommManadger.responseSignal[i];

                        _Acknldg = _packet.extractErrorCode();
                        retries = 3;
                    }
                    else
                    {
                        _Acknldg = Acknldg.CommWithRWMError;
                    }
                    CommManadger.DisposeId((byte)i);
                }
            }
            return _Acknldg;
		}
        /// <summary>
        /// Same as UnSelectLF, with the frame from formatForSelectLF. It has the same 10000 ms
        /// per-attempt wait and the same CommWithRWMError result when all attempts time out.
        /// </summary>
        public Acknldg SelectLF(byte DST, UInt32 UID)
        {
            Acknldg _Acknldg = Acknldg.CommWithRWMError;
            Packet _packet;
            int retries = 0;
            while (retries < 3)
            {
                retries++;
                _packet = new Packet();
                _packet.formatForSelectLF(_source, DST, UID);
                int i;

                i = _packet.ID;
                lock (CommManadger.responseSignal[_packet.ID])
                {
                    lock (CommManadger.SendQueue)
                    {
                        CommManadger.SendQueue.Enqueue(_packet);
                    }
                    if (Monitor.Wait(CommManadger.responseSignal[i], 10000))
                    {
                        _packet = CommManadger.responseSignal[i];

                        _Acknldg = _packet.extractErrorCode();
                        retries = 3;
                    }
                    else
                    {
                        _Acknldg = Acknldg.CommWithRWMError;
                    }
                    CommManadger.DisposeId((byte)i);
                }
            }
            return _Acknldg;
		}
        /// <summary>
        /// Sends the 16-bit PIN through formatForLogin with the same three attempts of 10000 ms. An
        /// error acknowledgement in the reply is returned as is and not retried.
        /// </summary>
        public Acknldg LoginLF(byte DST, UInt16 PIN)
        {
            Acknldg _Acknldg = Acknldg.CommWithRWMError;
            Packet _packet;
            int retries = 0;
            while (retries < 3)
            {
                retries++;
                _packet = new Packet();
                _packet.formatForLogin(_source, DST, PIN);
                int i;

                i = _packet.ID;
                lock (CommManadger.responseSignal[_packet.ID])
                {
                    lock (CommManadger.SendQueue)
                    {
                        CommManadger.SendQueue.Enqueue(_packet);
                    }
                    if (Monitor.Wait(CommManadger.responseSignal[i], 10000))
                    {
                        _packet = CommManadger.responseSignal[i];

                        _Acknldg = _packet.extractErrorCode();
                        retries = 3;
                    }
                    else
                    {
                        _Acknldg = Acknldg.CommWithRWMError;
                    }
                    CommManadger.DisposeId((byte)i);
                }
            }
            return _Acknldg;
		}
		}
}
