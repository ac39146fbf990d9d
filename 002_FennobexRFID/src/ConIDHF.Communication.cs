/*
 * Moves Packet frames between callers and RFID stations over an RS-485 serial port or a Hilscher
 * fieldbus board (Profibus, DeviceNet or Ethernet). Init opens the chosen medium and starts
 * background threads. A caller builds a Packet, locks the responseSignal slot indexed by its ID,
 * enqueues the packet on SendQueue and waits on that slot. A worker thread writes the frame,
 * decodes the reply, stores it in the same slot and pulses the waiters. Both directions are also
 * copied into ConIDHF.SendReceiveQueue. Packet encodes and decodes the frame layout SOF, SRC, DST,
 * LENH, LENL, ID, CMD, data, CRC, EOF, using an 8-bit CCITT CRC.
 */
using System;
using System.IO.Ports;
using Communication.IO.Tools;
using System.Collections.Generic;
using System.Threading;
using Fennobex.RFID.Profibus;
using System.Runtime.InteropServices;
using Hilscher;

namespace Fennobex.RFID
{

	public partial class ConIDHF
	{

		/// <summary>
		/// Static state shared by every ConIDHF call. Its queues and response slots are touched by
		/// caller threads and worker threads, so each access goes through a lock on the collection
		/// or slot involved.
		/// </summary>
		private static class CommManadger
		{
			public static bool[] TabID;
			public static byte cnt;
			/// <summary>
			/// Holds 256 slots, one per possible packet ID. Each slot serves two roles: it is the
			/// monitor that a caller waits on, and it is where the worker thread leaves the reply
			/// with that ID.
			/// </summary>
			public static Packet[] responseSignal;
			/// <summary>
			/// Created by each Init call.
			/// </summary>
			public static Packet ReceivePacketSignal;
			/// <summary>
			/// Outgoing packets. Callers enqueue them under lock(SendQueue) and the active worker
			/// thread dequeues them.
			/// </summary>
			public static Queue<Packet> SendQueue;
			/// <summary>
			/// Only used on RS-485. Receive fills it with CRC-checked frames and SendAndFilter
			/// drains it.
			/// </summary>
			public static Queue<Packet> ReceiveQueue;
			private static Thread ReceiveThread;
			private static Thread SendAndFilterThread;
			private static Thread SendAndFilterThreadBus;
			private static SerialPort oSerialPort;
			/// <summary>
			/// Board number handed to the CIF driver calls. It holds -1 until InitCIFBoard sets it.
			/// </summary>
			private static short _board = -1;
			private static CIFDeviceDriver _drv;
			#region Serial
			#region public
			/// <summary>
			/// Runs only when neither a serial receive thread nor a bus thread exists. If one is
			/// already running, it returns true without reopening anything. Any exception, such as
			/// a port that fails to open, makes it return false.
			/// </summary>
			public static bool Init(int baudrate, string comport, BusType bus)
			{
				if (ReceiveThread == null && SendAndFilterThreadBus == null)
				{
					try
					{

						if (bus == BusType.Rs485)
						{
							try
							{
								// Closes any earlier port first. The empty catch absorbs the
								// failure when there is none yet.
								oSerialPort.Close();
							}
							catch { }
							oSerialPort = new SerialPort(comport, baudrate);
							oSerialPort.ReadTimeout = 3000;
							oSerialPort.WriteTimeout = 3000;
							oSerialPort.Open();

							// The queues are created before the threads start, because both
							// threads read them from their first loop pass.
							ConIDHF.SendReceiveQueue = new Queue<Packet>();
							SendQueue = new Queue<Packet>();
							ReceiveQueue = new Queue<Packet>();
							ReceivePacketSignal = new Packet();
							responseSignal = new Packet[256];
							ReceiveThread = new Thread(Receive);
							SendAndFilterThread = new Thread(SendAndFilter);
							ReceiveThread.Priority = ThreadPriority.Highest;
							SendAndFilterThread.Priority = ThreadPriority.Highest;
							ReceiveThread.Start();
							SendAndFilterThread.Start();
						}

						if (bus == BusType.Profibus)
						{
							// Profibus uses CIF board 1 and DeviceNet uses board 0. Both are
							// driven by the same SendAndFilterBus thread.
							InitCIFBoard(1);
							ConIDHF.SendReceiveQueue = new Queue<Packet>();
							SendQueue = new Queue<Packet>();
							ReceivePacketSignal = new Packet();
							responseSignal = new Packet[256];
							SendAndFilterThreadBus = new Thread(SendAndFilterBus);
							SendAndFilterThreadBus.Priority = ThreadPriority.BelowNormal;
							SendAndFilterThreadBus.Start();
						}
						if (bus == BusType.DeviceNet)
						{
							InitCIFBoard(0);
							ConIDHF.SendReceiveQueue = new Queue<Packet>();
							SendQueue = new Queue<Packet>();
							ReceivePacketSignal = new Packet();
							responseSignal = new Packet[256];
							SendAndFilterThreadBus = new Thread(SendAndFilterBus);
							SendAndFilterThreadBus.Priority = ThreadPriority.BelowNormal;
							SendAndFilterThreadBus.Start();
						}

						if (bus == BusType.Ethernet)
						{
							InitCIFBoardX(1);
							ConIDHF.SendReceiveQueue = new Queue<Packet>();
							SendQueue = new Queue<Packet>();
							ReceivePacketSignal = new Packet();
							responseSignal = new Packet[256];
							SendAndFilterThreadBus = new Thread(SendAndFilterBusX);
							SendAndFilterThreadBus.Priority = ThreadPriority.BelowNormal;
							SendAndFilterThreadBus.Start();
						}

						cnt = 0;
						TabID = new bool[256];
						// Puts a fresh Packet in each of the 256 response slots, so every ID has
						// an object that can be locked and waited on.
						for (int i = 0; i <= 255; i++)
						{
							TabID[i] = false;
							responseSignal[i] = new Packet();
						}
					}
					catch
					{
						return false;
					}
				}

				return true;
			}

