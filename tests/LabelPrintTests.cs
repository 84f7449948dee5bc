/*
 * The three label layouts of YTLblPrintPub are run against a generated template and table. Param
 * builds both, together with the slot and paper settings. Save runs a layout with a save path and
 * opens the first saved page, and AssertSlots checks the slot order and codes common to all
 * layouts. Other tests print instead of saving and read the printer log for page count, paper size
 * and margins. Six slots fit a page, so seven records give two pages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using Xunit;

namespace CALNERO.SharedUtilities.Tests
{
    public class LabelPrintTests
    {
        /// <summary>
        /// Matches the signature shared by the three layout methods, so one helper can run any of
        /// them.
        /// </summary>
        private delegate void LabelPrint(out string sError, CustPrintLblUsExcelParam param);

        /// <summary>
        /// A label template (text with @tags@ in A1, the number text on numberRow when given) and
        /// 2 label rows x 3 label columns, 30 rows and 20 columns apart, with the code image at
        /// column 10 of the first label.
        /// </summary>
        private static CustPrintLblUsExcelParam Param(string printer, int records, int numberRow = -1, int totalRows = 5)
        {
            string dir = Path.Combine(TestFiles.BaseDir, "Templates");
            Directory.CreateDirectory(dir);
            // A new name on each call keeps tests from sharing a template file.
            string template = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".xlsx");
            using (XLWorkbook book = new XLWorkbook())
            {
                IXLWorksheet sheet = book.AddWorksheet("Sheet1");
                sheet.Cell(1, 1).Value = "品名:@name@ 批号:@lot@";
                sheet.Cell(1, 1).Style.Font.Bold = true;
                // The default -1 leaves the number row out. A value of 16 writes it on template
                // row 17, and the layouts are expected to place it 16 rows under each label's top
                // row.
                if (numberRow >= 0)
                {
                    sheet.Cell(numberRow + 1, 1).Value = "编号:@no@";
                }
                book.SaveAs(template);
            }
            DataTable table = new DataTable();
            foreach (string column in new[] { "name", "lot", "no", "cErCodeText" })
            {
                table.Columns.Add(column);
            }
            for (int k = 0; k < records; k++)
            {
                // The code text is padded with spaces, but AssertSlots looks pictures up by QR-k,
                // so the layouts must trim it before encoding.
                table.Rows.Add("P" + k, "L" + k, "N" + k, " QR-" + k + " ");
            }
            CustPrintLblUsExcelParam param = new CustPrintLblUsExcelParam();
            param.cPrintName = TestFiles.NewPrinter(printer);
            param.dtPrintLbl = table;
            param.cExcelTemplateFilePath = template;
            // Only these three columns are tag names; cErCodeText feeds the code image.
            param.cContentRepTag = "name|lot|no";
            // With 2 label rows 30 rows apart and 3 label columns 20 apart, labels start on rows 1
            // and 31 and in columns A, U and AO.
            param.iBQRowCount = 2;
            param.iBQColCount = 3;
            // The content rows and columns size the merge at each label: 5 rows and 8 columns from
            // A31 give A31:H35.
            param.iContentTotalRows = totalRows;
            param.iContentTotalCols = 8;
            param.iRow_Add = 30;
            param.iCol_Add = 20;
            param.iErStart_Row_Add = 30;
            param.iErEnd_Row_Add = 30;
            param.iErStartColIndex = 10;
            param.iErEndColIndex = 14;
            param.iErStart_Col_Add = 20;
            param.iErEnd_Col_Add = 20;
            param.iErEndRowIndex = 4;
            param.iERCodeWidth = 40;
            param.iERCodeHeight = 40;
            return param;
        }

        /// <summary>Saves the records and returns the saved first page.</summary>
        private static XLWorkbook Save(LabelPrint print, CustPrintLblUsExcelParam param)
        {
            // Setting a save path turns printing into saving, so the print log must stay empty.
            param.cExcelSavePath = Path.Combine(TestFiles.BaseDir, "Templates", Guid.NewGuid().ToString("N") + "-saved.xlsx");
            string error;
            print(out error, param);
            Assert.Equal(string.Empty, error);
            Assert.Empty(TestFiles.PrintLog(param.cPrintName));
            // Only the first page is opened; later pages are saved in their own files.
            return new XLWorkbook(param.cExcelSavePath);
        }

        /// <summary>
        /// Records fill the bottom label row first: records 0-2 on sheet row 31, 3-4 on row 1, and
        /// the sixth slot keeps the text with its tags blanked. Each picture is a QR of its record.
        /// </summary>
        private static void AssertSlots(IXLWorksheet sheet, int[] codeColumns)
        {
            Assert.Equal("品名:P0 批号:L0", sheet.Cell(31, 1).GetString());
            Assert.Equal("品名:P2 批号:L2", sheet.Cell(31, 41).GetString());
            Assert.Equal("品名:P4 批号:L4", sheet.Cell(1, 21).GetString());
            // The sixth slot has no record, so its text stays with the tags removed.
            Assert.Equal("品名: 批号:", sheet.Cell(1, 41).GetString());
            // The bold style of the template cell must follow into the other slots.
            Assert.True(sheet.Cell(31, 21).Style.Font.Bold);
            // The keys are the decoded texts, so a repeated code would make ToDictionary throw.
            // The count check then proves five distinct codes for five records.
            Dictionary<string, string> pictures = sheet.Pictures.ToDictionary(p => TestFiles.Decode(p.ImageStream), p => p.TopLeftCell.Address.ToString());
            Assert.Equal(5, pictures.Count);
            Assert.Equal(sheet.Cell(31, codeColumns[0]).Address.ToString(), pictures["QR-0"]);
            Assert.Equal(sheet.Cell(31, codeColumns[2]).Address.ToString(), pictures["QR-2"]);
            Assert.Equal(sheet.Cell(1, codeColumns[1]).Address.ToString(), pictures["QR-4"]);
        }

        [Fact]
        public void SbdymSavesEachRecordInItsSlotWithItsQrCode()
        {
            using (XLWorkbook saved = Save(YTLblPrintPub.PrintLblFromExcelTemplate_SBDYM, Param("lbl-save", 5)))
            {
                IXLWorksheet sheet = saved.Worksheet(1);
                // The expected code columns differ between layouts, so each test passes its own.
                AssertSlots(sheet, new[] { 11, 31, 52 });
                Assert.Equal("A31:H35", sheet.Cell(31, 1).MergedRange().RangeAddress.ToString());
            }
        }

        [Fact]
        public void SbdymNewSavesTheNumberBlockUnderEachLabel()
        {
            using (XLWorkbook saved = Save(YTLblPrintPub.PrintLblFromExcelTemplate_SBDYM_NEW, Param("lbl-save-new", 5, 16, 30)))
            {
                IXLWorksheet sheet = saved.Worksheet(1);
                AssertSlots(sheet, new[] { 11, 33, 53 });
                // Record 1 sits in the bottom row in column U, so its number lands 16 rows lower,
                // on row 47.
                Assert.Equal("编号:N1", sheet.Cell(47, 21).GetString());
                // The empty slot's number row keeps its text with no value in the tag.
                Assert.Equal("编号:", sheet.Cell(17, 41).GetString());
                // The label merge now covers the 16 rows above the number row, rows 31 to 46.
                Assert.Equal("A31:H46", sheet.Cell(31, 1).MergedRange().RangeAddress.ToString());
                // The number block of the empty slot is merged from row 47 down to row 60, where
                // the 30 content rows end.
                Assert.Equal("AO47:BG60", sheet.Cell(47, 41).MergedRange().RangeAddress.ToString());
            }
        }

        [Fact]
        public void SbdymNew2SavesTheNumberBlockUnderEachLabel()
        {
            using (XLWorkbook saved = Save(YTLblPrintPub.PrintLblFromExcelTemplate_SBDYM_NEW_2, Param("lbl-save-new2", 5, 12, 33)))
            {
                IXLWorksheet sheet = saved.Worksheet(1);
                AssertSlots(sheet, new[] { 11, 33, 53 });
                // With the number row at offset 12, record 3 in the top row has its number on row
                // 13.
                Assert.Equal("编号:N3", sheet.Cell(13, 1).GetString());
                // In this layout the merged area starts at row 43 (31 + 12), runs to row 60 and is
                // 11 columns wide from A.
                Assert.Equal("A43:K60", sheet.Cell(43, 1).MergedRange().RangeAddress.ToString());
                Assert.Equal("AO43:AX60", sheet.Cell(43, 41).MergedRange().RangeAddress.ToString());
            }
        }

        [Fact]
        public void EachLayoutSavesEveryPageInItsOwnFile()
        {
            LabelPrint[] prints = { YTLblPrintPub.PrintLblFromExcelTemplate_SBDYM, YTLblPrintPub.PrintLblFromExcelTemplate_SBDYM_NEW, YTLblPrintPub.PrintLblFromExcelTemplate_SBDYM_NEW_2 };
            // Seven records need two pages of six slots.
            CustPrintLblUsExcelParam[] parameters = { Param("lbl-pages", 7), Param("lbl-pages-new", 7, 16, 30), Param("lbl-pages-new2", 7, 12, 33) };
            for (int k = 0; k < prints.Length; k++)
            {
                using (XLWorkbook firstPage = Save(prints[k], parameters[k]))
                using (XLWorkbook secondPage = new XLWorkbook(Path.ChangeExtension(parameters[k].cExcelSavePath, null) + "_2.xlsx"))
                {
                    Assert.Equal("品名:P0 批号:L0", firstPage.Worksheet(1).Cell(31, 1).GetString());
                    // Record 6 opens the second page in its first slot on row 31.
                    Assert.Equal("品名:P6 批号:L6", secondPage.Worksheet(1).Cell(31, 1).GetString());
                }
            }
        }

        [Fact]
        public void EveryPageGoesToThePrinterOnLabelPaper()
        {
            string error;
            // No save path is set, so the pages go to the printer.
            YTLblPrintPub.PrintLblFromExcelTemplate_SBDYM(out error, Param("lbl-print", 7));
            Assert.Equal(string.Empty, error);
            string[] log = TestFiles.PrintLog("lbl-print");
            Assert.Equal(2, log.Length);
            // On this printer each page uses paper 3.71 by 0.88 inches with a 0.1 inch left
            // margin.
            Assert.All(log, line => Assert.Contains("\t3.71x0.88in\tmargins(in) L=0.1 ", line));
            using (XLWorkbook secondPage = TestFiles.PrintedPage("lbl-print", log[1]))
            {
                Assert.Equal("品名:P6 批号:L6", secondPage.Worksheet(1).Cell(31, 1).GetString());
                // Only record 6 is on the second page, so the page holds one code picture.
                Assert.Equal(1, secondPage.Worksheet(1).Pictures.Count);
            }

            // The same job on the printer named lbl-TSC is expected to use paper 3.7 inches wide
            // and no left margin.
            YTLblPrintPub.PrintLblFromExcelTemplate_SBDYM(out error, Param("lbl-TSC", 7));
            Assert.Equal(string.Empty, error);
            Assert.All(TestFiles.PrintLog("lbl-TSC"), line => Assert.Contains("\t3.7x0.88in\tmargins(in) L=0 ", line));
        }

        [Fact]
        public void NewLayoutsPrintOnTallerPaperWithTheLeftMarginFromBQTag()
        {
            string bqTag = Path.Combine(TestFiles.BaseDir, "BQTag.xml");
            // BQTag.xml beside the program sets the left margin that the new layouts print with.
            File.WriteAllText(bqTag, "<items><item ItemName=\"LeftMarginInch\" ItemValue=\"0.25\" /></items>");
            try
            {
                string error;
                YTLblPrintPub.PrintLblFromExcelTemplate_SBDYM_NEW(out error, Param("lbl-new", 2, 16, 30));
                Assert.Equal(string.Empty, error);
                // Two records fit one page, so the log has a single line, on paper 1.2 inches
                // tall.
                Assert.Contains("\t3.71x1.2in\tmargins(in) L=0.25 ", TestFiles.PrintLog("lbl-new").Single());

                YTLblPrintPub.PrintLblFromExcelTemplate_SBDYM_NEW_2(out error, Param("lbl-new2-TSC", 2, 12, 33));
                Assert.Equal(string.Empty, error);
                string page = TestFiles.PrintLog("lbl-new2-TSC").Single();
                Assert.Contains("\t3.7x1.2in\tmargins(in) L=0.25 ", page);
                // The top margin stays zero on this printer.
                Assert.Contains(" T=0 ", page);
            }
            finally
            {
                // The file is removed even when an assertion fails, so other tests get the default
                // margin.
                File.Delete(bqTag);
            }
        }

        [Fact]
        public void NoRecordsPrintNothingAndNoLabelRowsEndInAnError()
        {
            CustPrintLblUsExcelParam param = Param("lbl-empty", 0);
            string error;
            // A table with no rows is not an error and prints nothing.
            YTLblPrintPub.PrintLblFromExcelTemplate_SBDYM_NEW(out error, param);
            Assert.Equal(string.Empty, error);
            // A null table must be handled the same way.
            param.dtPrintLbl = null;
            YTLblPrintPub.PrintLblFromExcelTemplate_SBDYM(out error, param);
            Assert.Equal(string.Empty, error);
            Assert.Empty(TestFiles.PrintLog("lbl-empty"));

            param = Param("lbl-norows", 3);
            // With no label rows there is no slot, so the call must report an error and print
            // nothing.
            param.iBQRowCount = 0;
            YTLblPrintPub.PrintLblFromExcelTemplate_SBDYM_NEW_2(out error, param);
            Assert.NotEqual(string.Empty, error);
            Assert.Empty(TestFiles.PrintLog("lbl-norows"));
        }
    }
}
