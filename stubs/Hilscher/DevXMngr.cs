// Stand-in for the Hilscher cifX device driver wrapper (Hilscher.DevXMngr) that ConIDHF uses in
// Ethernet mode: a plain stand-in for a board these machines lack. It plays the gateway side of
// the 64-byte IO image that SendAndFilterBusX expects (byte 0: 0xC0 ready, bit 0 the request
// toggle, bit 1 the answer toggle; byte 4 the length, byte 8 the module address, the command and
// data from byte 9) and passes each request to a module of the RWM bus stand-in on the serial
// line named by RWM_BUS_PORT (default /dev/ttyUSB0), returning its answer.
using System;
using System.IO.Ports;
using Communication.IO.Tools;

namespace Hilscher
{
    public class DevXMngr
    {
        private const byte Master = 250;
        private readonly byte[] input = new byte[64];
        private readonly byte[] output = new byte[64];
        private SerialPort line;

        public void xDriverOpen() { }

        public void xChannelOpen(string board, ulong channel)
        {
            output[0] = 0xC0;
            line = new SerialPort(Environment.GetEnvironmentVariable("RWM_BUS_PORT") ?? "/dev/ttyUSB0", 115200);
            line.ReadTimeout = 150;
            line.Open();
        }

        public void xChannelInfo() { }

        public void xChannelIOWrite(uint area, uint offset, uint length, ref byte[] data)
        {
            Array.Copy(data, 0, input, offset, length);
            if ((input[0] & 0x01) != (output[0] & 0x01))
            {
                // a new request: answer it, take over its toggle and flip the answer toggle
                Forward();
                output[0] = (byte)(0xC0 | (input[0] & 0x01) | (~input[0] & 0x02));
            }
        }

        public void xChannelIORead(uint area, uint offset, uint length, ref byte[] data)
        {
            Array.Copy(output, offset, data, 0, length);
        }

        public void xChannelClose()
        {
            line.Close();
        }

        public void xDriverClose() { }

        /// <summary>
        /// Sends the image's request as a frame to the module at byte 8 and puts the answer in
        /// the image, or length 0 when no valid answer comes.
        /// </summary>
        private void Forward()
        {
            int length = input[4];
            output[4] = 0;
            if (length < 2 || length > input.Length - 9)
                return;
            byte[] frame = new byte[length + 7];
            frame[0] = 0x0F;
            frame[1] = Master;
            frame[2] = input[8];
            frame[4] = (byte)length;
            Array.Copy(input, 9, frame, 6, length - 1);
            frame[length + 5] = Crc(frame, length + 4);
            frame[length + 6] = 0xF0;
            line.DiscardInBuffer();
            line.Write(frame, 0, frame.Length);

            byte[] answer = new byte[300];
            int got = 0;
            try
            {
                while (got < 7 || got < answer[4] + 7)
                    got += line.Read(answer, got, answer.Length - got);
            }
            catch (TimeoutException)
            {
                return;
            }
            int size = answer[4] + 7;
            if (answer[0] != 0x0F || answer[size - 1] != 0xF0 || Crc(answer, size - 3) != answer[size - 2] || answer[4] > output.Length - 9)
                return;
            output[4] = answer[4];
            output[8] = answer[1];
            Array.Copy(answer, 6, output, 9, answer[4]);
        }

        private static byte Crc(byte[] frame, int count)
        {
            byte[] covered = new byte[count];
            Array.Copy(frame, 1, covered, 0, count);
            CRCTool crc = new CRCTool();
            crc.Init(CRCTool.CRCCode.CRC8_CCITT);
            return (byte)crc.crcbitbybitfast(covered);
        }
    }
}
