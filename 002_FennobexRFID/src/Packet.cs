/*
 * Builds two views of a ConIDHF packet: the frame's bytes from SRC through the data, leaving out
 * SOF, CRC and EOF, and a TreeNode for a packet log that shows the whole frame with one child node
 * per field.
 */
using System;
using System.Windows.Forms;

namespace Fennobex.RFID
{
    public partial class ConIDHF
    {

        public partial class Packet
        {

            private byte[] getByteArrayForCRC()
            {
                // The buffer holds LEN + 4 bytes, so LEN must be at least the data length plus 2,
                // or the copy at offset 6 runs past the end; for example, LEN 0x0005 with three
                // data bytes gives nine bytes, indices 0 to 8.
                byte[] bytebuff = new byte[_LENL + (_LENH << 8) + 4];
                bytebuff[0] = _SRC;
                bytebuff[1] = _DST;
                // The high length byte comes before the low one.
                bytebuff[2] = _LENH;
                bytebuff[3] = _LENL;
                bytebuff[4] = _ID;
                bytebuff[5] = _CMD;
                // With null data only the six header bytes are filled and any remaining bytes stay
                // zero.
                if (_Data != null)
                {
                    for (int i = 0; i < _Data.Length; i++)
                    {
                        bytebuff[6 + i] = _Data[i];
                    }
                }
                return bytebuff;
            }

            /// <summary>
            /// One node for the packet log: its image is the direction (INOUTList: 0 error,
            /// 1 sent, 2 received), its text the command and the whole frame, its children the
            /// frame's fields (image 3).
            /// </summary>
            public TreeNode getPacketNode()
            {
                // Any direction other than OUT or IN gets the error image 0.
                int image = _INOUT == Sense.OUT ? 1 : _INOUT == Sense.IN ? 2 : 0;
                // The timestamp is taken when the node is built, not when the packet was sent or
                // received.
                TreeNode node = new TreeNode(DateTime.Now.ToString("HH:mm:ss.fff") + " " + _INOUT + " " + (Command)_CMD
                    + " : " + BitConverter.ToString(getByteArray()).Replace("-", " "), image, image);
                // Single-byte fields print as two hex digits and the length as four.
                string[] fields =
                {
                    "SOF : " + _SOF.ToString("X2"),
                    "SRC : " + _SRC.ToString("X2"),
                    "DST : " + _DST.ToString("X2"),
                    "LEN : " + lenght.ToString("X4"),
                    "ID : " + _ID.ToString("X2"),
                    "CMD : " + _CMD.ToString("X2") + " (" + (Command)_CMD + ")",
                    "DATA : " + (_Data == null ? "" : BitConverter.ToString(_Data).Replace("-", " ")),
                    "CRC : " + _CRC.ToString("X2"),
                    "EOF : " + _EOF.ToString("X2")
                };
                foreach (string field in fields)
                    node.Nodes.Add(new TreeNode(field, 3, 3));
                return node;
            }
        }
    }
}
