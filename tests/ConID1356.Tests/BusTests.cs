/*
 * Runs ConIDHF commands against a freshly started bus, either bus.txt with modules at addresses 1,
 * 2 and 3 or one.txt with a single module at address 5, and checks the acknowledgement codes and
 * returned bytes. The bootloader test skips ConIDHF and drives the bootloader class straight over
 * a SerialPort on the same link.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using BootloaderDLL;
using Fennobex.RFID;
using Xunit;
using static Fennobex.RFID.ConIDHF;

namespace ConID1356.Tests
{
    public class BusTests
    {
        /// <summary>
        /// UIDs the tests pass for the tags in the fields of module 1 and module 2.
        /// </summary>
        private const ulong NxpTag = 0xE004020012345678, FramTag = 0xE008010011223344;

        [Fact]
        public void ScanFindsEveryModule()
        {
            using (BusLine line = new BusLine())
            {
                List<string> found = new List<string>();
                // Probes addresses 0 to 15 and records "address:type" for each module that answers
                // successfully.
                for (byte address = 0; address <= 15; address++)
                {
                    Info info = line.Act.RWMInfo(address);
                    if (info.AckCode == Acknldg.OperationSuccessful)
                        found.Add(address + ":" + info.Type);
                }
                Assert.Equal(new[] { "1:6", "2:1", "3:0" }, found);
            }
        }

        [Fact]
        public void StatusListsTheTagsInEachField()
        {
            using (BusLine line = new BusLine())
            {
                // Assert.Single both checks that exactly one tag is in the field and returns it.
                TAG ram = Assert.Single(line.Act.Status(1));
                Assert.Equal(NxpTag, ram.UID);
                Assert.Equal(TAG.Type.RAM, ram.TAGtype);
                Assert.Equal(TAG.BlocNumber.B28, ram.NbBlock);
                Assert.Equal(TAG.NbBitsPerBloc.b32, ram.NbBit);

                TAG fram = Assert.Single(line.Act.Status(2));
                Assert.Equal(TAG.Type.FRAM, fram.TAGtype);
                Assert.Equal(TAG.NbBitsPerBloc.b64, fram.NbBit);

                TAG lf = Assert.Single(line.Act.Status(3));
                Assert.Equal(0x1A2B3C4DUL, lf.UID);
                Assert.Equal(TAG.Type.LF, lf.TAGtype);
            }
        }

        [Fact]
        public void TagWriteThenReadGivesTheData()
        {
            using (BusLine line = new BusLine())
            {
                byte[] data = { 1, 2, 3, 4, 5, 6, 7, 8 };
                Assert.Equal(Acknldg.OperationSuccessful, line.Act.Write(2, 0x20, 5, 1, data, FramTag));
                Data read = line.Act.Read(2, 0x20, 5, 1, FramTag);
                Assert.Equal(Acknldg.OperationSuccessful, read.AckCode);
                // One FRAM block holds 64 bits, so reading one block gives eight bytes.
                Assert.Equal(data, read.TabData);

                // with the option flag each block comes after its lock status byte
                Assert.Equal(new byte[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, line.Act.Read(2, 0x60, 5, 1, FramTag).TabData);
            }
        }

        [Fact]
        public void LfTagWriteThenReadGivesTheData()
        {
            using (BusLine line = new BusLine())
            {
                Assert.Equal(Acknldg.OperationSuccessful, line.Act.WriteLF(3, 4, 2, new byte[] { 0x11, 0x22, 0x33, 0x44 }));
                // Two LF blocks of two bytes starting at block 4 come back as six bytes, each
                // block after a status byte of 0.
                Assert.Equal(new byte[] { 0, 0x11, 0x22, 0, 0x33, 0x44 }, line.Act.ReadLF(3, 4, 2).TabData);
                // Block 4 matches 0x11 0x22 and gives 1, block 5 holds 0x33 0x44 rather than zeros
                // and gives 0.
                Assert.Equal(new byte[] { 1, 0 }, line.Act.ComparLF(3, 4, 2, new byte[] { 0x11, 0x22, 0, 0 }).TabData);
            }
        }

        [Fact]
        public void ReaderCommandsChangeTheModule()
        {
            using (BusLine line = new BusLine())
            {
                Assert.Equal(Acknldg.OperationSuccessful, line.Act.SetField(1, false));
                Assert.Equal(0, line.Act.GetField(1).Data);
                // With the field off Status yields null rather than an empty list.
                Assert.Null(line.Act.Status(1));

                Assert.Equal(Acknldg.OperationSuccessful, line.Act.WriteRWM(1, 0x10, 0xBEEF));
                Assert.Equal(0xBEEF, line.Act.ReadRWM(1, 0x10).Data);
            }
        }

        [Fact]
        public void AddressManagerSetsTheOneModuleAddress()
        {
            using (BusLine line = new BusLine("one.txt"))
            {
                // Address 255 reaches the only module, which still reports address 5.
                Assert.Equal(5, line.Act.GetAddress(255).Data);
                Assert.Equal(Acknldg.OperationSuccessful, line.Act.SetAddressMode(255, 1));
                Assert.Equal(Acknldg.OperationSuccessful, line.Act.SetAddress(255, 9));
                Assert.Equal(Acknldg.OperationSuccessful, line.Act.Reset(255));
                // The address set through 255 shows only after Reset, and the logical address
                // follows it.
                Assert.Equal(9, line.Act.GetAddress(255).Data);
                Assert.Equal(9, line.Act.GetLogicalAddress(255).Data);
                Assert.Equal(Acknldg.OperationSuccessful, line.Act.RWMInfo(9).AckCode);
            }
        }

        [Fact]
        public void NoAnswerIsACommunicationError()
        {
            using (BusLine line = new BusLine())
            {
                // No module sits at address 9 in bus.txt, so nothing answers.
                Assert.Equal(Acknldg.CommWithRWMError, line.Act.RWMInfo(9).AckCode);
                // several modules answer 255 at once: their answers collide, GetAddress sees none
                Assert.Equal(Acknldg.RWMRepError, line.Act.GetAddress(255).AckCode);
            }
        }

        [Fact]
        public void AnswerFromAnotherAddressIsRefused()
        {
            using (BusLine line = new BusLine("one.txt"))
            {
                // module 5 answers the broadcast under its own address
                Assert.Equal(Acknldg.RWMNbError, line.Act.RWMInfo(255).AckCode);
                // GetSystemInfo refuses the mismatched address too.
                Assert.Equal(Acknldg.RWMNbError, line.Act.GetSystemInfo(255, 0x20, 0xE004020087654321).AckCode);
            }
        }

        [Fact]
        public void LockedBlockRefusesWrites()
        {
            using (BusLine line = new BusLine())
            {
                Assert.Equal(Acknldg.OperationSuccessful, line.Act.LockBlock(1, 0x20, 2, 1, NxpTag));
                Assert.Equal(Acknldg.BlockProtected, line.Act.Write(1, 0x20, 2, 1, new byte[] { 9, 9, 9, 9 }, NxpTag));
                Assert.Equal(Acknldg.BlockAlreadyProtected, line.Act.LockBlock(1, 0x20, 2, 1, NxpTag));
                // With the option flag the block shows lock status 1 ahead of its four zero bytes,
                // so the refused write left the data unchanged.
                Assert.Equal(new byte[] { 1, 0, 0, 0, 0 }, line.Act.Read(1, 0x60, 2, 1, NxpTag).TabData);
            }
        }

        [Fact]
        public void NxpLoginTakesThePasswordMaskedWithTheRandomNumber()
        {
            using (BusLine line = new BusLine())
            {
                TwoData random = line.Act.GetRandomNumber(1, 0x20, 4, NxpTag);
                Assert.Equal(Acknldg.OperationSuccessful, random.AckCode);
                // The 16-bit random number fills both halves of the 32-bit mask, e.g. 0xABCD gives
                // 0xABCDABCD.
                uint mask = random.Data | (uint)random.Data << 16;

                // The masked wrong password 0x12345678 fails, and WritePassword is refused while
                // not logged in.
                Assert.Equal(Acknldg.WrongLogin, line.Act.SetPassword(1, 0x20, 4, 0x02, 0x12345678 ^ mask, NxpTag));
                Assert.Equal(Acknldg.WrongLogin, line.Act.WritePassword(1, 0x20, 4, 0x02, 0x0BADCAFE, NxpTag));
                // Zero masked with the same random number logs in, after which WritePassword
                // succeeds.
                Assert.Equal(Acknldg.OperationSuccessful, line.Act.SetPassword(1, 0x20, 4, 0x02, 0x00000000 ^ mask, NxpTag));
                Assert.Equal(Acknldg.OperationSuccessful, line.Act.WritePassword(1, 0x20, 4, 0x02, 0x0BADCAFE, NxpTag));
            }
        }

        [Fact]
        public void BootloadProgramsASmallHexFile()
        {
            // With open false ConIDHF leaves the link free for the test's own SerialPort.
            using (BusLine line = new BusLine(open: false))
            using (SerialPort port = new SerialPort(line.Port, 115200))
            {
                string hex = Path.GetTempFileName();
                // One data record writing 01 02 03 04 at address 0, checksum F2 since
                // 04+01+02+03+04 sums to 0x0E, then the end record; ProgramHexFile sends "WR
                // 00000000 01020304" and "END 4 0000000A".
                File.WriteAllLines(hex, new[] { ":0400000001020304F2", ":00000001FF" });
                bootloader loader = new bootloader();
                // Registering id 0x1356 lets ReadDevice map the id the device reports to this
                // name.
                loader.ParseDeviceLine("0x1356,ConID1356 RWM", null);
                port.ReadTimeout = 500;
                port.Open();

                Assert.Equal("ConID1356 RWM", loader.ReadDevice(port, null).name);
                Assert.Equal(6, loader.GetSoftVersionStr(port, null).mletype);
                Assert.True(loader.ProgramHexFile(hex, port, null, false));
                File.Delete(hex);
            }
        }
    }
}
