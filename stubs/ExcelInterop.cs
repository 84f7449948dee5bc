// Plain stand-in for Microsoft.Office.Interop.Excel, which is not served here. Excel is a host
// program reached through COM, and no machine here has it: these types only let
// PrintUsExcelPub.DoNativePrintExcel build. They are interfaces, as in the real interop
// assembly; Excel itself would hand in the objects.
namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        bool DisplayAlerts { get; set; }

        bool Visible { get; set; }

        Workbooks Workbooks { get; }

        int Hwnd { get; }

        void Quit();
    }

    public interface Workbooks
    {
        Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter,
            object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad);

        void Close();
    }

    public interface Workbook
    {
        void PrintOutEx(object From, object To, object Copies, object Preview, object ActivePrinter,
            object PrintToFile, object Collate, object PrToFileName, object IgnorePrintAreas);

        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }
}