			/// <summary>
			/// Same as the string overload, except the port name is built from a number: comport 3
			/// opens "COM3". For Ethernet, this overload passes 0 to InitCIFBoardX where the string
			/// overload passes 1.
			/// </summary>
			public static bool Init(int baudrate, int comport, BusType bus)
			{
				if (ReceiveThread == null && SendAndFilterThreadBus == null)
				{
					try
					{
						if (bus == BusType.Rs485)
						{

							try
							{
								oSerialPort.Close();
							}
							catch { }
							oSerialPort = new SerialPort("COM" + comport.ToString(), baudrate);
							oSerialPort.ReadTimeout = 3000;
							oSerialPort.WriteTimeout = 3000;
							oSerialPort.Open();

							ConIDHF.SendReceiveQueue = new Queue<Packet>();
							SendQueue = new Queue<Packet>();
							ReceiveQueue = new Queue<Packet>();
							ReceivePacketSignal = new Packet();
							responseSignal = new Packet[256];
							ReceiveThread = new Thread(Receive);
							SendAndFilterThread = new Thread(SendAndFilter);
							ReceiveThread.Priority = ThreadPriority.Highest;
							SendAndFilterThread.Priority = ThreadPriority.Highest;
							ReceiveThread.Start();
							SendAndFilterThread.Start();
						}

						if (bus == BusType.Profibus)
						{
							InitCIFBoard(1);
							ConIDHF.SendReceiveQueue = new Queue<Packet>();
							SendQueue = new Queue<Packet>();
							ReceivePacketSignal = new Packet();
							responseSignal = new Packet[256];
							SendAndFilterThreadBus = new Thread(SendAndFilterBus);
							SendAndFilterThreadBus.Priority = ThreadPriority.BelowNormal;
							SendAndFilterThreadBus.Start();
						}
						if (bus == BusType.DeviceNet)
						{
							InitCIFBoard(0);
							ConIDHF.SendReceiveQueue = new Queue<Packet>();
							SendQueue = new Queue<Packet>();
							ReceivePacketSignal = new Packet();
							responseSignal = new Packet[256];
							SendAndFilterThreadBus = new Thread(SendAndFilterBus);
							SendAndFilterThreadBus.Priority = ThreadPriority.BelowNormal;
							SendAndFilterThreadBus.Start();
						}
						if (bus == BusType.Ethernet)
						{
							InitCIFBoardX(0);
							ConIDHF.SendReceiveQueue = new Queue<Packet>();
							SendQueue = new Queue<Packet>();
							ReceivePacketSignal = new Packet();
							responseSignal = new Packet[256];
							SendAndFilterThreadBus = new Thread(SendAndFilterBusX);
							SendAndFilterThreadBus.Priority = ThreadPriority.BelowNormal;
							SendAndFilterThreadBus.Start();
						}
						cnt = 0;
						TabID = new bool[256];
						for (int i = 0; i <= 255; i++)
						{
							TabID[i] = false;
							responseSignal[i] = new Packet();
						}
					}
					catch
					{
						return false;
					}
				}

				return true;

			}



