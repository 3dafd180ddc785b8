// Stand-in for the SmartFox 2X client API's Sfs2X.Util.ByteArray (not the real client): a holder of raw bytes.
namespace Sfs2X.Util
{
    public class ByteArray
    {
        public ByteArray(byte[] bytes)
        {
            Bytes = bytes ?? new byte[0];
        }

        public byte[] Bytes { get; private set; }
    }
}
