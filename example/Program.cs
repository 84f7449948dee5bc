/*
 * Writes a one-sheet bill template with ClosedXML, describes its placeholders in a table, and
 * hands the template, that table and two XML data rows to PrintUsExcelPub.PrintFromExcelTemplate.
 * The console then shows the returned error text and the print.log found under
 * Printer/ExamplePrinter in the program's base folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using CALNERO.SharedUtilities;
using ClosedXML.Excel;

namespace Example
{
    /// <summary>
    /// Fills a small bill template for two records, each with a QR code of its number and amount,
    /// and prints them. Here the printer is the stand-in under Printer/ beside this program.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            // BaseDirectory ends with a directory separator, so plain concatenation in SaveAs puts
            // the file inside it; the same folder goes into cExcelTemplateFilePath.
            string templateDir = AppDomain.CurrentDomain.BaseDirectory;
            using (XLWorkbook template = new XLWorkbook())
            {
                IXLWorksheet sheet = template.AddWorksheet("Sheet1");
                sheet.Cell("A1").Value = "单号: %DH%";
                sheet.Cell("A2").Value = "金额: %JE%";
                // The %QR_S% tag in C1 and the %QR_E% tag in D4 are the ones that the %DH% row
                // names in iERStartTag and iEREndTag.
                sheet.Cell("C1").Value = "%QR_S%";
                sheet.Cell("D4").Value = "%QR_E%";
                template.SaveAs(templateDir + "bill-template.xlsx");
            }

            // One row a placeholder: where its value comes from, and whether it goes into the code.
            DataTable dtDYMB = new DataTable();
            foreach (string column in new[] { "cMBZD", "cZDLY", "cRWZD", "cZDLX", "cZDGS", "cGDZNR", "cGDZBJ", "iERStartTag", "iEREndTag", "cMBWJM" })
            {
                dtDYMB.Columns.Add(column);
            }
            foreach (string column in new[] { "bSFEWMZD", "iZEWMDSX", "bSFSYYSDY", "bSFBZM" })
            {
                dtDYMB.Columns.Add(column, typeof(int));
            }
            // Values fill the columns by position: ten texts first, then the four int columns;
            // cRWZD names the XML element the placeholder reads.
            dtDYMB.Rows.Add("%DH%", "DJZD", "cDH", "str", "", "", "", "%QR_S%", "%QR_E%", "bill-template.xlsx", 1, 1, 0, 0);
            dtDYMB.Rows.Add("%JE%", "DJZD", "iMoney", "dec", "0.00", "", "", "", "", "", 1, 2, 0, 0);

            PrintUsExcelParam param = new PrintUsExcelParam();
            param.cExcelTemplateFilePath = templateDir;
            param.cExcelTemplateFileName = "bill-template.xlsx";
            param.dtDYMB = dtDYMB;
            // The element names cDH and iMoney match the cRWZD values of the two dtDYMB rows.
            param.lstBodyData = new List<string>
            {
                "<row><cDH>SO-0001</cDH><iMoney>12.5</iMoney></row>",
                "<row><cDH>SO-0002</cDH><iMoney>7</iMoney></row>"
            };
            param.cErMSplitChar = "|";
            param.cPrintName = "ExamplePrinter";
            param.iERCodeWidth = 60;
            param.iERCodeHeight = 60;

            string sError;
            PrintUsExcelPub.PrintFromExcelTemplate(out sError, param);

            Console.WriteLine("sError: " + sError);
            // SheetRender.ToPrinter saves each page here as an .xlsx and appends a print.log line
            // with its file name, paper and margins; ReadAllText throws when nothing was printed.
            string printer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Printer", "ExamplePrinter");
            Console.WriteLine("Pages went to " + printer + ":");
            Console.WriteLine(File.ReadAllText(Path.Combine(printer, "print.log")));
        }
    }
}