			/// <summary>
			/// Aborts and joins each worker thread that exists, then clears its field so a later
			/// Init passes its guard again. The serial close is wrapped because the port may be
			/// null or already closed in the bus modes.
			/// </summary>
			public static void Close()
			{
				if (ReceiveThread != null)
				{
					ReceiveThread.Abort();
					ReceiveThread.Join();
					ReceiveThread = null;
				}
				if (SendAndFilterThread != null)
				{
					SendAndFilterThread.Abort();
					SendAndFilterThread.Join();
					SendAndFilterThread = null;
				}
				if (SendAndFilterThreadBus != null)
				{
					SendAndFilterThreadBus.Abort();
					SendAndFilterThreadBus.Join();
					SendAndFilterThreadBus = null;
				}
				try
				{
					oSerialPort.Close();
				}
				catch
				{
				}
			}
			#endregion
		
			
			public static byte GetId()
			{
				return 0;

			}
			public static void DisposeId(byte Id)
			{
				return;
			}
			#region private
			/// <summary>
			/// Serial receive loop that rebuilds frames byte by byte. BytesCounter is the index of
			/// the next byte in buffer. Index 0 must be SOF, indexes 3 and 4 hold the big-endian
			/// length, and EOF must sit at index length + 6. Example: length 4 gives ID, CMD and
			/// two data bytes at 5–8, CRC at 9 and EOF at 10, so the frame is 11 bytes.
			/// </summary>
			public static void Receive()
			{
				Packet Receivepacket;
				byte[] buffer = new byte[1024];
				byte bytetoreceive;
				Int16 LenDatatoReceive = 0;
				int BytesCounter = 0;
				int LostChar = 0;
				try

				{
					while (true)
					{
						// Polls the port and sleeps 1 ms when nothing is waiting, so ReadByte is
						// only called when a byte is present.
						if (oSerialPort.BytesToRead != 0)
						{
							bytetoreceive = (byte)oSerialPort.ReadByte();
							buffer[BytesCounter] = bytetoreceive;
							if (BytesCounter == 0)
							{
								// A byte that is not SOF at index 0 is dropped. The counter stays
								// at 0 so the next byte is tested as SOF again.
								if (bytetoreceive == (byte)ConIDHF.FIELD.SOF)
								{
									BytesCounter = 1;
									LostChar = 0;
								}
								else
								{
									System.Diagnostics.Trace.WriteLine("SOF ERROR IN receive thread");
									if (LostChar == 0)
									{
										LostChar++;
									}
									BytesCounter = 0;
								}
							}

							else if (BytesCounter == 3)
							{
								// The high length byte must be zero. Any nonzero value pushes the
								// result to 256 or more, which trips the check below and restarts
								// the search for SOF. The length therefore stays at 255 or less,
								// and the frame stays far inside the 1024-byte buffer.
								LenDatatoReceive = (Int16)(bytetoreceive << 8);
								BytesCounter++;
								if (LenDatatoReceive > 0xff)
								{
									LenDatatoReceive = 0;
									BytesCounter = 0;
									System.Diagnostics.Trace.WriteLine("lenght > 0xff ERROR IN receive thread");
								}
							}

							else if (BytesCounter == 4)
							{
								LenDatatoReceive += bytetoreceive;
								BytesCounter++;
							}
							else if (BytesCounter == LenDatatoReceive + 6)
							{
								if (bytetoreceive == (byte)ConIDHF.FIELD.EOF)
								{
									BytesCounter = 0;

									// A length below 2 is rejected before the Packet constructor
									// runs. That constructor allocates length − 2 data bytes, and
									// a negative size would throw.
									if (LenDatatoReceive < 2)
									{
										System.Diagnostics.Trace.WriteLine("lenght < 2 ERROR IN receive thread");
									}
									else
									{
										Receivepacket = new Packet(buffer);

										// Only frames whose CRC matches are queued for
										// SendAndFilter. Frames that fail are traced and dropped.
										if (Receivepacket.CheckCRC())
										{
											lock (ReceiveQueue)
											{
												Receivepacket.Direction = ConIDHF.Sense.IN;
												ReceiveQueue.Enqueue(Receivepacket);
											}
											BytesCounter = 0;

										}
										else
										{
											System.Diagnostics.Trace.WriteLine("CRC ERROR IN receive thread");
										}
									}
								}
								else
								{
									System.Diagnostics.Trace.WriteLine("EOF ERROR IN receive thread");
									BytesCounter = 0;
								}
							}
							else
							{
								// aucune erreur
								BytesCounter++;
							}

							// Safety net: if the counter ever runs more than 10 past the declared
							// length, the parser resets to wait for the next SOF.
							if (BytesCounter > (LenDatatoReceive + 10))
							{
								BytesCounter = 0;
								LenDatatoReceive = 0;
								System.Diagnostics.Trace.WriteLine("cnt >lenght +10 0xff ERROR IN receive thread");
							}
							else if (LenDatatoReceive > 0xff)
							{
								BytesCounter = 0;
								LenDatatoReceive = 0;
								System.Diagnostics.Trace.WriteLine("lenght > 0xff ERROR IN receive thread");
							}
						}
						else
						{
							Thread.Sleep(1);
						}

					}
				}
				catch (System.IO.IOException)
				{
					System.Threading.Thread.CurrentThread.Abort();
				}
				catch (System.ObjectDisposedException)
				{
					if (ReceiveThread != null)
					{
						ReceiveThread = null;
					}
				}
				catch
				{
					Close();
				}
			}

