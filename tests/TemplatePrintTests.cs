/*
 * PrintFromExcelTemplate is run on the template and two records from Templates. Its results are
 * read from the values returned after printing, the printer log, the pages logged there and the
 * saved files. The flags choose the route: bNoPrint only fills in values, bIsServerNetPrint saves
 * files and prints them, and adding bIsWebClientPrint only saves them. DoPrintExcel is also called
 * directly to check how it picks the paper.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ClosedXML.Excel;
using Xunit;

namespace CALNERO.SharedUtilities.Tests
{
    public class TemplatePrintTests
    {
        private static string PrintFileDir
        {
            // Files are saved in a folder named for today's date.
            get { return Path.Combine(TestFiles.BaseDir, "PrintFiles", DateTime.Now.ToString("yyyyMMdd")); }
        }

        [Fact]
        public void NoPrintKeepsEachRecordWithItsPrintedValuesAndCode()
        {
            PrintUsExcelParam param = Templates.Param(TestFiles.NewPrinter("tp-noprint"));
            // Nothing is printed, but the filled values and codes must still come back for each
            // record.
            param.bNoPrint = true;
            string error;
            PrintUsExcelPub.PrintFromExcelTemplate(out error, param);

            Assert.Equal(string.Empty, error);
            XElement first = XElement.Parse(param.lstBodyData_AsAftPrint[0]);
            // The date field is formatted with the template's yyyy-MM-dd pattern.
            Assert.Equal("2026-12-01", first.Element("dDate").Value);
            // The amount 1.23455 comes back rounded to four places, as 1.2346.
            Assert.Equal("1.2346", first.Element("iMoney").Value);
            Assert.Equal("固定", first.Element("cBZ").Value);
            // The %CUR_D%|yyyyMMdd format takes today's date.
            Assert.Equal(DateTime.Today.ToString("yyyyMMdd"), first.Element("cDYRQ").Value);
            // The code joins the date, bill number and amount with the split character, in the
            // order the template gives.
            Assert.Equal(Templates.Code1, first.Element("cErContent").Value);
            Assert.Equal(Templates.Code2, XElement.Parse(param.lstBodyData_AsAftPrint[1]).Element("cErContent").Value);
            Assert.Empty(TestFiles.PrintLog("tp-noprint"));
        }

        [Fact]
        public void PrinterGetsAFilledPageWithAQrCodePerRecord()
        {
            PrintUsExcelParam param = Templates.Param(TestFiles.NewPrinter("tp-printer"));
            string error;
            PrintUsExcelPub.PrintFromExcelTemplate(out error, param);

            Assert.Equal(string.Empty, error);
            string[] log = TestFiles.PrintLog("tp-printer");
            Assert.Equal(2, log.Length);
            // No page size is given, so A4 is used.
            Assert.Contains("PaperA4", log[0]);
            using (XLWorkbook page = TestFiles.PrintedPage("tp-printer", log[1]))
            {
                IXLWorksheet sheet = page.Worksheet(1);
                Assert.Equal("单号: A002", sheet.Cell("A1").GetString());
                Assert.Equal("金额: 20", sheet.Cell("A3").GetString());
                Assert.Equal("备注: 固定", sheet.Cell("A4").GetString());
                // The start tag cell is cleared, and the QR picture takes its place at E1.
                Assert.Equal(string.Empty, sheet.Cell("E1").GetString());
                Assert.Equal(1, sheet.Pictures.Count);
                Assert.Equal("E1", sheet.Pictures.First().TopLeftCell.Address.ToString());
                Assert.Equal(Templates.Code2, TestFiles.DecodePicture(sheet, 0));
            }
        }

        [Fact]
        public void YwmPrintsACode128()
        {
            PrintUsExcelParam param = Templates.Param(TestFiles.NewPrinter("tp-ywm"));
            param.cErMLX = "YWM";
            // With one record there is one page, so Single holds.
            param.lstBodyData.RemoveAt(1);
            string error;
            PrintUsExcelPub.PrintFromExcelTemplate(out error, param);

            Assert.Equal(string.Empty, error);
            using (XLWorkbook page = TestFiles.PrintedPage("tp-ywm", TestFiles.PrintLog("tp-ywm").Single()))
            {
                Assert.Equal(Templates.Code1, TestFiles.DecodePicture(page.Worksheet(1), 0));
            }
        }

        [Fact]
        public void ServerPrintSavesTheFilesAndPrintsThemThroughPrintFromExcel()
        {
            PrintUsExcelParam param = Templates.Param(TestFiles.NewPrinter("tp-server"));
            param.bIsServerNetPrint = true;
            // A page 100 mm wide and 150 mm high is expected in the log as 3.9 by 5.9 inches.
            param.iPageWidth = 100;
            param.iSingleRowBQHeight = 150;
            string error;
            PrintUsExcelPub.PrintFromExcelTemplate(out error, param);

            Assert.Equal(string.Empty, error);
            Assert.Equal(2, param.lstPrintFileName.Count);
            Assert.All(param.lstPrintFileName, name => Assert.True(File.Exists(Path.Combine(PrintFileDir, name))));
            string[] log = TestFiles.PrintLog("tp-server");
            Assert.Equal(2, log.Length);
            // The top margin of 0.039 inch is about one millimetre.
            Assert.All(log, line => Assert.Contains("3.9x5.9in\tmargins(in) L=0 R=0 T=0.039 B=0", line));
            using (XLWorkbook page = TestFiles.PrintedPage("tp-server", log[0]))
            {
                Assert.Equal("单号: A001", page.Worksheet(1).Cell("A1").GetString());
            }
        }

        [Fact]
        public void WebClientPrintOnlySavesTheFiles()
        {
            PrintUsExcelParam param = Templates.Param(TestFiles.NewPrinter("tp-web"));
            param.bIsServerNetPrint = true;
            param.bIsWebClientPrint = true;
            string error;
            PrintUsExcelPub.PrintFromExcelTemplate(out error, param);

            Assert.Equal(string.Empty, error);
            // Each record gets its own file name.
            Assert.Equal(2, param.lstPrintFileName.Distinct().Count());
            Assert.All(param.lstPrintFileName, name => Assert.True(File.Exists(Path.Combine(PrintFileDir, name))));
            Assert.Empty(TestFiles.PrintLog("tp-web"));
        }

        [Fact]
        public void GridRowsArePagedNumberedAndMerged()
        {
            PrintUsExcelParam param = Templates.Param(TestFiles.NewPrinter("tp-grid"), grid: true);
            // A second record doubles the pages to three each, six printed in all.
            param.lstBodyData.Add(Templates.Record2);
            // The lot of the last grid row is cleared, so that row joins no merge.
            param.DtGridData.Rows[22]["批次_MEG"] = DBNull.Value;
            string error;
            PrintUsExcelPub.PrintFromExcelTemplate(out error, param);

            Assert.Equal(string.Empty, error);
            string[] log = TestFiles.PrintLog("tp-grid");
            Assert.Equal(6, log.Length);
            using (XLWorkbook page = TestFiles.PrintedPage("tp-grid", log[0]))
            {
                IXLWorksheet sheet = page.Worksheet(1);
                Assert.Equal("第1页/共3页", sheet.Cell("A19").GetString());
                // Rows M0 to M9 fill sheet rows 8 to 17, ten to a page.
                Assert.Equal("M0", sheet.Cell("A8").GetString());
                Assert.Equal("M9", sheet.Cell("A17").GetString());
                // Equal lots merge down the lot column: L1 on rows 8-10, L2 on 11-12, L3 on 13-16.
                // M9 starts L4 alone on this page, so it has no merge. The addresses are sorted as
                // strings, which puts C8:C10 last.
                Assert.Equal(new[] { "C11:C12", "C13:C16", "C8:C10" }, sheet.MergedRanges.Select(r => r.RangeAddress.ToString()).OrderBy(a => a));
                Assert.Equal(1, sheet.Pictures.Count);
            }
            using (XLWorkbook page = TestFiles.PrintedPage("tp-grid", log[2]))
            {
                IXLWorksheet sheet = page.Worksheet(1);
                Assert.Equal("第3页/共3页", sheet.Cell("A19").GetString());
                // The last page holds M20 to M22 on rows 8 to 10 and leaves the rows below empty.
                Assert.Equal("M22", sheet.Cell("A10").GetString());
                Assert.Equal(string.Empty, sheet.Cell("A11").GetString());
                // Only M20 and M21 share L4, because M22 has no lot.
                Assert.Equal("C8:C9", sheet.MergedRanges.Single().RangeAddress.ToString());
            }
            using (XLWorkbook page = TestFiles.PrintedPage("tp-grid", log[3]))
            {
                // The fourth logged page is the first page of the second record.
                Assert.Equal("单号: A002", page.Worksheet(1).Cell("A1").GetString());
                Assert.Equal("第1页/共3页", page.Worksheet(1).Cell("A19").GetString());
            }
        }

        [Fact]
        public void GridWithoutTableTagsEndsInAnError()
        {
            // Without the start and end tags the call must end in an error, and nothing is
            // printed.
            PrintUsExcelParam param = Templates.Param(TestFiles.NewPrinter("tp-notags"), grid: true, withTableTags: false);
            string error;
            PrintUsExcelPub.PrintFromExcelTemplate(out error, param);

            Assert.NotEqual(string.Empty, error);
            Assert.Empty(TestFiles.PrintLog("tp-notags"));
        }

        [Fact]
        public void DoPrintExcelSetsCustomPaperFromMillimetresAndA4WithoutThemAndKeepsTheFilesPaperForHeightFive()
        {
            string file = Path.Combine(TestFiles.BaseDir, "Templates", "saved-page.xlsx");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (XLWorkbook book = new XLWorkbook())
            {
                IXLWorksheet sheet = book.AddWorksheet("Sheet1");
                sheet.Cell("A1").Value = "page";
                sheet.PageSetup.PaperSize = XLPaperSize.A5Paper;
                book.SaveAs(file);
            }
            string printer = TestFiles.NewPrinter("tp-doprint");
            // 76 by 130 mm becomes custom paper, logged as 2.9 by 5.11 inches.
            PrintUsExcelPub.DoPrintExcel(printer, file, "76", "130");
            // Empty sizes fall back to A4.
            PrintUsExcelPub.DoPrintExcel(printer, file, "", "");
            // A height of 5 keeps the A5 paper stored in the file.
            PrintUsExcelPub.DoPrintExcel(printer, file, "", "5");

            string[] log = TestFiles.PrintLog(printer);
            Assert.Equal(3, log.Length);
            Assert.Contains("\t2.9x5.11in\t", log[0]);
            Assert.Contains("\tPaperA4\t", log[1]);
            Assert.Contains("\tPaperA5\t", log[2]);
        }
    }
}
