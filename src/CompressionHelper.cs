/*
 * Turns data into Base64 text that holds a gzip stream, and turns it back. Compress(string) gzips
 * the UTF-16 bytes of the text, and DeCompress reads them back with the same encoding, so those
 * two methods form a pair. Compress(byte[]) gzips raw bytes, and DeCompressToStream returns them
 * as a readable stream. Compress(string) also calls ClearMemory, which forces a full garbage
 * collection and, on Windows NT, asks the system to trim the process working set.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Runtime.InteropServices;

namespace CALNERO.SharedUtilities
{
    public class CompressionHelper
    {
        /// <summary>
        /// Win32 working-set call, declared with int sizes; ClearMemory is the only caller shown.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int SetProcessWorkingSetSize(IntPtr process,
            int minSize, int maxSize);
        /// <summary>
        /// 字符串压缩
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string Compress(string str)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (MemoryStream compressed = new MemoryStream())
                {
                    // leaveOpen is true so the compressed data can still be read after the gzip
                    // stream is closed.
                    using (GZipStream gzip = new GZipStream(compressed, CompressionMode.Compress, true))
                    {
                        // Disposing the writer closes the gzip stream, which writes the gzip
                        // footer into the compressed data. The copy below must come after this
                        // block, or the output would be truncated.
                        using (BinaryWriter writer = new BinaryWriter(gzip))
                        {
                            // BinaryWriter.Write(byte[]) writes the bytes with no length prefix,
                            // so the payload is plain UTF-16 text; e.g. "ab" becomes the four
                            // bytes 61 00 62 00 before gzip.
                            writer.Write(Encoding.Unicode.GetBytes(str));
                        }
                        // GetBuffer returns the stream's whole internal array, which can be longer
                        // than the data written, so Length bounds the copy.
                        output.Write(compressed.GetBuffer(), 0, (int)compressed.Length);
                        gzip.Close();
                        // Runs before the result is built, so every call of this overload pays for
                        // a full collection and a working-set trim.
                        ClearMemory();
                        byte[] buffer = output.ToArray();
                        return Convert.ToBase64String(buffer, 0, buffer.Length);
                    }

                }
            }
        }
        /// <summary>
        /// 数组压缩
        /// </summary>
        /// <param name="bytData">压缩的数组</param>
        /// <returns></returns>
        public static string Compress(byte[] bytData)
        {
            using (MemoryStream output = new MemoryStream())
            {
                using (MemoryStream compressed = new MemoryStream())
                {
                    using (GZipStream gzip = new GZipStream(compressed, CompressionMode.Compress, true))
                    {
                        using (BinaryWriter writer = new BinaryWriter(gzip))
                        {
                            // The bytes go in as given, with no length prefix, so decompressing
                            // the result yields exactly bytData.
                            writer.Write(bytData);
                        }
                        output.Write(compressed.GetBuffer(), 0, (int)compressed.Length);
                        gzip.Close();
                        byte[] buffer = output.ToArray();
                        return Convert.ToBase64String(buffer, 0, buffer.Length);
                    }

                }
            }
        }

        /// <summary>
        /// DeCompress
        /// </summary>
        /// <param name="compressedString"></param>
        /// <returns></returns>
        public static string DeCompress(string compressedString)
        {
            string decompressedString = null;
            // Throws FormatException when the text is not valid Base64.
            byte[] gZipBuffer = Convert.FromBase64String(compressedString);

            Stream compressedStream = new MemoryStream(gZipBuffer);

            // Disposing the gzip stream also closes compressedStream, because it was not opened
            // with leaveOpen. The text must come from Compress(string), because any bytes are read
            // as UTF-16.
            using (GZipStream gzipStreamObj = new GZipStream(compressedStream, CompressionMode.Decompress))
            using (StreamReader srObj = new StreamReader(gzipStreamObj, System.Text.Encoding.Unicode))
            {
                decompressedString = srObj.ReadToEnd();
            }

            return decompressedString;
        }
        /// <summary>
        /// 解压返回stream
        /// </summary>
        /// <param name="compressedString"></param>
        /// <returns></returns>
        public static Stream DeCompressToStream(string compressedString)
        {
            // Same decoding as DeCompress, but the bytes are not turned into text.
            byte[] gZipBuffer = Convert.FromBase64String(compressedString);

            Stream compressedStream = new MemoryStream(gZipBuffer);

            GZipStream gzipStreamObj = new GZipStream(compressedStream, CompressionMode.Decompress);
            // The caller owns the returned stream and must dispose it. Nothing is decompressed
            // until the stream is read.
            return gzipStreamObj;
        }

        /// <summary>
        /// 清理内存
        /// </summary>
        public static void ClearMemory()
        {

            // 收集所有的内存.
            GC.Collect();

            // 等待挂起的终结器完成.
            GC.WaitForPendingFinalizers();

            // 清理当前进程的工作内存.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // Only runs on NT-family Windows, where the kernel32 call exists; passing -1 for
                // both sizes asks the system to page out as much of the process working set as it
                // can.
                SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
            }

        }
    }
}