			/// <summary>
			/// Serial worker. Each pass sends at most one queued packet and routes at most one
			/// received frame.
			/// </summary>
			public static void SendAndFilter()
			{
				Packet SendPacket = new Packet();
				Packet ReceivePacket = new Packet();
				int ReceivePacketId;

				try
				{
					while (true)
					{
						Thread.Sleep(1);
						if (SendQueue.Count != 0)
						{
							// Count is read outside the lock, but only this thread dequeues, so a
							// nonzero count still holds when the lock is taken.
							lock (SendQueue) SendPacket = SendQueue.Dequeue();
							oSerialPort.Write(SendPacket.getByteArray(), 0, SendPacket.getByteArray().Length);
							lock (ConIDHF.SendReceiveQueue)
							{
								ConIDHF.SendReceiveQueue.Enqueue(SendPacket);
								// Keeps the shared log bounded: once it passes 100 entries it is
								// emptied completely.
								if (ConIDHF.SendReceiveQueue.Count > 100)
									ConIDHF.SendReceiveQueue.Clear(); 
							}
						}
						lock (ReceiveQueue)
						{
							if (ReceiveQueue.Count != 0)
							{
								ReceivePacket = ReceiveQueue.Dequeue();
								lock (ConIDHF.SendReceiveQueue)
								{
									ConIDHF.SendReceiveQueue.Enqueue(ReceivePacket);
								}
								ReceivePacketId = ReceivePacket.ID;
								// Takes the lock the caller released by entering Monitor.Wait.
								// PulseAll requires that lock to be held. The waiter cannot resume
								// until this block exits, and by then the slot already holds the
								// reply, which the waiter reads back.
								lock (responseSignal[ReceivePacketId])
								{
									// WakeUp
									Monitor.PulseAll(responseSignal[ReceivePacketId]);
									// Swaps the received packet into the slot. Later callers with
									// this ID then lock and wait on the new object.
									responseSignal[ReceivePacketId] = ReceivePacket;
								}
							}
						}

					}

				}
				// Following exception are launch while closing so just close a thread
				catch (System.IO.IOException err)
				{
					System.Diagnostics.Trace.WriteLine("IOException in SendAndFilter thread");
					System.Threading.Thread.CurrentThread.Abort();
				}
				catch (System.ObjectDisposedException err)
				{
					System.Diagnostics.Trace.WriteLine("ObjectDisposedException in SendAndFilter thread");
					if (SendAndFilterThread != null)
					{
						SendAndFilterThread = null;
					}

				}
				catch
				{
					System.Diagnostics.Trace.WriteLine("Exeption in SendAndFilter thread");
				}
			}
			#endregion
			# endregion

			#region Profibus

			/// <summary>
			/// Creates the CIF driver, initialises the board and performs one 1-byte I/O exchange
			/// of 0x00.
			/// </summary>
			private static void InitCIFBoard(short boardNb)
			{
				_drv = new CIFDeviceDriver();
				_board = boardNb;
				CIFDeviceDriver.DevInitBoard((ushort)_board, 0);
				byte[] data = { 0x00 };
				CIFDeviceDriver.DevExchangeIO((ushort)_board, 0, ref data, 0x00, 1, out data, 100);

			}

			private static void InitCIFBoardX(short boardNb)
			{
			}

