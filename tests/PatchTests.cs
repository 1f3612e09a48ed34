/*
 * Builds patch streams in memory with Write and checks that PatchFunction reads them back:
 * version, verification, the serialized item list and file extraction. It also checks that bad
 * lengths, foreign list types and out-of-range items are rejected. The item list comes after the
 * files, so each PatchItemInfo records where its file started, and the trailing 16-digit length
 * lets the reader find the list from the end. Compression, MD5 hashing and serialization round
 * trips are covered as well.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using PatchUtility;
using Xunit;

namespace Tests
{
    public class PatchTests
    {
        /// <summary>
        /// Lays out a patch as the reader expects: 16-byte version, the files, the item list,
        /// 16-byte list length. extra is written after the files, where no item accounts for it.
        /// </summary>
        private static MemoryStream Write(int version, byte[] list, byte[] extra, params byte[][] files)
        {
            MemoryStream ms = new MemoryStream();
            PatchItemInfo[] items = new PatchItemInfo[files.Length];
            // Numbers are written as 16 zero-padded decimal digits; version 7 becomes fifteen
            // zeros followed by 7.
            ms.Write(Encoding.Default.GetBytes(version.ToString().PadLeft(16, '0')), 0, 16);
            for (int i = 0; i < files.Length; i++)
            {
                // StartOffset is read before the write, so it points at the file's first byte; the
                // first file starts at 16.
                items[i] = new PatchItemInfo { FileName = "f" + i, FileSize = files[i].Length, StartOffset = ms.Position };
                ms.Write(files[i], 0, files[i].Length);
            }
            ms.Write(extra, 0, extra.Length);
            // A list passed in replaces the real one, which lets a test hand the reader a list of
            // other types.
            list = list ?? PatchFunction.Serialize(items);
            ms.Write(list, 0, list.Length);
            ms.Write(Encoding.Default.GetBytes(list.Length.ToString().PadLeft(16, '0')), 0, 16);
            return ms;
        }

        [Fact]
        public void AGoodPatchVerifiesAndGivesItsFilesBack()
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, Write(7, null, new byte[0], Encoding.UTF8.GetBytes("one"), Encoding.UTF8.GetBytes("second")).ToArray());
            using (FileStream fs = File.OpenRead(file))
            {
                MemoryStream ms = PatchFunction.GetMemoryStreamFromPatchFile(fs);
                Assert.Equal(7, PatchFunction.GetVersionCode(ms));
                Assert.True(PatchFunction.VerfityPatch(ms, 7));
                PatchItemInfo[] items = PatchFunction.GetListInfo(ms);
                Assert.Equal("second", Encoding.UTF8.GetString(PatchFunction.GetFileBytes(ms, items[1])));
                // Files "one" and "second" take 9 bytes, so the list length is the stream length
                // less the two 16-byte fields and those 9.
                Assert.Equal(ms.Length - 32 - 9, PatchFunction.GetListLen(ms));
            }
        }

        [Fact]
        public void AWrongVersionOrLengthFails()
        {
            byte[] one = Encoding.UTF8.GetBytes("one");
            Assert.False(PatchFunction.VerfityPatch(Write(7, null, new byte[0], one), 8));
            // One stray byte between the files and the list is enough for verification to fail,
            // though the version is right.
            Assert.False(PatchFunction.VerfityPatch(Write(7, null, new byte[] { 1 }, one), 7));
        }

        [Fact]
        public void AListOfForeignTypesIsRefused()
        {
            byte[] list = PatchFunction.Serialize(new object[] { new Uri("http://127.0.0.1/") });
            // The list must deserialize to patch items; an array holding a Uri throws
            // SerializationException.
            Assert.Throws<SerializationException>(() => PatchFunction.GetListInfo(Write(7, list, new byte[0])));
        }

        [Fact]
        public void ABadListLengthOrItemRangeThrows()
        {
            MemoryStream ms = Write(7, null, new byte[0], Encoding.UTF8.GetBytes("one"));
            ms.Position = ms.Length - 16;
            // A trailing length of 9999, larger than the stream, makes GetListInfo throw
            // InvalidDataException; GetFileBytes throws the same for an item ending 5 bytes past
            // the stream.
            ms.Write(Encoding.Default.GetBytes("9999".PadLeft(16, '0')), 0, 16);
            Assert.Throws<InvalidDataException>(() => PatchFunction.GetListInfo(ms));
            Assert.Throws<InvalidDataException>(() => PatchFunction.GetFileBytes(ms, new PatchItemInfo { FileSize = 10, StartOffset = ms.Length - 5 }));
        }

        [Fact]
        public void CompressRoundTrips()
        {
            byte[] data = Encoding.UTF8.GetBytes(new string('a', 5000) + "end");
            byte[] packed = PatchFunction.Compress(data);
            // 5000 repeated characters must shrink, and decompression must give back the exact
            // bytes.
            Assert.True(packed.Length < data.Length);
            Assert.Equal(data, PatchFunction.Decompress(packed));
        }

        [Fact]
        public void Md5OfAFileOrEmptyAndSerializeRoundTrips()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "hello\n");
            // md5_hash gives the upper-case hex digest of the file's bytes, and an empty string
            // for a missing file.
            Assert.Equal("B1946AC92492D2347C6235B4D2611184", PatchFunction.md5_hash(file));
            Assert.Equal("", PatchFunction.md5_hash(file + ".missing"));
            object back = PatchFunction.Deserialize(PatchFunction.Serialize(new[] { new PatchItemInfo { FileName = "a", FileSize = 3 } }));
            Assert.Equal("a", ((PatchItemInfo[])back)[0].FileName);
        }
    }
}
