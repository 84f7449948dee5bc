/*
 * Groups the settings of one Excel-template print job as plain get/set properties, with no logic,
 * checks or defaults of their own: names, counts and sizes, flags for how output is produced, file
 * lists and DataTables.
 */
using System.Collections.Generic;
using System.Data;

namespace CALNERO.SharedUtilities
{
    public class PrintUsExcelParam
    {
        public string cAccID { get; set; }

        public string cPrintName { get; set; }

        public string cBillName { get; set; }

        /// <summary>
        /// 打印份数
        /// </summary>
        public int iPrintNum { get; set; }

        /// <summary>
        /// 模版文件
        /// </summary>
        public string cExcelTemplateFilePath { get; set; }

        public string cExcelTemplateFileName { get; set; }

        public string cErCodeFieldName { get; set; }

        public string cContentRepTag { get; set; }

        public int iERCodeWidth { get; set; }

        public int iERCodeHeight { get; set; }

        /// <summary>
        /// This flag and the three after it read false until set, and every int property reads 0,
        /// so an unset count or size comes through as zero.
        /// </summary>
        public bool bNoPrint { get; set; }

        public bool bIsServerNetPrint { get; set; }

        public bool bIsUseNativePrint { get; set; }

        public bool bIsWebClientPrint { get; set; }

        /// <summary>
        /// Like the other list and DataTable properties, this is null until a caller assigns it;
        /// nothing in the class creates it.
        /// </summary>
        public List<string> lstPrintFileName { get; set; }

        public string cPrintDirAtServer { get; set; }

        public string cCurPrintExcelHBFileName { get; set; }

        public List<string> lstBodyData { get; set; }

        public List<string> lstBodyData_AsAftPrint { get; set; }

        public DataTable dtDYMB { get; set; }

        public int iPageWidth { get; set; }

        public int iSingleRowBQHeight { get; set; }

        public string cErMSplitChar { get; set; }

        //易拓标签
        public string cErMLX { get; set; }


        public string cBGQSSQL { get; set; }

        public DataTable DtGridData { get; set; }

        public int TotalPageInDtGridData { get; set; }
    }
}