			//Thread for Profibus
			public static void SendAndFilterBus()
			{
				Packet SendPacket = new Packet();
				short p;

				try
				{
					byte[] buffin = new byte[64];
					byte[] buffout = new byte[64];
					for (int j = 0; j < 64; j++)
					{
						buffin[j] = 0x00;
						buffout[j] = 0x00;
					}

					// The first exchange with an all-zero image reads the device's current
					// handshake byte.
					p = CIFDeviceDriver.DevExchangeIO((ushort)_board, 0, ref buffin, 0x00, 64, out buffout, 100);

					Thread.Sleep(200);
					// Copies the device's bits 0 and 1 and forces bits 6 and 7 on, so the first
					// send starts in step with the device. Example: buffout[0] = 0x41 gives 0x41 &
					// 0xC3 = 0x41, then ^ 0xC0 = 0x81, then | 0xC0 = 0xC1.
					buffin[0] = (byte)((buffout[0] & 0xC3) ^ 0xC0);
					buffin[0] |= 0xC0;

					p = CIFDeviceDriver.DevExchangeIO((ushort)_board, 0, ref buffin, 0x00, 64, out buffout, 100);

					while (true)
					{
						if (SendQueue.Count != 0)
						{
							lock (SendQueue) SendPacket = SendQueue.Dequeue();
							lock (ConIDHF.SendReceiveQueue)
							{
								ConIDHF.SendReceiveQueue.Enqueue(SendPacket);
							}

							//Profibus send management
							byte[] dattoend = SendPacket.getByteArray();
							// Only the destination, the low length byte and LENL bytes starting at
							// the command byte are copied; the ID byte is not. LENL must be at
							// most 55 so that 9 + LENL stays inside the 64-byte image. Example:
							// LENL 4 copies CMD, two data bytes and the CRC into bytes 9–12.
							buffin[8] = dattoend[2]; //On base destinataire
							buffin[4] = dattoend[4]; //Lg
							for (int j = 0; j < dattoend[4]; j++)
							{
								buffin[9 + j] = dattoend[6 + j]; //Données
							}

							p = CIFDeviceDriver.DevExchangeIO((ushort)_board, 0, ref buffin, 0x00, 64, out buffout, 100);
							if (p != 0)
							{
								// A nonzero return code from the driver gets exactly one repeat of
								// the same exchange.
								p = CIFDeviceDriver.DevExchangeIO((ushort)_board, 0, ref buffin, 0x00, 64, out buffout, 100);
							}
							// Keeps exchanging until the device reports both top bits of byte 0
							// set.
							while ((buffout[0] & 0xc0) != 0xc0)
							{
								p = CIFDeviceDriver.DevExchangeIO((ushort)_board, 0, ref buffin, 0x00, 64, out buffout, 100);
							}
							// Flipping bit 0 of the device's handshake byte signals that a new
							// request is in the image.
							buffin[0] = (byte)((buffout[0] ^ 0x01) | 0xC0);

							p = CIFDeviceDriver.DevExchangeIO((ushort)_board, 0, ref buffin, 0x00, 64, out buffout, 100);

							// Waits until the device echoes the flipped bit 0 and holds bit 1
							// opposite to ours. That state is taken as the reply being ready in
							// buffout.
							while (((buffout[0] & 0x01) != (buffin[0] & 0x01)) || ((buffout[0] & 0x02) == (buffin[0] & 0x02)))
							{
								p = CIFDeviceDriver.DevExchangeIO((ushort)_board, 0, ref buffin, 0x00, 64, out buffout, 100);
							}
							Packet ReceivePacket = null;
							// Accepts reply lengths from 2 to 55. The lower bound keeps the Packet
							// data size non-negative and the upper bound keeps bytes 9 + length
							// inside the image.
							if (buffout[4] >= 2 && buffout[4] <= buffout.Length - 9)
							{
								// Rebuilds a serial-style frame of length + 7 bytes. SOF, DST,
								// LENH and ID stay 0, so bus replies always land in response slot
								// 0. Example: length 4 fills indexes 6–9 from buffout[9..12]; the
								// Packet constructor then reads CMD at 6, data at 7–8, CRC at 9
								// and EOF (0) at 10.
								byte[] datareceived = new byte[buffout[4] + 7];
								datareceived[1] = buffout[8]; //On base destinataire
								datareceived[3] = 0;
								datareceived[5] = 0;
								datareceived[4] = buffout[4]; //Lg
								for (int j = 0; j < buffout[4]; j++)
								{
									datareceived[6 + j] = buffout[9 + j]; //Données
								}
								ReceivePacket = new Packet(datareceived);
								ReceivePacket.Direction = ConIDHF.Sense.IN;
							}
							else
							{
								System.Diagnostics.Trace.WriteLine("lenght ERROR IN SendAndFilter thread");
							}
							//confirmation

							buffin[0] = buffout[0];
							// Writing the device's own handshake byte back acknowledges the reply
							// before it is passed on to the waiting caller.
							p = CIFDeviceDriver.DevExchangeIO((ushort)_board, 0, ref buffin, 0x00, 64, out buffout, 100);


							if (ReceivePacket != null)
							{
								lock (ConIDHF.SendReceiveQueue)
								{
									ConIDHF.SendReceiveQueue.Enqueue(ReceivePacket);
								}
								int ReceivePacketId = ReceivePacket.ID;
								// Same wake-up and slot swap as the serial path. The caller
								// waiting on this ID resumes and reads the reply from the slot.
								lock (responseSignal[ReceivePacketId])
								{
									// WakeUp
									Monitor.PulseAll(responseSignal[ReceivePacketId]);
									responseSignal[ReceivePacketId] = ReceivePacket;
								}
							}
						}

					}

				}
				// Following exception are launch while closing so just close a thread
				catch (System.IO.IOException err)
				{
					System.Diagnostics.Trace.WriteLine("IOException in SendAndFilter thread");
					System.Threading.Thread.CurrentThread.Abort();
				}
				catch (System.ObjectDisposedException err)
				{
					System.Diagnostics.Trace.WriteLine("ObjectDisposedException in SendAndFilter thread");
					if (SendAndFilterThreadBus != null)
					{
						SendAndFilterThreadBus = null;
					}

				}
				catch
				{
					System.Diagnostics.Trace.WriteLine("Exeption in SendAndFilter thread");
				}
			}


