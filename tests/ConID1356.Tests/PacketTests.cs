/*
 * Builds one write-DSFID frame with the formatting method and with the length-taking constructor,
 * and both must give the same fixed bytes. PutData must then accept that frame and reject two
 * copies each damaged in one byte.
 */
using Fennobex.RFID;
using Xunit;

namespace ConID1356.Tests
{
    public class PacketTests
    {
        // CRC-8/CCITT (poly 0x07, init 0) of FA 03 00 04 00 18 00 12, worked out by hand.
        private static readonly byte[] WriteDsfidFrame = { 0x0F, 0xFA, 0x03, 0x00, 0x04, 0x00, 0x18, 0x00, 0x12, 0xE0, 0xF0 };

        [Fact]
        public void BuilderGivesTheProtocolFrame()
        {
            ConIDHF.Packet packet = new ConIDHF.Packet();
            packet.formatForWrite_DSFID(0xFA, 0x03, 0x12, 0x00);

            Assert.Equal(WriteDsfidFrame, packet.getByteArray());
            // lenght must be 4, the same value the second constructor takes as its length.
            Assert.Equal(4, packet.lenght);
            Assert.True(packet.CheckCRC());

            // the length-taking constructor gives the same frame
            ConIDHF.Packet built = new ConIDHF.Packet(0xFA, 0x03, 4, false, ConIDHF.Command.Write_DSFID, new byte[] { 0x00, 0x12 });
            Assert.Equal(WriteDsfidFrame, built.getByteArray());
        }

        [Fact]
        public void ReceivedFrameIsCheckedForCrcAndEof()
        {
            ConIDHF.Packet packet = new ConIDHF.Packet();
            Assert.True(packet.PutData(WriteDsfidFrame));

            byte[] badCrc = (byte[])WriteDsfidFrame.Clone();
            // Flipping one bit of the byte at index 9 must make the CRC check fail.
            badCrc[9] ^= 0x01;
            Assert.False(packet.PutData(badCrc));

            byte[] badEof = (byte[])WriteDsfidFrame.Clone();
            // Zeroing the last byte, index 10, must make the frame fail the end check.
            badEof[10] = 0x00;
            Assert.False(packet.PutData(badEof));
        }
    }
}
