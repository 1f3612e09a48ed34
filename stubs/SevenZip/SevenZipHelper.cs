// Stand-in for the LZMA SDK's SevenZip.Compress.SevenZipHelper, which no package served here holds.
// It compresses for real with the framework's DeflateStream; its bytes are not 7z's or LZMA's, so a
// patch compressed by the real helper does not decompress here, nor the reverse.
using System.IO;
using System.IO.Compression;

namespace SevenZip.Compress
{
    public static class SevenZipHelper
    {
        public static byte[] Compress(byte[] data)
        {
            MemoryStream output = new MemoryStream();
            using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress))
            {
                deflate.Write(data, 0, data.Length);
            }
            return output.ToArray();
        }

        public static byte[] Decompress(byte[] data)
        {
            MemoryStream output = new MemoryStream();
            using (DeflateStream inflate = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress))
            {
                inflate.CopyTo(output);
            }
            return output.ToArray();
        }
    }
}
