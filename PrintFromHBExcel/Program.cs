using System.IO;

namespace CALNERO.SharedUtilities
{
    /// <summary>
    /// The program that PrintUsExcelPub.PrintFromExcelTemplate_HBDY starts beside itself with
    /// "combined file","printer": prints the file through Excel with
    /// PrintUsExcelPub.DoNativePrintExcel. Excel is reached through COM, so this needs a machine
    /// with Excel; elsewhere it ends with the error of creating the Excel application.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // The quoted, comma-separated values arrive as one argument, or as several where the
            // shell splits them; joined again they give the file and the printer.
            string[] values = string.Join(",", args).Split(',');
            PrintUsExcelParam printUsExcelParam = new PrintUsExcelParam();
            printUsExcelParam.cPrintName = values[1];
            PrintUsExcelPub.DoNativePrintExcel(printUsExcelParam, Path.GetDirectoryName(values[0]), values[0]);
        }
    }
}
