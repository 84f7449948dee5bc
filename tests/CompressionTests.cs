/*
 * Text and bytes are round-tripped through CompressionHelper: Compress gives a string that
 * DeCompress or DeCompressToStream turns back, and input that is not Base64 is expected to fail
 * with FormatException.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace CALNERO.SharedUtilities.Tests
{
    public class CompressionTests
    {
        [Fact]
        public void TextRoundTrips()
        {
            string text = string.Concat(Enumerable.Repeat("打印模板 Print template 123 ✓\r\n", 50));
            string compressed = CompressionHelper.Compress(text);
            // Fifty repeats of one line compress well, so the string must be shorter than the
            // UTF-16 byte count of the text.
            Assert.True(compressed.Length < Encoding.Unicode.GetByteCount(text));
            Assert.Equal(text, CompressionHelper.DeCompress(compressed));
        }

        [Fact]
        public void TextThatIsNotBase64Throws()
        {
            Assert.Throws<FormatException>(() => CompressionHelper.DeCompress("not base64!"));
        }

        [Fact]
        public void BytesComeBackFromTheStream()
        {
            // The 5000 bytes cycle through values below 251, which exercises the byte overload and
            // the stream path.
            byte[] data = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7 % 251)).ToArray();
            using (Stream stream = CompressionHelper.DeCompressToStream(CompressionHelper.Compress(data)))
            using (MemoryStream read = new MemoryStream())
            {
                stream.CopyTo(read);
                Assert.Equal(data, read.ToArray());
            }
        }
    }
}
