namespace CALNERO.SharedUtilities
{
    /// <summary>
    /// The server-print program that PrintUsExcelPub.PrintFromExcelTemplate starts beside itself
    /// with "file","printer",width,height (millimetres): prints the saved file through
    /// PrintUsExcelPub.DoPrintExcel.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // The quoted, comma-separated values arrive as one argument, or as several where the
            // shell splits them; joined again they give the four values.
            string[] values = string.Join(",", args).Split(',');
            PrintUsExcelPub.DoPrintExcel(values[1], values[0], values[2], values[3]);
        }
    }
}
