using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ClosedXML.Excel;

namespace CALNERO.SharedUtilities.Tests
{
    /// <summary>A bill template, its template table (dtDYMB) and records, as the calling programs pass them.</summary>
    internal static class Templates
    {
        internal const string Record1 = "<row><cDH>A001</cDH><dDate>2026-12-01T08:30:00</dDate><iMoney>1.23455</iMoney></row>";
        internal const string Record2 = "<row><cDH>A002</cDH><dDate>2026-12-02T09:00:00</dDate><iMoney>20</iMoney></row>";
        internal const string Code1 = "2026-12-01|A001|1.2346|PG_BZM";
        internal const string Code2 = "2026-12-02|A002|20|PG_BZM";

        /// <summary>
        /// Saves the template and returns the parameters for two records. With a grid the template
        /// has a table (headers on row 7 with D7 blank, %BG_KS% on A8, %BG_JS% on D17: 10 rows a page) and a page
        /// footer on A19; withTableTags false leaves the tags out.
        /// </summary>
        internal static PrintUsExcelParam Param(string printer, bool grid = false, bool withTableTags = true)
        {
            string dir = Path.Combine(TestFiles.BaseDir, "Templates") + "/";
            string file = Guid.NewGuid().ToString("N") + ".xlsx";
            Directory.CreateDirectory(dir);
            using (XLWorkbook book = new XLWorkbook())
            {
                IXLWorksheet sheet = book.AddWorksheet("Sheet1");
                sheet.Cell("A1").Value = "单号: %DH%";
                sheet.Cell("A2").Value = "日期: %RQ%";
                sheet.Cell("A3").Value = "金额: %JE%";
                sheet.Cell("A4").Value = "备注: %BZ%";
                sheet.Cell("A5").Value = "打印: %DYRQ%";
                sheet.Cell("E1").Value = "%ER_S%";
                sheet.Cell("G5").Value = "%ER_E%";
                if (grid)
                {
                    sheet.Cell("A7").Value = "物料";
                    sheet.Cell("B7").Value = "数量";
                    sheet.Cell("C7").Value = "批次";
                    sheet.Cell("A19").Value = "第%当前页%页/共%所有页%页";
                    if (withTableTags)
                    {
                        sheet.Cell("A8").Value = "%BG_KS%";
                        sheet.Cell("D17").Value = "%BG_JS%";
                    }
                }
                book.SaveAs(dir + file);
            }
            PrintUsExcelParam param = new PrintUsExcelParam();
            param.cExcelTemplateFilePath = dir;
            param.cExcelTemplateFileName = file;
            param.dtDYMB = Dymb(false);
            param.lstBodyData = new List<string> { Record1, Record2 };
            param.cErMSplitChar = "|";
            param.cPrintName = printer;
            param.iERCodeWidth = 60;
            param.iERCodeHeight = 60;
            if (grid)
            {
                param.lstBodyData.RemoveAt(1);
                param.DtGridData = Grid(23);
            }
            return param;
        }

        /// <summary>
        /// The template table: the bill number, date (formatted) and amount (rounded) go into the
        /// code in date, number, amount order; a fixed remark and today's date are printed only.
        /// </summary>
        internal static DataTable Dymb(bool nativePrint)
        {
            DataTable table = new DataTable();
            foreach (string column in new[] { "cMBZD", "cZDLY", "cRWZD", "cZDLX", "cZDGS", "cGDZNR", "cGDZBJ", "iERStartTag", "iEREndTag", "cMBWJM" })
            {
                table.Columns.Add(column);
            }
            foreach (string column in new[] { "bSFEWMZD", "iZEWMDSX", "bSFSYYSDY", "bSFBZM" })
            {
                table.Columns.Add(column, typeof(int));
            }
            int native = nativePrint ? 1 : 0;
            table.Rows.Add("%DH%", "DJZD", "cDH", "str", "", "", "", "%ER_S%", "%ER_E%", "单据模板.xlsx", 1, 2, native, 1);
            table.Rows.Add("%RQ%", "DJZD", "dDate", "date", "yyyy-MM-dd", "", "", "", "", "", 1, 1, 0, 0);
            table.Rows.Add("%JE%", "DJZD", "iMoney", "dec", "", "", "", "", "", "", 1, 3, 0, 0);
            table.Rows.Add("%BZ%", "GDZ", "", "", "", "固定", "cBZ", "", "", "", 0, 0, 0, 0);
            table.Rows.Add("%DYRQ%", "GDZ", "", "", "%CUR_D%|yyyyMMdd", "", "cDYRQ", "", "", "", 0, 0, 0, 0);
            return table;
        }

        /// <summary>Grid rows: item i, quantity i, lots in runs L1 x3, L2 x2, L3 x4, then L4 to the end.</summary>
        internal static DataTable Grid(int rows)
        {
            DataTable table = new DataTable();
            table.Columns.Add("物料");
            table.Columns.Add("数量", typeof(int));
            table.Columns.Add("批次_MEG");
            string[] lots = { "L1", "L1", "L1", "L2", "L2", "L3", "L3", "L3", "L3" };
            for (int i = 0; i < rows; i++)
            {
                table.Rows.Add("M" + i, i, i < lots.Length ? lots[i] : "L4");
            }
            return table;
        }
    }
}
