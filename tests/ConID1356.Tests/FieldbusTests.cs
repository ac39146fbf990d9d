using System;
using Fennobex.RFID;
using Xunit;
using static Fennobex.RFID.ConIDHF;

namespace ConID1356.Tests
{
    /// <summary>
    /// Scan and tag read through the board stand-ins (native CIF for Profibus, cifX for Ethernet),
    /// which pass each request to the RWM bus stand-in.
    /// </summary>
    public class FieldbusTests
    {
        [Theory]
        [InlineData(BusType.Profibus)]
        [InlineData(BusType.Ethernet)]
        public void ScanAndTagReadThroughTheBoard(BusType bus)
        {
            using (BusLine line = new BusLine(open: false))
            {
                Environment.SetEnvironmentVariable("RWM_BUS_PORT", line.Port);
                Assert.True(line.Act.Init(250, bus));

                Assert.Equal(Acknldg.CommWithRWMError, line.Act.RWMInfo(0).AckCode);
                Info info = line.Act.RWMInfo(2);
                Assert.Equal(Acknldg.OperationSuccessful, info.AckCode);
                Assert.Equal(1, info.Type);
                // the answer is logged as a received frame
                Assert.Contains(ConIDHF.SendReceiveQueue.ToArray(), packet => packet.Direction == Sense.IN);

                TAG tag = Assert.Single(line.Act.Status(2));
                Assert.Equal(Acknldg.OperationSuccessful, line.Act.Write(2, 0x20, 0, 1, new byte[] { 8, 7, 6, 5, 4, 3, 2, 1 }, tag.UID));
                Assert.Equal(new byte[] { 8, 7, 6, 5, 4, 3, 2, 1 }, line.Act.Read(2, 0x20, 0, 1, tag.UID).TabData);
            }
        }
    }
}
