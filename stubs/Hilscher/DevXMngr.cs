// Stand-in for the Hilscher cifX device driver wrapper (Hilscher.DevXMngr). A cifX board is a
// device these machines lack: this plain stand-in only lets the Ethernet bus code run.
namespace Hilscher
{
    public class DevXMngr
    {
        private byte[] image = new byte[64];

        public void xDriverOpen() { }
        public void xChannelOpen(string board, ulong channel) { }
        public void xChannelInfo() { }

        public void xChannelIOWrite(uint area, uint offset, uint length, ref byte[] data)
        {
            System.Array.Copy(data, 0, image, offset, length);
        }

        public void xChannelIORead(uint area, uint offset, uint length, ref byte[] data)
        {
            System.Array.Copy(image, offset, data, 0, length);
        }

        public void xChannelClose() { }
        public void xDriverClose() { }
    }
}