			//Thread for Ethernet
			public static void SendAndFilterBusX()
			{
				Packet SendPacket = new Packet();
				byte[] buffin, buffout;
				DevXMngr dox = null;
				try
				{


					buffin = new byte[64];
					buffout = new byte[64];
					for (int j = 0; j < 64; j++)
					{
						buffin[j] = 0x00;
						buffout[j] = 0x00;
					}

					// On écrit octet 0 du buffer (dans l'adresse 0
					// pour provoquer une remonté des informations de la part du capteur)
					
					buffin[0] = 0xc0;

					dox = new DevXMngr();
					// The driver must be open before the channel, and the channel before any I/O.
					// Every catch path below closes them in the reverse order.
					dox.xDriverOpen();
					dox.xChannelOpen("cifX1", (ulong)0);
					dox.xChannelInfo();

					dox.xChannelIOWrite(0, 0, 64, ref buffin);
					dox.xChannelIORead(0, 0, 64, ref buffout);

					
					while (true)
					{
						if (SendQueue.Count != 0)
						{
							lock (SendQueue) SendPacket = SendQueue.Dequeue();
							lock (ConIDHF.SendReceiveQueue)
							{
								ConIDHF.SendReceiveQueue.Enqueue(SendPacket);
							}

							byte[] dattoend = SendPacket.getByteArray();
							buffin[8] = dattoend[2]; //On base destinataire
							buffin[4] = dattoend[4]; //Lg
							for (int j = 0; j < dattoend[4]; j++)
							{
								buffin[9 + j] = dattoend[6 + j]; //Données
							}

							
							dox.xChannelIOWrite(0, 0, 64, ref buffin);
							dox.xChannelIORead(0, 0, 64, ref buffout);
															
							// This first wait only reads: the request is already written, and the
							// loop polls until bits 6 and 7 of the device's byte 0 are set.
							while ((buffout[0] & 0xc0) != 0xc0)
							{
								dox.xChannelIORead(0, 0, 64, ref buffout);
							}
						
							buffin[0] = (byte)((buffout[0] ^ 0x01) | 0xC0);

							
							dox.xChannelIOWrite(0, 0, 64, ref buffin);
							dox.xChannelIORead(0, 0, 64, ref buffout);
					
							// Rewrites the request on every poll until the device echoes bit 0 and
							// shows bit 1 opposite to ours.
							while (((buffout[0] & 0x01) != (buffin[0] & 0x01)) || ((buffout[0] & 0x02) == (buffin[0] & 0x02)))
							{
								dox.xChannelIOWrite(0, 0, 64, ref buffin);
								dox.xChannelIORead(0, 0, 64, ref buffout);
							}
							Packet ReceivePacket = null;
							if (buffout[4] >= 2 && buffout[4] <= buffout.Length - 9)
							{
								byte[] datareceived = new byte[buffout[4] + 7];
								datareceived[1] = buffout[8]; //On base destinataire
								datareceived[3] = 0;
								datareceived[5] = 0;
								datareceived[4] = buffout[4]; //Lg
								for (int j = 0; j < buffout[4]; j++)
								{
									datareceived[6 + j] = buffout[9 + j]; //Données
								}
								ReceivePacket = new Packet(datareceived);
								ReceivePacket.Direction = ConIDHF.Sense.IN;
							}
							else
							{
								System.Diagnostics.Trace.WriteLine("lenght ERROR IN SendAndFilter thread");
							}
							//confirmation

							buffin[0] = buffout[0];
							
							dox.xChannelIOWrite(0, 0, 64, ref buffin);
							dox.xChannelIORead(0, 0, 64, ref buffout);


							if (ReceivePacket != null)
							{
								lock (ConIDHF.SendReceiveQueue)
								{
									ConIDHF.SendReceiveQueue.Enqueue(ReceivePacket);
								}
								int ReceivePacketId = ReceivePacket.ID;
								lock (responseSignal[ReceivePacketId])
								{
									// WakeUp
									Monitor.PulseAll(responseSignal[ReceivePacketId]);
									responseSignal[ReceivePacketId] = ReceivePacket;
								}
							}
						}
					}
					

				}
				// Following exception are launch while closing so just close a thread
				catch (System.IO.IOException err)
				{
					System.Diagnostics.Trace.WriteLine("IOException in SendAndFilter thread");
					if (dox != null)
					{
						dox.xChannelClose();
						dox.xDriverClose();
					}
					System.Threading.Thread.CurrentThread.Abort();
				}
				catch (System.ObjectDisposedException err)
				{
					System.Diagnostics.Trace.WriteLine("ObjectDisposedException in SendAndFilter thread");
					if (SendAndFilterThreadBus != null)
					{
						SendAndFilterThreadBus = null;
						if (dox != null)
						{
							dox.xChannelClose();
							dox.xDriverClose();
						}
					}

				}
				catch
				{
					System.Diagnostics.Trace.WriteLine("Exeption in SendAndFilter thread");
					if (dox != null)
					{
						dox.xChannelClose();
						dox.xDriverClose();
					}
				}
			}
			#endregion
		}
		//////////////End of command Manager Class////////////////
		//////////////packet Class////////////////
		[ClassInterface(ClassInterfaceType.AutoDual)]
		public partial class Packet
		{
			/// <summary>
			/// Direction of the packet. It starts as UnDef and the receive paths set it to IN.
			/// </summary>
			private ConIDHF.Sense _INOUT;
			private byte _SOF;
			private byte _SRC;
			private byte _DST;
			private byte _LENH;
			private byte _LENL;
			private byte _ID;
			private byte _CMD;
			private byte _CRC;
			private byte _EOF;
			private byte[] _Data;

			public Packet()
			{
				_INOUT = ConIDHF.Sense.UnDef;
			}

			/// <summary>
			/// Parses a raw frame. The 16-bit length counts the ID and CMD bytes, so the data holds
			/// length − 2 bytes and CRC and EOF follow at indexes length + 5 and length + 6. A
			/// length below 2 or a short array throws.
			/// </summary>
			public Packet(byte[] p)
			{
				_INOUT = ConIDHF.Sense.UnDef;
				_SOF = p[0];
				_SRC = p[1];
				_DST = p[2];
				_LENH = p[3];
				_LENL = p[4];
				_ID = p[5];
				_CMD = p[6];
				_Data = new byte[(_LENL + (_LENH << 8)) - 2];
				for (int i = 0; i < _Data.Length; i++)
				{
					_Data[i] = p[7 + i];
				}
				_CRC = p[_Data.Length + 2 + 5];
				_EOF = p[(_Data.Length + 2 + 5) + 1];
			}

