using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using ClosedXML.Excel;
using ZXing;

namespace CALNERO.SharedUtilities.Tests
{
    /// <summary>Reading back what the library wrote: code images, printed pages, saved files.</summary>
    internal static class TestFiles
    {
        static TestFiles()
        {
            // A program's base folder ends with a separator, and the library's paths rely on it
            // (BaseDirectory + "NativePrintFilesHB\\", and the folder of BaseDirectory + "\\PrintFromExcel.exe").
            // The test domain's base folder lacks it under Mono; this gives it back.
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            if (!baseDir.EndsWith("/"))
            {
                PropertyInfo setup = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance);
                ((AppDomainSetup)setup.GetValue(AppDomain.CurrentDomain)).ApplicationBase = baseDir + "/";
            }
        }

        internal static string BaseDir
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>The text of the barcode in a PNG, or null. A white border stands in for the sheet around it.</summary>
        internal static string Decode(Stream png)
        {
            using (Bitmap image = new Bitmap(png))
            using (Bitmap padded = new Bitmap(image.Width + 40, image.Height + 40))
            {
                using (Graphics graphics = Graphics.FromImage(padded))
                {
                    graphics.Clear(Color.White);
                    graphics.DrawImage(image, 20, 20, image.Width, image.Height);
                }
                BarcodeReader reader = new BarcodeReader();
                reader.Options.TryHarder = true;
                reader.Options.CharacterSet = "UTF-8";
                Result result = reader.Decode(padded);
                return result == null ? null : result.Text;
            }
        }

        internal static string DecodeFile(string path)
        {
            using (FileStream stream = File.OpenRead(path.Replace('\\', '/')))
            {
                return Decode(stream);
            }
        }

        /// <summary>Opens a workbook the library saved, its path built with backslashes.</summary>
        internal static XLWorkbook Open(string path)
        {
            return new XLWorkbook(path.Replace('\\', '/'));
        }

        /// <summary>A printer name whose stand-in folder starts empty.</summary>
        internal static string NewPrinter(string name)
        {
            string folder = Path.Combine(BaseDir, "Printer", name);
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            return name;
        }

        /// <summary>The lines the stand-in printer logged: file, paper, margins.</summary>
        internal static string[] PrintLog(string printer)
        {
            string log = Path.Combine(BaseDir, "Printer", printer, "print.log");
            return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
        }

        internal static XLWorkbook PrintedPage(string printer, string logLine)
        {
            return new XLWorkbook(Path.Combine(BaseDir, "Printer", printer, logLine.Split('\t')[0]));
        }

        internal static string DecodePicture(IXLWorksheet sheet, int index)
        {
            return Decode(sheet.Pictures.ElementAt(index).ImageStream);
        }
    }
}
