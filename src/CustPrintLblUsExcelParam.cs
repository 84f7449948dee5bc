using System.Collections.Generic;
using System.Data;

namespace CALNERO.SharedUtilities
{
    /// <summary>
    /// 客户专属打印发送到Excel打印所接收的参数
    /// This class only carries settings and performs no checks, so the counts, indexes and
    /// sizes are used exactly as set by whoever fills it.
    /// </summary>
    public class CustPrintLblUsExcelParam
    {
        /// <summary>
        /// 账套
        /// </summary>
        public string cAccID { get; set; }
        public string cPrintName { get; set; }
        public string cBillName { get; set; }
        /// <summary>
        /// 打印份数
        /// </summary>
        public int iPrintNum { get; set; }
        /// <summary>
        /// 打印的数据
        /// </summary>
        public DataTable dtPrintLbl { get; set; }
        /// <summary>
        /// 打印Excel模版文件路径
        /// </summary>
        public string cExcelTemplateFilePath { get; set; }
        /// <summary>
        /// 条码字段
        /// </summary>
        public string cErCodeFieldName { set; get; }
        /// <summary>
        /// 标签模板Excel一页分为几行
        /// </summary>
        public int iBQRowCount { get; set; }
        /// <summary>
        /// 标签模板Excel一页分为几列
        /// </summary>
        public int iBQColCount { get; set; }
        /// <summary>
        /// 内容模板表的行索引
        /// </summary>
        public int iContentStartRowIndex { get; set; }
        /// <summary>
        /// 内容模板表的列索引
        /// </summary>
        public int iContentStartColIndex { get; set; }
        /// <summary>
        /// 内容模板表的总行数
        /// </summary>
        public int iContentTotalRows { get; set; }
        /// <summary>
        /// 内容模板表的总列数
        /// </summary>
        public int iContentTotalCols { get; set; }
        /// <summary>
        /// 同一行的相邻标签之间，行要增加的行数
        /// </summary>
        public int iRow_Add { get; set; }
        /// <summary>
        /// 同一行的相邻标签之间，列要增加的列数
        /// </summary>
        public int iCol_Add { get; set; }
        /// <summary>
        /// 标签模板内条码开始标签的行索引
        /// </summary>
        public int iErStartRowIndex { get; set; }
        /// <summary>
        /// 标签模板内条码开始标签的列索引
        /// </summary>
        public int iErStartColIndex { get; set; }
        /// <summary>
        /// 标签模板内条码结束标签的行索引
        /// </summary>
        public int iErEndRowIndex { get; set; }
        /// <summary>
        /// 标签模板内条码结束标签的列索引
        /// </summary>
        public int iErEndColIndex { get; set; }
        /// <summary>
        /// 同一行的相邻条码标签之间，行要增加的行数
        /// </summary>
        public int iErStart_Row_Add { get; set; }
        /// <summary>
        /// 同一行的相邻条码标签之间，行要增加的行数
        /// </summary>
        public int iErEnd_Row_Add { get; set; }
        /// <summary>
        /// 同一行的相邻条码标签之间，列要增加的列数
        /// </summary>
        public int iErStart_Col_Add { get; set; }
        /// <summary>
        /// 同一行的相邻条码标签之间，列要增加的列数
        /// </summary>
        public int iErEnd_Col_Add { get; set; }
        /// <summary>
        /// 依据内容模板，一条条码要重复几次，从内容模板表的行索引开始替换标签，到内容模板表的结束行索引，需要重复替换的次数，比如，第一格条码1要重复5次，就填4就好了。
        /// The label routines read it as "|"-separated column names of dtPrintLbl; each fills the
        /// @name@ tags of a label.
        /// </summary>
        public string cContentRepTag { get; set; }
        /// <summary>
        /// 标签模板二维码宽度
        /// </summary>
        public int iERCodeWidth { get; set; }
        /// <summary>
        /// 标签模板二维码高度
        /// </summary>
        public int iERCodeHeight { get; set; }
        /// <summary>
        /// 打印纸张宽度
        /// </summary>
        public int iPageWidth { get; set; }
        /// <summary>
        /// 标签模板标签高度
        /// </summary>
        public int iSingleRowBQHeight { get; set; }
        /// <summary>
        /// 导出Excel全路径
        /// </summary>
        public string cExcelSavePath { get; set; }
        /// <summary>
        /// 体数据列表
        /// </summary>
        public List<string> lstBodyData { get; set; }
        /// <summary>
        /// 对应该账套配置的打印模板
        /// </summary>
        public DataTable dtDYMB { set; get; }
    }
}