			/// <summary>
			/// Builds an outgoing frame. Len is stored as given and data is kept as the caller's
			/// array. The CRC is computed only after every header field is set, because the CRC
			/// input is built from them.
			/// </summary>
			public Packet(byte SRC, byte DST, short Len, bool reservID, ConIDHF.Command CMD, byte[] data)
			{
				_INOUT = ConIDHF.Sense.UnDef;
				_SOF = (byte)ConIDHF.FIELD.SOF;
				_SRC = SRC;
				_DST = DST;
				_LENH = (byte)(Len >> 8);
				_LENL = (byte)Len;
				if (reservID)
				{
					// With reservID set, the ID comes from CommManadger.GetId; otherwise it is 0.
					// That ID decides which response slot the reply is matched to.
					_ID = CommManadger.GetId();
				}
				else
				{
					_ID = 0;
				}
				_CMD = (byte)CMD;
				_Data = data;

				CRCTool crcbyteorder = new CRCTool();
				crcbyteorder.Init(CRCTool.CRCCode.CRC8_CCITT);
				_CRC = (byte)crcbyteorder.crcbitbybitfast(getByteArrayForCRC());
				_EOF = (byte)ConIDHF.FIELD.EOF;
			}

			public byte getSRCNb()
			{
				return _SRC;
			}

			/// <summary>
			/// Joins the two length bytes big-endian: LENH 0x01 and LENL 0x02 give 258.
			/// </summary>
			public int lenght
			{
				get
				{
					return _LENL + (_LENH << 8);
				}
			}
			/// <summary>
			/// Same parsing as the byte[] constructor, but it returns false instead of throwing. It
			/// succeeds only when SOF and EOF have their fixed values and the stored CRC matches.
			/// </summary>
			public bool PutData(byte[] p)
			{
				try
				{

					_INOUT = ConIDHF.Sense.UnDef;
					_SOF = p[0];
					_SRC = p[1];
					_DST = p[2];
					_LENH = p[3];
					_LENL = p[4];
					_ID = p[5];
					_CMD = p[6];
					_Data = new byte[(_LENL + (_LENH << 8)) - 2];
					for (int i = 0; i < _Data.Length; i++)
					{
						_Data[i] = p[7 + i];
					}
					_CRC = p[_Data.Length + 2 + 5];
					_EOF = p[(_Data.Length + 2 + 5) + 1];
					if ((_EOF == (byte)ConIDHF.FIELD.EOF) && (_SOF == (byte)ConIDHF.FIELD.SOF))
					{
						return CheckCRC();
					}
					return false;
				}
				catch
				{
					return false;
				}

			}

			/// <summary>
			/// Full frame size on the wire: five header bytes, the length field's bytes, CRC and
			/// EOF. A length of 4 gives 11.
			/// </summary>
			public ushort getPacketbytesNumber()
			{
				return (ushort)(_LENL + (_LENH << 8) + 7);
			}

			public byte[] Data
			{
				get
				{
					return _Data;
				}
			}

			public byte ID
			{
				get
				{
					return _ID;
				}
			}

			public ConIDHF.Sense Direction
			{
				get
				{
					return _INOUT;
				}
				set
				{
					_INOUT = value;
				}
			}

			/// <summary>
			/// Recomputes the CRC8 CCITT value over the current fields and compares it with the
			/// stored CRC byte.
			/// </summary>
			public bool CheckCRC()
			{
				byte _lastRecCRC;
				CRCTool crcbyteorder = new CRCTool();
				crcbyteorder.Init(CRCTool.CRCCode.CRC8_CCITT);
				_lastRecCRC = (byte)crcbyteorder.crcbitbybitfast(getByteArrayForCRC());
				if (_lastRecCRC == _CRC)
				{
					return true;
				}
				return false;

			}

			/// <summary>
			/// Serialises this packet and compares it to data by length first, then byte by byte.
			/// </summary>
			public bool compareByteArray(byte[] data)
			{
				byte[] byteArray = new byte[getByteArray().Length];
				byteArray = getByteArray();
				if (data.Length == byteArray.Length)
				{
					for (int i = 0; i < data.Length; i++)
					{
						if (byteArray[i] != data[i])
						{
							return false;
						}
					}
				}
				else
				{
					return false;
				}
				return true;
			}

			public byte[] getByteArray()
			{
				// The array size comes from the length field, but CRC and EOF are placed right
				// after the bytes actually present in _Data. With null data they sit at indexes 7
				// and 8.
				byte[] array = new byte[(_LENL + (_LENH << 8)) + 7];
				array[0] = _SOF;
				array[1] = _SRC;
				array[2] = _DST;
				array[3] = _LENH;
				array[4] = _LENL;
				array[5] = _ID;
				array[6] = _CMD;
				int i = 0;
				if (_Data != null)
				{
					i = 0;
					while (i < _Data.Length)
					{
						array[7 + i] = _Data[i];
						i++;
					}
				}
				array[7 + i] = _CRC;
				array[(7 + i) + 1] = _EOF;
				return array;
			}
		}
		//////////////End of packet Class////////////////

		///////////// Public Command Methods ///////////////////////
		#region Public Read/Write Methods
		
		#region Write
		
