namespace Fennobex.RFID
{
    public partial class ConIDHF
    {

        public partial class Packet
        {

            private byte[] getByteArrayForCRC()
            {
                byte[] bytebuff = new byte[_LENL + (_LENH << 8) + 4];
                bytebuff[0] = _SRC;
                bytebuff[1] = _DST;
                bytebuff[2] = _LENH;
                bytebuff[3] = _LENL;
                bytebuff[4] = _ID;
                bytebuff[5] = _CMD;
                if (_Data != null)
                {
                    for (int i = 0; i < _Data.Length; i++)
                    {
                        bytebuff[6 + i] = _Data[i];
                    }
                }
                return bytebuff;
            }
        }
    }
}
