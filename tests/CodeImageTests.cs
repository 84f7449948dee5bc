/*
 * Each test makes a code image through PrintUsExcelPub in a fresh folder, reads the image back
 * from the path it returns, and expects an empty error text and the original text decoded. One
 * test covers QR and two cover Code 128.
 */
using System.IO;
using Xunit;

namespace CALNERO.SharedUtilities.Tests
{
    public class CodeImageTests
    {
        private static string NewDir()
        {
            // The library builds the file path with a backslash, as the print jobs do.
            string dir = TestFiles.BaseDir + "\\ERPIC\\tests";
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void QrCodeDecodesBackToTheText()
        {
            string path;
            // The text mixes separators and non-ASCII characters, so the QR code must carry them
            // through unchanged.
            string error = PrintUsExcelPub.MakeQRCode("2026-12-01|A001|批次L1", 60, 60, NewDir(), out path);
            Assert.Equal(string.Empty, error);
            Assert.Equal("2026-12-01|A001|批次L1", TestFiles.DecodeFile(path));
        }

        [Fact]
        public void Code128DecodesBackToTheText()
        {
            string path;
            Assert.Equal(string.Empty, PrintUsExcelPub.MakeBarCode("A001-0042", 200, 50, NewDir(), out path));
            Assert.Equal("A001-0042", TestFiles.DecodeFile(path));
        }

        [Fact]
        public void BarcodeLibCode128DecodesBackToTheText()
        {
            string path;
            Assert.Equal(string.Empty, PrintUsExcelPub.MakeBarCode_2("A001-0043", 180, 50, NewDir(), out path));
            Assert.Equal("A001-0043", TestFiles.DecodeFile(path));
        }
    }
}