		public Acknldg WriteConfigLF(byte DST, UInt16 Config)
		{
			// Starts as the communication error, which is also the result when RetryCount is 0 or
			// below and nothing is sent.
			Acknldg Ackn = Acknldg.CommWithRWMError;
			Packet Receivepacket;
			int retry = 0;
			while (retry < RetryCount)
			{
				retry++;
				Receivepacket = new Packet();
				Receivepacket.formatForWriteConfigLF(_source, DST, Config);
				int ReceivePacketId = Receivepacket.ID;

				// The slot is locked before the packet is queued. The worker needs this lock to
				// pulse, so a fast reply cannot arrive before Monitor.Wait is entered and be
				// missed.
				lock (CommManadger.responseSignal[Receivepacket.ID])
				{
					// WAIT - The reply is a message with the same ID
					// Mode Correct Acknoledge - Only the Acknoledge Code Error
					// Modification : Don't check if id() != ReceivePacket.Id because
					//				  if frame is at the end it's automatically change the id
					lock (CommManadger.SendQueue)
					{
						CommManadger.SendQueue.Enqueue(Receivepacket);
					}
					// Wait releases the slot lock while waiting. It returns true if the worker
					// pulsed within WRITE_WAIT_TIME_TAG_LF, and false on timeout, in which case
					// the loop builds and sends a fresh packet.
					if (Monitor.Wait(CommManadger.responseSignal[ReceivePacketId], WRITE_WAIT_TIME_TAG_LF))
					{
						// By the time Wait returns, the worker has replaced the slot with the
						// reply, so reading the slot again yields the answer rather than the
						// request.
						Receivepacket = CommManadger.responseSignal[ReceivePacketId];
						Ackn = Receivepacket.extractErrorCode();
						// Setting retry to RetryCount ends the loop after the first reply,
						// whatever acknowledge code it carries.
						retry = RetryCount;
					}
					else
					{
						Ackn = Acknldg.CommWithRWMError;
					}
					CommManadger.DisposeId((byte) ReceivePacketId);
				}
			}
			return Ackn;
		}		

		
		/// <summary>
		/// Same send, wait and retry sequence as WriteConfigLF, built with formatForWritePassLF.
		/// The result is the reply's error code, or the communication error after every attempt
		/// times out.
		/// </summary>
		public Acknldg WritePassLF(byte DST, UInt16 Pass)
		{
			Acknldg Ackn = Acknldg.CommWithRWMError;
			Packet Receivepacket;
			int retry = 0;
			while (retry < RetryCount)
			{
				retry++;
				
				Receivepacket = new Packet();
				Receivepacket.formatForWritePassLF(_source, DST, Pass);
				int ReceivePacketId = Receivepacket.ID;

				lock (CommManadger.responseSignal[Receivepacket.ID])
				{
					// WAIT - The reply is a message with the same ID
					// Mode Correct Acknoledge - Only the Acknoledge Code Error
					// Modification : Don't check if id() != ReceivePacket.Id because
					//				  if frame is at the end it's automatically change the id
					lock (CommManadger.SendQueue)
					{
						CommManadger.SendQueue.Enqueue(Receivepacket);
					}
					if (Monitor.Wait(CommManadger.responseSignal[ReceivePacketId], WRITE_WAIT_TIME_TAG_LF))
					{
						Receivepacket = CommManadger.responseSignal[ReceivePacketId];
						Ackn = Receivepacket.extractErrorCode();
						retry = RetryCount;
					}
					else
					{
						Ackn = Acknldg.CommWithRWMError;
					}
					CommManadger.DisposeId((byte) ReceivePacketId);
				}
			}

			return Ackn;
		}
		#endregion

		#region Lock
		/// <summary>
		/// Same send, wait and retry sequence as WriteConfigLF. The request carries the start
		/// block, block count and lock type given by the caller.
		/// </summary>
		public Acknldg LockLF(byte DST, byte BlStart, byte NbBl, byte type)
		{
			Acknldg Ackn = Acknldg.CommWithRWMError;
			Packet Receivepacket;
			int retry = 0;
			while (retry < RetryCount)
			{
				retry++;
				Receivepacket = new Packet();

				Receivepacket.formatForLockLF(_source, DST, BlStart, NbBl, type);
				int ReceivePacketId = Receivepacket.ID;

				lock (CommManadger.responseSignal[Receivepacket.ID])
				{
					// WAIT - The reply is a message with the same ID
					// Mode Correct Acknoledge - Only the Acknoledge Code Error
					// Modification : Don't check if id() != ReceivePacket.Id because
					//				  if frame is at the end it's automatically change the id
					lock (CommManadger.SendQueue)
					{
						CommManadger.SendQueue.Enqueue(Receivepacket);
					}
					if (Monitor.Wait(CommManadger.responseSignal[ReceivePacketId], WRITE_WAIT_TIME_TAG_LF))
					{
						Receivepacket = CommManadger.responseSignal[ReceivePacketId];
						Ackn = Receivepacket.extractErrorCode();
						retry = RetryCount;
					}
					else
					{
						Ackn = Acknldg.CommWithRWMError;
					}
					CommManadger.DisposeId((byte) ReceivePacketId);
				}
			}
			return Ackn;
		}
		#endregion

		#endregion
	}
}
