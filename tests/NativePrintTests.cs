/*
 * The HBDY path and the combined print path are checked through the workbook they combine, which
 * has one sheet per record or per grid page. They are also checked through the per-record files
 * saved under a dated PrintFiles folder. Another test starts PrintFromHBExcel.exe and expects it
 * to fail inside DoNativePrintExcel.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using Xunit;

namespace CALNERO.SharedUtilities.Tests
{
    public class NativePrintTests
    {
        private static string PrintFile(string name)
        {
            // Saved print files go under a folder named for today's date, so the lookup must run
            // on the same date as the print.
            return Path.Combine(TestFiles.BaseDir, "PrintFiles", DateTime.Now.ToString("yyyyMMdd"), name);
        }

        private static XLWorkbook Combined(PrintUsExcelParam param)
        {
            // The combined workbook name is joined to the server directory with a backslash, as
            // the print code builds it.
            return TestFiles.Open(param.cPrintDirAtServer + "\\" + param.cCurPrintExcelHBFileName);
        }

        [Fact]
        public void CombinedWorkbookHoldsASheetPerRecordAndAFilePerRecord()
        {
            PrintUsExcelParam param = Templates.Param("np-records");
            string error;
            PrintUsExcelPub.PrintFromExcelTemplate_HBDY(out error, param);

            Assert.Equal(string.Empty, error);
            using (XLWorkbook combined = Combined(param))
            {
                // Sheets are named by record index from zero.
                Assert.Equal(new[] { "0", "1" }, combined.Worksheets.Select(s => s.Name));
                IXLWorksheet second = combined.Worksheet("1");
                Assert.Equal("单号: A002", second.Cell("A1").GetString());
                // The code picture sits at E1, where the template holds the start tag.
                Assert.Equal("E1", second.Pictures.Single().TopLeftCell.Address.ToString());
                Assert.Equal(Templates.Code2, TestFiles.DecodePicture(second, 0));
            }
            Assert.Equal(2, param.lstPrintFileName.Count);
            using (XLWorkbook file = new XLWorkbook(PrintFile(param.lstPrintFileName[0])))
            {
                Assert.Equal("单号: A001", file.Worksheet(1).Cell("A1").GetString());
            }
            // The data returned after printing carries the code text built for the record.
            Assert.Equal(Templates.Code1, System.Xml.Linq.XElement.Parse(param.lstBodyData_AsAftPrint[0]).Element("cErContent").Value);
        }

        [Fact]
        public void TemplatePrintHandsOverWhenTheTemplateAsksForNativePrint()
        {
            PrintUsExcelParam param = Templates.Param(TestFiles.NewPrinter("np-web"));
            // Here the template marks the bill field for native print. With both the server and
            // web client flags set, the job only saves files and the combined workbook.
            param.dtDYMB = Templates.Dymb(true);
            param.bIsServerNetPrint = true;
            param.bIsWebClientPrint = true;
            string error;
            PrintUsExcelPub.PrintFromExcelTemplate(out error, param);

            Assert.Equal(string.Empty, error);
            Assert.Equal(2, param.lstPrintFileName.Count);
            Assert.All(param.lstPrintFileName, name => Assert.True(File.Exists(PrintFile(name))));
            using (XLWorkbook combined = Combined(param))
            {
                Assert.Equal(2, combined.Worksheets.Count);
            }
            Assert.Empty(TestFiles.PrintLog("np-web"));
        }

        [Fact]
        public void GridPagesBecomeSheetsAndFilesWithoutTheCopySheet()
        {
            PrintUsExcelParam param = Templates.Param("np-grid", grid: true);
            param.bNoPrint = true;
            string error;
            PrintUsExcelPub.PrintFromExcelTemplate_HBDY(out error, param);

            Assert.Equal(string.Empty, error);
            using (XLWorkbook combined = Combined(param))
            {
                // One record with 23 grid rows at 10 a page gives three pages, named by record and
                // page number.
                Assert.Equal(new[] { "0_1", "0_2", "0_3" }, combined.Worksheets.Select(s => s.Name));
                Assert.Equal("第2页/共3页", combined.Worksheet("0_2").Cell("A19").GetString());
                // Page 2 starts at the eleventh grid row, M10.
                Assert.Equal("M10", combined.Worksheet("0_2").Cell("A8").GetString());
            }
            Assert.Equal(3, param.lstPrintFileName.Count);
            using (XLWorkbook lastPage = new XLWorkbook(PrintFile(param.lstPrintFileName[2])))
            {
                // Each page file holds only its own sheet.
                Assert.Equal("0_3", lastPage.Worksheets.Single().Name);
                Assert.Equal("第3页/共3页", lastPage.Worksheet(1).Cell("A19").GetString());
            }
        }

        [Fact]
        public void PrintFromHBExcelCallsDoNativePrintExcelAndEndsWithoutExcel()
        {
            Process program = new Process();
            program.StartInfo.FileName = TestFiles.BaseDir + "PrintFromHBExcel.exe";
            // The two quoted arguments are separated by a comma: the combined workbook and the
            // printer name.
            program.StartInfo.Arguments = "\"" + TestFiles.BaseDir + "combined.xlsx\",\"np-excel\"";
            program.StartInfo.UseShellExecute = false;
            program.StartInfo.RedirectStandardError = true;
            program.Start();
            // Standard error is read to the end before waiting, so a full pipe cannot stall the
            // child process.
            string errors = program.StandardError.ReadToEnd();

            // A minute is allowed; the program is expected to fail and name the failing method in
            // its error text.
            Assert.True(program.WaitForExit(60000));
            Assert.NotEqual(0, program.ExitCode);
            Assert.Contains("PrintUsExcelPub.DoNativePrintExcel", errors);
        }
    }
}
