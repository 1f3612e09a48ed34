/*
 * Reads and checks patch packages held in memory, and provides the compression, hashing and
 * serialization helpers they use. A package starts with a 16-byte text version number and ends
 * with a 16-byte text length of the file list. The list, a binary-serialized PatchItemInfo array,
 * sits just before that trailer, and each entry's StartOffset and FileSize locate its content. A
 * caller loads the file with GetMemoryStreamFromPatchFile, checks it with VerfityPatch, then reads
 * the list with GetListInfo and each entry's bytes with GetFileBytes. Each reader sets the stream
 * position itself, so their order does not matter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using SevenZip.Compress;

namespace PatchUtility
{
    public class PatchFunction
    {
        //7z解压
        public static byte[] Decompress(byte[] data)
        {
            return SevenZipHelper.Decompress(data);
        }
        //7z压缩
        public static byte[] Compress(byte[] data)
        {
            return SevenZipHelper.Compress(data);
        }
        public static bool VerfityPatch(MemoryStream ms,int NextVersion)
        {
            //验证补丁文件的完整性
            try
            {
                // A version that fails to parse, or any later exception, lands in the catch and
                // returns false.
                if(GetVersionCode(ms) == NextVersion )
                {
                    PatchItemInfo[] pif = GetListInfo(ms);
                    // The expected size is the list, plus both 16-byte text fields, plus every
                    // file's content. For example, a 200-byte list with files of 1000 and 500
                    // bytes requires exactly 1732 bytes.
                    long fileLen = GetListLen(ms) + 32;
                        //验证文件列表信息是否正确
                        for(int i=0;i < pif.Length ;i++)
                        {
                            fileLen += pif[i].FileSize;
                        }
                        if (ms.Length == fileLen)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                }
                else
                {
                    return false;
                }
            }
            catch { return false;}
        }
        //获取补丁文件的版本号
        public static int GetVersionCode(MemoryStream ms)
        {
            byte[] bVersionCode = new byte[16];
            ms.Position = 0;
            ms.Read(bVersionCode, 0, 16);
            // The bytes are decoded with the system default code page and parsed by
            // Convert.ToInt32, which throws on non-numeric text.
            return Convert.ToInt32(Encoding.Default.GetString(bVersionCode));
        }
        //获取补丁文件信息列表
        public static PatchItemInfo[] GetListInfo(MemoryStream ms)
        {
            long FileListLen = GetListLen(ms);
            // Refuses a length that would place the list before the start of the stream, before
            // allocating the buffer.
            if (FileListLen < 0 || FileListLen > ms.Length - 16)
            {
                throw new InvalidDataException("Invalid patch file list length.");
            }

            byte[] bytes = new byte[FileListLen];
            // With Length 1732 and a 200-byte list, reading starts at 1516.
            long startPosition = ms.Length - 16 - FileListLen; //16指列表长度信息+补丁文件签名
            ms.Position = startPosition;
            ms.Read(bytes, 0, bytes.Length);

            return (PatchItemInfo[])Deserialize(bytes);

        }
        //获取补丁文件信息列表的长度
        public static long GetListLen(MemoryStream ms)
        {
            byte[] bLen = new byte[16];
            ms.Position = ms.Length - 16;
            ms.Read(bLen, 0, 16);
            return Convert.ToInt64(Encoding.Default.GetString(bLen));
        }
        //获取补丁文件对象文件内容
        public static byte[] GetFileBytes(MemoryStream ms, PatchItemInfo pii)
        {
            // Comparing with Length - FileSize checks that the item ends inside the stream without
            // summing the offsets. For example, Length 1732, FileSize 500 and StartOffset 1300
            // exceeds 1232 and throws.
            if (pii.FileSize < 0 || pii.StartOffset < 0 || pii.StartOffset > ms.Length - pii.FileSize)
            {
                throw new InvalidDataException("Invalid patch file item range.");
            }
            byte[] retbytes = new byte[pii.FileSize];
            ms.Position = pii.StartOffset;
            ms.Read(retbytes, 0, retbytes.Length);
            return retbytes;
        }
        //计算文件的MD5
        public static string md5_hash(string path)
        {
            try
            {
                FileStream get_file = new FileStream(path, FileMode.Open, FileAccess.Read,
            FileShare.Read);
                MD5CryptoServiceProvider get_md5 = new MD5CryptoServiceProvider();
                // Gives 32 uppercase hex digits. A missing or locked file, or any other failure,
                // returns "".
                string hash = BitConverter.ToString(get_md5.ComputeHash(get_file)).Replace("-", "");
                //hash是获取的文件的Hash值  
                get_file.Close();
                get_file.Dispose();

                return hash;
            }
            catch { return ""; }
        }
        //序列化对象
        public static byte[] Serialize(object obj)
        {
            BinaryFormatter binFormatter = new BinaryFormatter();
            // 10 KB is only the initial capacity; the stream grows as needed.
            MemoryStream stm = new MemoryStream(1024 * 10);

            binFormatter.Serialize(stm, obj);
            //获得字节数组
            stm.Seek(0, SeekOrigin.Begin);

            byte[] objByte = new byte[(int)stm.Length];
            stm.Read(objByte, 0, objByte.Length);

            stm.Close();
            //返回字节数组
            return objByte;
        }
        //反序列化对象
        public static object Deserialize(byte[] buffer)
        {
            BinaryFormatter binFormatter = new BinaryFormatter();
            // The binder limits which types the bytes may name; any other type makes Deserialize
            // throw.
            binFormatter.Binder = new PatchTypeBinder();
            MemoryStream stm = new MemoryStream(buffer, 0, buffer.Length, false);

            Object newobj = binFormatter.Deserialize(stm);

            stm.Close();
            //返回对象
            return newobj;
        }

        /// <summary>
        /// Copies the whole file into a new MemoryStream at position 0, the stream type the readers
        /// above take.
        /// </summary>
        public static MemoryStream GetMemoryStreamFromPatchFile(FileStream fs)
        {
            byte[] bout = new byte[fs.Length];
            fs.Position = 0;
            fs.Read(bout, 0, bout.Length);
            return new MemoryStream(bout);
        }
    }

    //只允许反序列化本程序集的类型及基本类型
    internal sealed class PatchTypeBinder : SerializationBinder
    {
        private static readonly HashSet<string> AllowedSystemTypes = new HashSet<string>
        {
            "System.String", "System.String[]",
            "System.Int32", "System.Int32[]",
            "System.Int64", "System.Int64[]",
            "System.Boolean", "System.Byte", "System.Byte[]",
            "System.Object[]"
        };

        /// <summary>
        /// Accepts types from this assembly by full name, or listed types from the assembly
        /// defining string. A name not found in this assembly also reaches the exception.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Assembly ownAssembly = typeof(PatchItemInfo).Assembly;
            string requestedName = new AssemblyName(assemblyName).Name;

            if (requestedName == ownAssembly.GetName().Name)
            {
                Type ownType = ownAssembly.GetType(typeName, false);
                if (ownType != null)
                {
                    return ownType;
                }
            }
            else if (requestedName == typeof(string).Assembly.GetName().Name && AllowedSystemTypes.Contains(typeName))
            {
                return Type.GetType(typeName, false);
            }

            throw new SerializationException("Type not allowed: " + typeName);
        }
    }

    /// <summary>
    /// The formatter stores type and field names, so renaming this class or its private fields
    /// stops existing patch lists from deserializing.
    /// </summary>
    [Serializable] //可序列化
    public class PatchItemInfo
    {
        private string _FileName;
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        private string _md5;
        public string md5
        {
            get { return _md5; }
            set { _md5 = value; }
        }

        private Int64 _FileSize;
        public Int64 FileSize
        {
            get { return _FileSize; }
            set { _FileSize = value; }
        }

        private Int64 _StartOffset;
        public Int64 StartOffset
        {
            get { return _StartOffset; }
            set { _StartOffset = value; }
        }

        private Int64 _EndOffset;
        public Int64 EndOffset
        {
            get { return _EndOffset; }
            set { _EndOffset = value; }
        }
    }
}
