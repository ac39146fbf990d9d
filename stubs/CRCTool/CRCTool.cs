// Stand-in for the outside CRC library Communication.IO.Tools.CRCTool: a small working
// replacement with the members the protocol code calls. CRC-8/CCITT: polynomial 0x07,
// initial value 0, no reflection, no final XOR.
namespace Communication.IO.Tools
{
    public class CRCTool
    {
        public enum CRCCode { CRC8_CCITT }

        private int polynom;

        public void Init(CRCCode code)
        {
            polynom = 0x07;
        }

        public ulong crcbitbybitfast(byte[] p)
        {
            int crc = 0;
            foreach (byte b in p)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                    crc = ((crc & 0x80) != 0) ? ((crc << 1) ^ polynom) & 0xFF : (crc << 1) & 0xFF;
            }
            return (ulong)crc;
        }
    }
}
