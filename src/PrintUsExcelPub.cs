/*
 * Fills Excel label templates with the XML data of each record, adds a QR code or CODE128 barcode
 * image built from selected fields, splits an optional table across copies of the template, then
 * saves and prints the result. PrintFromExcelTemplate does this with Aspose.Cells, or hands the
 * whole job to PrintFromExcelTemplate_HBDY, which uses Spire.Xls and gathers every filled sheet
 * into one workbook for an external printing program. Both hold printLock, read the field table
 * dtDYMB, and write the processed XML, the saved file names and the page count back into the
 * shared PrintUsExcelParam. DoPrintExcel and DoNativePrintExcel print a file that has already been
 * saved.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Data;
using Aspose.Cells;
using Aspose.Cells.Rendering;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using ZXing;
using ZXing.Common;
using System.Text;
using System.Runtime.Serialization.Json;
namespace CALNERO.SharedUtilities
{
    /// <summary>
    /// Holds only static members and no per-instance state. Everything a job needs comes in through
    /// PrintUsExcelParam, and its outputs go back into that same object. For that reason a caller
    /// should read lstBodyData_AsAftPrint, lstPrintFileName and TotalPageInDtGridData only after
    /// the print call has returned.
    /// </summary>
    public class PrintUsExcelPub
    {
        //https://github.com/micjahn/ZXing.Net 二维码/条形码开源类库
        private static readonly log4net.ILog loggerPrintLbl = LoggerManager.Current.GetLogger(typeof(PrintUsExcelPub));
        /// <summary>
        /// Both template print methods hold this lock for their whole job, including any wait on an
        /// external printing program. So only one template job runs at a time in the process.
        /// Because a C# lock can be re-entered by the thread that holds it, PrintFromExcelTemplate
        /// can call PrintFromExcelTemplate_HBDY while it still holds the lock, without deadlocking.
        /// </summary>
        private static object printLock = new object();  

        /// <summary>
        /// A Win32 import that writes the id of the process owning a window into ID.
        /// KillCurrentExcel uses it to turn Excel's main window handle into a process it can end.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowThreadProcessId(IntPtr hwnd, out int ID);

        /// <summary>
        /// Serializes any data-contract type to a JSON string by writing it into a memory stream
        /// and decoding the bytes as UTF-8. T must be serializable by DataContractJsonSerializer,
        /// or WriteObject throws, and that exception reaches the caller because there is no catch
        /// here.
        /// </summary>
        private static string JsonSerializerInPrintLblUsExcel<T>(T t)
       {
           DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
           MemoryStream ms = new MemoryStream();
           ser.WriteObject(ms, t);
           string jsonString = Encoding.UTF8.GetString(ms.ToArray());
           ms.Close();
           return jsonString;
       }


        /**    
        * 静态方法，C#二维码生成器    
        * @param  $cText   待转二维码的文本   
        * @return string 返回错误信息，成功时为空字符串    
        */
        public static string MakeQRCode(string cText, int iWidth, int iHeight, string cErPicDir, out string cErPicFilePath)
        {
                  // The out path is set before the PNG is written. So if saving fails, the path
                  // can be non-empty while the returned message is also non-empty. Callers treat
                  // the result as usable only when the message is empty and the path is set.
                  cErPicFilePath = string.Empty;
            // A new GUID for each call names the PNG. Codes made for many records in the same
            // folder therefore never overwrite one another.
            string cPicFileName = Guid.NewGuid().ToString();
            string cResult = string.Empty;
            try
            {
                // ZXing encodes the text and renders it straight into a bitmap, using the format
                // and options set on this writer.
                BarcodeWriter barcodeWriter = new BarcodeWriter();
                barcodeWriter.Format = BarcodeFormat.QR_CODE;
                ZXing.QrCode.QrCodeEncodingOptions options = new ZXing.QrCode.QrCodeEncodingOptions();
                // With ECI disabled, the UTF-8 character set still controls how the text is turned
                // into bytes, but no ECI header segment is put into the symbol.
                options.DisableECI = true;//设置内容编码
                options.CharacterSet = "UTF-8";  //设置二维码的宽度和高度
                // The bitmap is always rendered at 80 by 80 pixels with no quiet zone. The size it
                // finally has on the sheet is set later, when the caller places the picture.
                options.Width = 80;
                options.Height = 80;
                options.Margin = 0;//设置二维码的边距,单位不是固定像素
                barcodeWriter.Options = options;
                var bitmap = barcodeWriter.Write(cText);
                // The file path is the given folder plus "<guid>.png". The folder must already
                // exist; the print methods create it before they call this.
                cErPicFilePath = cErPicDir + "\\" + cPicFileName + ".png";
                //保存为PNG到文件
                using (FileStream fs = new FileStream(cErPicFilePath, FileMode.Create))
                {
                    // The bitmap is written as PNG inside a using block, so the file handle is
                    // closed before the caller reads the file back.
                    bitmap.Save(fs, System.Drawing.Imaging.ImageFormat.Png);
                }
                bitmap.Dispose();
            }
            catch (Exception ex)
            {
                // A failure in encoding or saving is reported only through the returned message
                // and is never rethrown. An empty return string means success.
                cResult = ex.Message;
            }
            return cResult;

        }

        /// <summary>
        /// Works like MakeQRCode, but encodes the text as a ZXing CODE_128 barcode. Here the
        /// caller's width and height are used as the pixel size, with zero margin. It returns an
        /// empty string on success, or the exception message, and gives the PNG path through
        /// cErPicFilePath.
        /// </summary>
        public static string MakeBarCode(string cText, int iWidth, int iHeight, string cErPicDir, out string cErPicFilePath)
        {
            cErPicFilePath = string.Empty;
            string cPicFileName = Guid.NewGuid().ToString();
            string cResult = string.Empty;
            try
            {
                BarcodeWriter barcodeWriter = new BarcodeWriter();
                barcodeWriter.Format = BarcodeFormat.CODE_128;
                EncodingOptions encodingOptions = new EncodingOptions { Width = iWidth, Height = iHeight, Margin = 0 };
                barcodeWriter.Options = encodingOptions;
                var bitmap = barcodeWriter.Write(cText);
                cErPicFilePath = cErPicDir + "\\" + cPicFileName + ".png";
                using (FileStream fs = new FileStream(cErPicFilePath, FileMode.Create))
                {
                    bitmap.Save(fs, System.Drawing.Imaging.ImageFormat.Png);
                }
                bitmap.Dispose();
            }
            catch (Exception ex)
            {
                cResult = ex.Message;
            }
            return cResult;

        }

        /// <summary>
        /// Makes a CODE128 barcode PNG with BarcodeLib instead of ZXing, at the pixel size the
        /// caller asks for. This is the one the YWM branch of both print methods uses. Its error
        /// contract is the same as MakeQRCode: an empty string and a path on success, the exception
        /// message otherwise.
        /// </summary>
        public static string MakeBarCode_2(string cText, int iWidth, int iHeight, string cErPicDir, out string cErPicFilePath)
        {

            cErPicFilePath = string.Empty;
            string cPicFileName = Guid.NewGuid().ToString();
            string cResult = string.Empty;
            Image image = null;
            try
            {
                BarcodeLib.Barcode barcode = new BarcodeLib.Barcode();

                //=======属性注释========
                barcode.BackColor = Color.White; //背景颜色
                barcode.ForeColor = Color.Black; //Bar颜色
                // No human-readable text is drawn under the bars. That is why the label position
                // and font set below do not change the picture.
                barcode.IncludeLabel = false; //是否显示Text
                barcode.Alignment = BarcodeLib.AlignmentPositions.CENTER; //图片位置
                barcode.LabelPosition = BarcodeLib.LabelPositions.BOTTOMCENTER; //文字位置
                barcode.ImageFormat = System.Drawing.Imaging.ImageFormat.Png; //图片保存模式
                System.Drawing.Font font = new System.Drawing.Font("verdana", 6);//字体和字号
                barcode.LabelFont = font;
                // The caller chooses the bar area through these two values. The print methods pass
                // iERCodeHeight, and either iERCodeWidth or the fixed 180 they use for two
                // specific templates.
                barcode.Height = iHeight; //高度(半径)
                barcode.Width = iWidth; //宽度(直径)
                BarcodeLib.TYPE type = BarcodeLib.TYPE.CODE128;//根据type自动生成图片大小比例
                // Encode returns the rendered image; an invalid character for CODE128 throws, and
                // the catch turns that into the returned message.
                image = barcode.Encode(type, cText);
                cErPicFilePath = cErPicDir + "\\" + cPicFileName + ".png";
                using (FileStream fs = new FileStream(cErPicFilePath, FileMode.Create))
                {
                    image.Save(fs, System.Drawing.Imaging.ImageFormat.Png);
                }
                // The image is disposed and set to null once the file is written, so nothing holds
                // the GDI+ bitmap after a successful call.
                image.Dispose();
                image = null;
            }
            catch (Exception ex)
            {
                cResult = ex.Message;
            }
            
            return cResult;
        }

        /// <summary>
        /// For each XML record in lstBodyData, loads a fresh copy of the template and builds the
        /// code content from the flagged fields of dtDYMB. It then replaces the placeholders in the
        /// cells and inserts the code picture. After that it expands the grid into pages and saves
        /// or prints each page. Any exception ends the whole job and its message comes back in
        /// sError. Records handled before the failure have already been saved or printed.
        /// </summary>
        public static void PrintFromExcelTemplate(out string sError, PrintUsExcelParam printUsExcelParam)
        {
            sError = string.Empty;
            // The lock is held through the whole loop, including external print programs, so a
            // long job blocks every other caller of either template print method.
            lock (printLock)
            {
                try
                {
                    // With a null or empty record list nothing happens: sError stays empty and the
                    // output lists on the parameter object are not reset.
                    if (printUsExcelParam.lstBodyData != null && printUsExcelParam.lstBodyData.Count > 0)
                    {
                        Workbook combinedWorkbook = new Workbook();
                        // The WebClient is used only to read the generated PNG bytes back from the
                        // local file path.
                        WebClient myWebClient = new WebClient();
                        // Each job gets its own folder under ERPIC, named by a GUID. So PNG files
                        // from different jobs never share a folder.
                        string cErPicDir = AppDomain.CurrentDomain.BaseDirectory + "\\ERPIC\\" + Guid.NewGuid().ToString();
                        if (!Directory.Exists(cErPicDir))
                        {
                            Directory.CreateDirectory(cErPicDir);
                        }
                        // Only rows flagged bSFEWMZD=1 feed the code content, and they are taken
                        // in ascending iZEWMDSX order. That column therefore fixes the order of
                        // the fields inside the encoded text.
                        DataRow[] rowsPrint = printUsExcelParam.dtDYMB.Select("bSFEWMZD=1", "iZEWMDSX");
                        Workbook curWorkbook = null;
                        // Both output lists are replaced for every job, so the caller must read
                        // them before starting the next job with the same parameter object.
                        printUsExcelParam.lstBodyData_AsAftPrint = new List<string>();
                        printUsExcelParam.lstPrintFileName = new List<string>();
                        // Settings for the whole job are read from the first row of dtDYMB. An
                        // empty table makes Rows[0] throw, and the catch reports that through
                        // sError.
                        printUsExcelParam.bIsUseNativePrint = TypeConverter.NullToBool(printUsExcelParam.dtDYMB.Rows[0]["bSFSYYSDY"]);
                        if (printUsExcelParam.bIsUseNativePrint)
                        {
                            // With native printing on, the Spire-based method does the whole job
                            // and sets sError itself. Nothing below runs.
                            PrintFromExcelTemplate_HBDY(out sError, printUsExcelParam);
                            return;
                        }
                        // When bSFBZM is set on the first row, each code gets an extra trailing
                        // field, added after the trailing separators are trimmed.
                        bool bIsPrtSFShow = TypeConverter.NullToBool(printUsExcelParam.dtDYMB.Rows[0]["bSFBZM"]);
                        for (int i = 0; i < printUsExcelParam.lstBodyData.Count; i++)
                        {
                            // Every record is a separate XML fragment. If one is malformed, Parse
                            // throws and the job stops at that record.
                            XElement xmlPrint = XElement.Parse(printUsExcelParam.lstBodyData[i]);
                            string cErContent = string.Empty;
                            // The template is reloaded for each record. Placeholder replacements,
                            // pictures and grid rows therefore never carry over from one label to
                            // the next.
                            curWorkbook = new Workbook(printUsExcelParam.cExcelTemplateFilePath + printUsExcelParam.cExcelTemplateFileName);
                            Worksheet workSheet = curWorkbook.Worksheets[0];
                            // A1 is used as the starting point for the marker searches below.
                            Aspose.Cells.Cell firstCell = workSheet.Cells[0, 0];
                            FindOptions findOptions = new FindOptions();
                            Aspose.Cells.Cell currentCell = null;
                            if (rowsPrint != null && rowsPrint.Length > 0)
                            {
                                // First pass: builds cErContent for this record from the flagged
                                // rows, in the order given by the sort.
                                for (int k = 0; k < rowsPrint.Length; k++)
                                {
                                    string cRWZD = TypeConverter.NullToStr(rowsPrint[k]["cRWZD"]).Trim();
                                    string cZDLY = TypeConverter.NullToStr(rowsPrint[k]["cZDLY"]).Trim();
                                    string cGDZNR = TypeConverter.NullToStr(rowsPrint[k]["cGDZNR"]).Trim();
                                    string cGDZBJ = TypeConverter.NullToStr(rowsPrint[k]["cGDZBJ"]).Trim();
                                    string cZDLX = TypeConverter.NullToStr(rowsPrint[k]["cZDLX"]).Trim();
                                    string cZDGS = TypeConverter.NullToStr(rowsPrint[k]["cZDGS"]).Trim();
                                    // An empty type becomes DJZD. That matches none of the str,
                                    // date or dec branches, so such a field adds only its
                                    // separator to the code.
                                    if (string.IsNullOrEmpty(cZDLX))
                                    {
                                        cZDLX = "DJZD";
                                    }
                                    if (cZDLY == "GDZ")
                                    {
                                        // The fixed value is first stored in the record's XML
                                        // under the element named in cGDZBJ and then read back.
                                        // The code and the XML returned to the caller therefore
                                        // hold the same text.
                                        xmlPrint.SetElementValue(cGDZBJ, cGDZNR);
                                        cErContent += TypeConverter.NullToStr(xmlPrint.Element(cGDZBJ)) + printUsExcelParam.cErMSplitChar;
                                    }
                                    else if (cZDLY == "DJZD" && !string.IsNullOrEmpty(cRWZD))
                                    {
                                        string chTempZD = string.Empty;
                                        if (cZDLX == "str")
                                        {
                                            chTempZD = TypeConverter.NullToStr(xmlPrint.Element(cRWZD));
                                        }
                                        else if (cZDLX == "date")
                                        {
                                            chTempZD = TypeConverter.NullToStr(xmlPrint.Element(cRWZD));
                                            // A date is reformatted only when the element has text
                                            // and a format is given. Otherwise the raw element
                                            // text goes into the code unchanged.
                                            if (!string.IsNullOrEmpty(chTempZD) && !string.IsNullOrEmpty(cZDGS))
                                            {
                                                chTempZD = TypeConverter.NullToDateTime(xmlPrint.Element(cRWZD)).ToString(cZDGS);
                                            }
                                        }
                                        else if (cZDLX == "dec")
                                        {
                                            chTempZD = TypeConverter.NullToStr(xmlPrint.Element(cRWZD));
                                            if (!string.IsNullOrEmpty(chTempZD))
                                            {
                                                // Decimals are first rounded to four places, halves
                                                // away from zero, so 2.50005 becomes "2.5001". If a
                                                // format string is given, the next line replaces
                                                // that with the unrounded value formatted, so "0.00"
                                                // gives "2.50".
                                                chTempZD = Decimal.Round(TypeConverter.NullToDec(xmlPrint.Element(cRWZD)), 4, MidpointRounding.AwayFromZero).ToString();
                                                if (!string.IsNullOrEmpty(cZDGS))
                                                {
                                                    chTempZD = TypeConverter.NullToDec(xmlPrint.Element(cRWZD)).ToString(cZDGS);
                                                }
                                            }
                                        }
                                        // The separator is appended even when the value is empty,
                                        // so each field keeps its position inside the code text.
                                        cErContent += chTempZD + printUsExcelParam.cErMSplitChar;
                                    }
                                }
                                if (!string.IsNullOrEmpty(cErContent))
                                {
                                    // TrimEnd drops every trailing character that occurs in the
                                    // separator, not just one separator. With "|" and the values
                                    // "A", "", "" the text "A|||" becomes "A", so empty trailing
                                    // fields disappear.
                                    cErContent = cErContent.TrimEnd(printUsExcelParam.cErMSplitChar.ToCharArray());
                                }

                                if (bIsPrtSFShow)
                                {
                                    // PG_BZM is appended after the trim. With the content "A|B"
                                    // and "|" as separator, the code becomes "A|B|PG_BZM".
                                    cErContent = cErContent + printUsExcelParam.cErMSplitChar + "PG_BZM";
                                }
                            }
                            // Second pass: every dtDYMB row with a placeholder in cMBZD fills the
                            // template, whether or not it is flagged for the code.
                            for (int k = 0; k < printUsExcelParam.dtDYMB.Rows.Count; k++)
                            {
                                DataRow rowThis = printUsExcelParam.dtDYMB.Rows[k];
                                string cPZD = TypeConverter.NullToStr(rowThis["cMBZD"]).Trim();
                                string cZDLY = TypeConverter.NullToStr(rowThis["cZDLY"]).Trim();
                                string cRWZD = TypeConverter.NullToStr(rowThis["cRWZD"]).Trim();
                                string cZDLX = TypeConverter.NullToStr(rowThis["cZDLX"]).Trim();
                                string cZDGS = TypeConverter.NullToStr(rowThis["cZDGS"]).Trim();
                                string cGDZNR = TypeConverter.NullToStr(rowThis["cGDZNR"]).Trim();
                                string cGDZBJ = TypeConverter.NullToStr(rowThis["cGDZBJ"]).Trim();
                                if (!string.IsNullOrEmpty(cPZD))
                                {
                                    // Find returns a single cell, so each row fills one
                                    // occurrence. Once that cell is replaced its placeholder text
                                    // is gone, so a second row with the same cMBZD finds the next
                                    // occurrence.
                                    currentCell = workSheet.Cells.Find(cPZD, null, findOptions);
                                    if (currentCell != null)
                                    {
                                        // Only the placeholder part of the cell text is replaced.
                                        // For a cell "Qty: {Q}" with placeholder "{Q}" and value
                                        // 12 the result is "Qty: 12", and the cell ends up holding
                                        // a string.
                                        string cSourceText = TypeConverter.NullToStr(currentCell.Value);
                                        if (cZDLY == "DJZD" && !string.IsNullOrEmpty(cRWZD))
                                        {
                                            string chTempZD = string.Empty;
                                            if (cZDLX == "str")
                                            {
                                                chTempZD = TypeConverter.NullToStr(xmlPrint.Element(cRWZD));
                                            }
                                            else if (cZDLX == "date")
                                            {
                                                chTempZD = TypeConverter.NullToStr(xmlPrint.Element(cRWZD));
                                                if (!string.IsNullOrEmpty(chTempZD) && !string.IsNullOrEmpty(cZDGS))
                                                {
                                                    chTempZD = TypeConverter.NullToDateTime(xmlPrint.Element(cRWZD)).ToString(cZDGS);
                                                    // The formatted date is written back into the
                                                    // record's XML as well. lstBodyData_AsAftPrint
                                                    // therefore shows the printed form and not the
                                                    // source value.
                                                    xmlPrint.SetElementValue(cRWZD, chTempZD);
                                                }
                                            }
                                            else if (cZDLX == "dec")
                                            {
                                                chTempZD = TypeConverter.NullToStr(xmlPrint.Element(cRWZD));
                                                if (!string.IsNullOrEmpty(chTempZD))
                                                {
                                                    chTempZD = Decimal.Round(TypeConverter.NullToDec(xmlPrint.Element(cRWZD)), 4, MidpointRounding.AwayFromZero).ToString();
                                                    if (!string.IsNullOrEmpty(cZDGS))
                                                    {
                                                        chTempZD = TypeConverter.NullToDec(xmlPrint.Element(cRWZD)).ToString(cZDGS);
                                                    }
                                                    // As with dates, the XML keeps the rounded or
                                                    // formatted decimal text that appears on the label.
                                                    xmlPrint.SetElementValue(cRWZD, chTempZD);
                                                }
                                            }
                                            // A missing element or an unknown type gives an empty
                                            // chTempZD, so the placeholder is simply removed from
                                            // the cell.
                                            currentCell.PutValue(cSourceText.Replace(cPZD, chTempZD));
                                        }
                                        else if (cZDLY == "GDZ")
                                        {
                                            if (!string.IsNullOrEmpty(cZDGS))
                                            {
                                                string[] arrZDGS = cZDGS.Split("|".ToCharArray());
                                                // A format of the form "%CUR_D%|yyyy-MM-dd" prints
                                                // today's date in the part after the bar. Any other
                                                // non-empty format leaves both the cell and the XML
                                                // untouched.
                                                if (arrZDGS != null && arrZDGS.Length > 0 && arrZDGS[0] == "%CUR_D%" && arrZDGS.Length > 1)
                                                {
                                                    string cDTFormat = arrZDGS[1];
                                                    string cDate = DateTime.Today.ToString(cDTFormat);
                                                    xmlPrint.SetElementValue(cGDZBJ, cDate);
                                                    currentCell.PutValue(cSourceText.Replace(cPZD, cDate));
                                                }
                                            }
                                            else
                                            {
                                                // With no format, the fixed text in cGDZNR replaces
                                                // the placeholder and is also stored in the XML
                                                // under cGDZBJ.
                                                xmlPrint.SetElementValue(cGDZBJ, cGDZNR);
                                                currentCell.PutValue(cSourceText.Replace(cPZD, cGDZNR));
                                            }
                                        }
                                    }
                                }
                            }
                            // The final code text is stored in the record as the element
                            // cErContent, so the caller can see what was encoded.
                            xmlPrint.SetElementValue("cErContent", cErContent);
                            // One processed XML string is added per record, in input order, before
                            // any printing. A later failure still leaves the records handled so
                            // far in this list.
                            printUsExcelParam.lstBodyData_AsAftPrint.Add(xmlPrint.ToString());
                            // With bNoPrint set, the code picture, paging, saving and printing are
                            // all skipped, and the job only produces the processed XML.
                            if (!printUsExcelParam.bNoPrint)
                            {
                                // A record with empty code content gets no picture, and its start
                                // and end tags stay visible on the sheet.
                                if (!string.IsNullOrEmpty(cErContent))
                                {
                                    // The cell texts that mark where the code picture goes are
                                    // read from the first row of dtDYMB, in the columns
                                    // iERStartTag and iEREndTag.
                                    string cErStartTag = TypeConverter.NullToStr(printUsExcelParam.dtDYMB.Rows[0]["iERStartTag"]).Trim();
                                    string cErEndTag = TypeConverter.NullToStr(printUsExcelParam.dtDYMB.Rows[0]["iEREndTag"]).Trim();
                                    Aspose.Cells.Drawing.PictureCollection pictures = workSheet.Pictures;
                                    string cErPicFilePath = string.Empty;
                                    string cMakeErResult = string.Empty;
                                    // cErMLX equal to YWM selects a CODE128 barcode from
                                    // MakeBarCode_2. Any other value gives a QR code.
                                    if (printUsExcelParam.cErMLX == "YWM")
                                    {
                                        int iERWidth = printUsExcelParam.iERCodeWidth;
                                        string cTemplateFileName = TypeConverter.NullToStr(printUsExcelParam.dtDYMB.Rows[0]["cMBWJM"]).Trim();
                                        // For the two template file names listed here, the barcode
                                        // bitmap is always drawn 180 pixels wide. The size of the
                                        // placed picture is still set from iERCodeWidth below.
                                        if (cTemplateFileName == "箱标签模板.xlsx" || cTemplateFileName== "仓库箱标签模板.xlsx")
                                        {
                                            iERWidth = 180;//特殊处理,条码宽度超过盒标签宽度.
                                        }
                                        cMakeErResult = MakeBarCode_2(cErContent, iERWidth, printUsExcelParam.iERCodeHeight, cErPicDir, out cErPicFilePath);
                                    }
                                    else
                                    {
                                        cMakeErResult = MakeQRCode(cErContent, printUsExcelParam.iERCodeWidth, printUsExcelParam.iERCodeHeight, cErPicDir, out cErPicFilePath);
                                    }
                                    // The picture is placed only when generation reported no error
                                    // and returned a path. Otherwise the label prints without a
                                    // code and no error is raised.
                                    if (string.IsNullOrEmpty(cMakeErResult) && !string.IsNullOrEmpty(cErPicFilePath))
                                    {

                                        int iStartRow = 0, iStartCol = 0;
                                        // Each tag's cell is found and cleared so the tag text
                                        // does not print. A tag that is not found leaves its row
                                        // and column at 0, so the picture is anchored at A1 on
                                        // that side.
                                        currentCell = workSheet.Cells.Find(cErStartTag, null, findOptions);
                                        if (currentCell != null)
                                        {
                                            iStartRow = currentCell.Row;
                                            iStartCol = currentCell.Column;
                                            currentCell.PutValue(string.Empty);
                                        }
                                        int iEndRow = 0, iEndCol = 0;
                                        currentCell = workSheet.Cells.Find(cErEndTag, firstCell, findOptions);
                                        if (currentCell != null)
                                        {
                                            iEndRow = currentCell.Row;
                                            iEndCol = currentCell.Column;
                                            currentCell.PutValue(string.Empty);
                                        }
                                        // The PNG bytes are read into memory, so the sheet gets
                                        // the picture data from the stream and does not keep the
                                        // file open.
                                        Stream imageStream = new MemoryStream(myWebClient.DownloadData(cErPicFilePath));
                                        Image codeImage = Image.FromStream(imageStream);
                                        int prevCount = pictures.Count;
                                        // The new picture is at index prevCount, which is the
                                        // collection's count before the add, so the next lines
                                        // size that exact picture.
                                        pictures.Add(iStartRow, iStartCol, iEndRow, iEndCol, imageStream);
                                        // The width and height in points, from iERCodeWidth and
                                        // iERCodeHeight, override the size taken from the anchor
                                        // cells. The picture is offset 0.1 cm from its anchor.
                                        pictures[prevCount].WidthPt = printUsExcelParam.iERCodeWidth;
                                        pictures[prevCount].HeightPt = printUsExcelParam.iERCodeHeight;
                                        pictures[prevCount].LeftCM = 0.1;
                                        pictures[prevCount].TopCM = 0.1;
                                        // Free floating keeps the picture's size and place fixed
                                        // when rows or columns under it change.
                                        pictures[prevCount].Placement = Aspose.Cells.Drawing.PlacementType.FreeFloating;
                                        codeImage.Dispose();
                                        imageStream.Dispose();
                                    }
                                }
                                Workbook[] arrWorkbook = null;
                                // Expands the grid, if any, into one workbook per page. On error
                                // the method returns with sError set, so this record is not
                                // printed, while earlier records stay saved or printed.
                                AssembleGridDataToExcel(out sError, out arrWorkbook, printUsExcelParam, curWorkbook);
                                if (!string.IsNullOrEmpty(sError))
                                {
                                    return;
                                }
                                // A null array means there was no grid data, so the label is a
                                // single page: the workbook filled above.
                                if (arrWorkbook == null)
                                {
                                    arrWorkbook = new Workbook[1];
                                    arrWorkbook[0] = curWorkbook;
                                }
                                for (int j = 0; j < arrWorkbook.Length; j++)
                                {
                                    curWorkbook = arrWorkbook[j];
                                    workSheet = curWorkbook.Worksheets[0];
                                    // Both a page width and a label height switch the sheet to a
                                    // custom paper size with no margins.
                                    if (printUsExcelParam.iPageWidth > 0 && printUsExcelParam.iSingleRowBQHeight > 0) //面单纸大小设置
                                        {
                                        PageSetup pageSetUp = workSheet.PageSetup;
                                        pageSetUp.PaperSize = PaperSizeType.PaperCustom;
                                        pageSetUp.LeftMargin = 0;
                                        pageSetUp.RightMargin = 0;
                                        pageSetUp.TopMargin = 0;
                                        pageSetUp.BottomMargin = 0;
                                        // The values are treated as millimetres and converted to
                                        // inches. The width is cut to one decimal and the height
                                        // to two. For width 100 and height 60: 3.937 gives 39, so
                                        // 3.9; 2.3622 gives 236, so 2.36.
                                        double dPageWidth = printUsExcelParam.iPageWidth / 25.4;
                                        double dPageHeight = printUsExcelParam.iSingleRowBQHeight / 25.4;
                                        int iPageWidth = (int)(dPageWidth * 10);
                                        int iPageHeight = (int)(dPageHeight * 100);
                                        double pageWidth = (iPageWidth * 1.0) / 10;
                                        double pageHeight = (iPageHeight * 1.0) / 100;
                                        pageSetUp.CustomPaperSize(pageWidth, pageHeight);
                                    }
                                    else if (printUsExcelParam.iSingleRowBQHeight == 5)
                                    {
                                        // A label height of exactly 5, with no page width, selects
                                        // A5 with zero margins. Every other case gets A4.
                                        PageSetup pageSetUp = workSheet.PageSetup;
                                        pageSetUp.PaperSize = PaperSizeType.PaperA5;
                                        pageSetUp.LeftMargin = 0;
                                        pageSetUp.RightMargin = 0;
                                        pageSetUp.TopMargin = 0;
                                        pageSetUp.BottomMargin = 0;
                                    }
                                    else
                                    {
                                        PageSetup pageSetUp = workSheet.PageSetup;
                                        pageSetUp.PaperSize = PaperSizeType.PaperA4;
                                        pageSetUp.LeftMargin = 0;
                                        pageSetUp.RightMargin = 0;
                                        pageSetUp.TopMargin = 0;
                                        pageSetUp.BottomMargin = 0;
                                    }
                                    if (printUsExcelParam.bIsUseNativePrint)
                                    {
                                        if (printUsExcelParam.bIsServerNetPrint)
                                        {
                                            DateTime dtNow = DateTime.Now;
                                            string cePrintFileName = dtNow.ToString("yyyyMMddHHmmssfff");
                                            string yearMonthDay = dtNow.ToString("yyyyMMdd");
                                            string cCurPrintDir = AppDomain.CurrentDomain.BaseDirectory + "\\PrintFiles\\" + yearMonthDay;
                                            if (!Directory.Exists(cCurPrintDir))
                                            {
                                                Directory.CreateDirectory(cCurPrintDir);
                                            }
                                            string cPrintFileAll = cCurPrintDir + "\\" + cePrintFileName + ".xlsx";
                                            curWorkbook.Save(cPrintFileAll);
                                            printUsExcelParam.lstPrintFileName.Add(cePrintFileName + ".xlsx");
                                        }
                                        Worksheet newWorksheet = combinedWorkbook.Worksheets.Add(i.ToString() + "_" + j.ToString());
                                        newWorksheet.Copy(workSheet);
                                        if (printUsExcelParam.iPageWidth > 0 && printUsExcelParam.iSingleRowBQHeight > 0) //面单纸大小设置
                                            {
                                            PageSetup pageSetUp = newWorksheet.PageSetup;
                                            pageSetUp.PaperSize = PaperSizeType.PaperCustom;
                                            pageSetUp.LeftMargin = 0;
                                            pageSetUp.RightMargin = 0;
                                            pageSetUp.TopMargin = 0;
                                            pageSetUp.BottomMargin = 0;
                                            double dPageWidth = printUsExcelParam.iPageWidth / 25.4;
                                            double dPageHeight = printUsExcelParam.iSingleRowBQHeight / 25.4;
                                            int iPageWidth = (int)(dPageWidth * 10);
                                            int iPageHeight = (int)(dPageHeight * 100);
                                            double pageWidth = (iPageWidth * 1.0) / 10;
                                            double pageHeight = (iPageHeight * 1.0) / 100;
                                            pageSetUp.CustomPaperSize(pageWidth, pageHeight);
                                        }
                                        else if (printUsExcelParam.iSingleRowBQHeight == 5)
                                        {
                                            PageSetup pageSetUp = newWorksheet.PageSetup;
                                            pageSetUp.PaperSize = PaperSizeType.PaperA5;
                                            pageSetUp.LeftMargin = 0;
                                            pageSetUp.RightMargin = 0;
                                            pageSetUp.TopMargin = 0;
                                            pageSetUp.BottomMargin = 0;
                                        }
                                        else
                                        {
                                            PageSetup pageSetUp = newWorksheet.PageSetup;
                                            pageSetUp.PaperSize = PaperSizeType.PaperA4;
                                            pageSetUp.LeftMargin = 0;
                                            pageSetUp.RightMargin = 0;
                                            pageSetUp.TopMargin = 0;
                                            pageSetUp.BottomMargin = 0;
                                        }
                                        newWorksheet.IsSelected = true;
                                    }
                                    if (!printUsExcelParam.bIsUseNativePrint)
                                    {
                                        // Each page is saved under PrintFiles in a folder for the
                                        // day, named by the time down to the millisecond, for
                                        // example 20240102030405123.xlsx.
                                        DateTime dtNow = DateTime.Now;
                                        string cePrintFileName = dtNow.ToString("yyyyMMddHHmmssfff");
                                        string yearMonthDay = dtNow.ToString("yyyyMMdd");
                                        string cCurPrintDir = AppDomain.CurrentDomain.BaseDirectory + "\\PrintFiles\\" + yearMonthDay;
                                        if (!Directory.Exists(cCurPrintDir))
                                        {
                                            Directory.CreateDirectory(cCurPrintDir);
                                        }
                                        string cPrintFileAll = cCurPrintDir + "\\" + cePrintFileName + ".xlsx";
                                        // The page file is written before the print branch is
                                        // chosen, so every non-native page leaves a file on disk.
                                        curWorkbook.Save(cPrintFileAll);
                                        if (printUsExcelParam.bIsServerNetPrint)
                                        {
                                            // For server network printing, the file name is
                                            // reported to the caller and the file is passed to
                                            // PrintFromExcel.exe.
                                            printUsExcelParam.lstPrintFileName.Add(cePrintFileName + ".xlsx");
                                            string cPrintExe = AppDomain.CurrentDomain.BaseDirectory + "\\PrintFromExcel.exe";
                                            // Arguments are the quoted file path, the quoted
                                            // printer name, then the page width and label height
                                            // as plain numbers, for example
                                            // "C:\x.xlsx","P1",100,60.
                                            string cCmdPrint = "\"" + cPrintFileAll + "\",\"" + printUsExcelParam.cPrintName + "\"," + printUsExcelParam.iPageWidth.ToString() + "," + printUsExcelParam.iSingleRowBQHeight.ToString();
                                            if (!printUsExcelParam.bIsWebClientPrint)
                                            {
                                                // RunProgram waits for the external program to exit,
                                                // so pages go out one at a time while the lock is
                                                // held.
                                                RunProgram(cPrintExe, cCmdPrint);
                                            }
                                            else
                                            {
                                                // For web client printing no program is started; the
                                                // caller gets the file names. The one-second pause
                                                // also makes the next page's timestamp file name
                                                // later.
                                                System.Threading.Thread.Sleep(1000);
                                            }
                                        }
                                        else
                                        {
                                            // Without server printing, Aspose sends the sheet
                                            // straight to the named printer from this process,
                                            // with no status dialog.
                                            ImageOrPrintOptions options = new ImageOrPrintOptions();
                                            //是否不打印时弹出打印对话窗口  
                                            options.PrintWithStatusDialog = false;
                                            // SheetRender takes one worksheet, so only the first
                                            // sheet of each page workbook is printed.
                                            SheetRender rendererPrint = new SheetRender(workSheet, options);
                                            rendererPrint.ToPrinter(printUsExcelParam.cPrintName);
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every exception, in any record or page, ends up here. Output already saved
                    // or printed stays as it is.
                    sError = ex.Message;
                }
            }
        }

        /// <summary>
        /// The Spire.Xls version of the job. It fills each record the same way, then collects every
        /// filled page sheet into one copy of the template under NativePrintFilesHB and saves each
        /// page as its own file under PrintFiles. It can finally start PrintFromHBExcel.exe on the
        /// combined file. Unlike the Aspose path, code pictures are added even when bNoPrint is
        /// set, and bNoPrint only skips the final print step.
        /// </summary>
        public static void PrintFromExcelTemplate_HBDY(out string sError, PrintUsExcelParam printUsExcelParam)
        {
            sError = string.Empty;
            // The same lock as PrintFromExcelTemplate. When that method calls this one on the same
            // thread, it only enters the lock again.
            lock (printLock)
            {
                try
                {
                    if (printUsExcelParam.lstBodyData != null && printUsExcelParam.lstBodyData.Count > 0)
                    {

                        // One timestamp names the combined file. Its date part also names the day
                        // folders used for the per-page files.
                        DateTime dtNow = DateTime.Now;
                        string yearMonthDay = dtNow.ToString("yyyyMMdd");
                        string cePrintFileName = dtNow.ToString("yyyyMMddHHmmssfff");
                        string cCurPrintDir = AppDomain.CurrentDomain.BaseDirectory + "NativePrintFilesHB\\" + yearMonthDay;
                        // The folder and the file name of the combined workbook are passed back
                        // through the parameter object, so the caller can find the file.
                        printUsExcelParam.cPrintDirAtServer = cCurPrintDir;
                        if (!Directory.Exists(cCurPrintDir))
                        {
                            Directory.CreateDirectory(cCurPrintDir);
                        }
                        string cPrintFileAll = cCurPrintDir + "\\" + cePrintFileName + ".xlsx";
                        printUsExcelParam.cCurPrintExcelHBFileName = cePrintFileName + ".xlsx";
                        FileInfo fi = new FileInfo(printUsExcelParam.cExcelTemplateFilePath + printUsExcelParam.cExcelTemplateFileName);
                        if (fi.Exists)
                        {
                            // The combined workbook starts as a copy of the template. If the
                            // template does not exist, nothing is copied and LoadFromFile below
                            // throws, ending the job through sError.
                            fi.CopyTo(cPrintFileAll, true);
                        }

                        // excelHb starts with the template's sheets. Filled sheets are added after
                        // them, and the first template sheet is removed at the end.
                        Spire.Xls.Workbook excelHb = new Spire.Xls.Workbook();
                        excelHb.LoadFromFile(cPrintFileAll);

                        WebClient myWebClient = new WebClient();
                        string cErPicDir = AppDomain.CurrentDomain.BaseDirectory + "\\ERPIC\\" + Guid.NewGuid().ToString();
                        if (!Directory.Exists(cErPicDir))
                        {
                            Directory.CreateDirectory(cErPicDir);
                        }
                        DataRow[] rowsPrint = printUsExcelParam.dtDYMB.Select("bSFEWMZD=1", "iZEWMDSX");
                        // A single Spire workbook is reused. Loading the template again for each
                        // record resets its contents.
                        Spire.Xls.Workbook sp_CurWorkbook = new Spire.Xls.Workbook();
                        printUsExcelParam.lstBodyData_AsAftPrint = new List<string>();
                        printUsExcelParam.lstPrintFileName = new List<string>();
                        bool bIsPrtSFShow = TypeConverter.NullToBool(printUsExcelParam.dtDYMB.Rows[0]["bSFBZM"]);
                        for (int i = 0; i < printUsExcelParam.lstBodyData.Count; i++)
                        {
                            XElement xmlPrint = XElement.Parse(printUsExcelParam.lstBodyData[i]);
                            sp_CurWorkbook.LoadFromFile(printUsExcelParam.cExcelTemplateFilePath + printUsExcelParam.cExcelTemplateFileName);
                            string cErContent = string.Empty;
                            Spire.Xls.Worksheet sp_workSheet = sp_CurWorkbook.Worksheets[0];
                            // The sheet is named by the record index, for example "0". The grid
                            // step derives page names such as "0_1" and "0_2" from that name.
                            sp_workSheet.Name = i.ToString();
                            if (rowsPrint != null && rowsPrint.Length > 0)
                            {
                                // Builds cErContent from the flagged fields, exactly as in the
                                // Aspose path.
                                for (int k = 0; k < rowsPrint.Length; k++)
                                {
                                    string cRWZD = TypeConverter.NullToStr(rowsPrint[k]["cRWZD"]).Trim();
                                    string cZDLY = TypeConverter.NullToStr(rowsPrint[k]["cZDLY"]).Trim();
                                    string cGDZNR = TypeConverter.NullToStr(rowsPrint[k]["cGDZNR"]).Trim();
                                    string cGDZBJ = TypeConverter.NullToStr(rowsPrint[k]["cGDZBJ"]).Trim();
                                    string cZDLX = TypeConverter.NullToStr(rowsPrint[k]["cZDLX"]).Trim();
                                    string cZDGS = TypeConverter.NullToStr(rowsPrint[k]["cZDGS"]).Trim();
                                    if (string.IsNullOrEmpty(cZDLX))
                                    {
                                        cZDLX = "DJZD";
                                    }
                                    if (cZDLY == "GDZ")
                                    {
                                        xmlPrint.SetElementValue(cGDZBJ, cGDZNR);
                                        cErContent += TypeConverter.NullToStr(xmlPrint.Element(cGDZBJ)) + printUsExcelParam.cErMSplitChar;
                                    }
                                    else if (cZDLY == "DJZD" && !string.IsNullOrEmpty(cRWZD))
                                    {
                                        string chTempZD = string.Empty;
                                        if (cZDLX == "str")
                                        {
                                            chTempZD = TypeConverter.NullToStr(xmlPrint.Element(cRWZD));
                                        }
                                        else if (cZDLX == "date")
                                        {
                                            chTempZD = TypeConverter.NullToStr(xmlPrint.Element(cRWZD));
                                            if (!string.IsNullOrEmpty(chTempZD) && !string.IsNullOrEmpty(cZDGS))
                                            {
                                                chTempZD = TypeConverter.NullToDateTime(xmlPrint.Element(cRWZD)).ToString(cZDGS);
                                            }
                                        }
                                        else if (cZDLX == "dec")
                                        {
                                            chTempZD = TypeConverter.NullToStr(xmlPrint.Element(cRWZD));
                                            if (!string.IsNullOrEmpty(chTempZD))
                                            {
                                                chTempZD = Decimal.Round(TypeConverter.NullToDec(xmlPrint.Element(cRWZD)), 4, MidpointRounding.AwayFromZero).ToString();
                                                if (!string.IsNullOrEmpty(cZDGS))
                                                {
                                                    chTempZD = TypeConverter.NullToDec(xmlPrint.Element(cRWZD)).ToString(cZDGS);
                                                }
                                            }
                                        }
                                        cErContent += chTempZD + printUsExcelParam.cErMSplitChar;
                                    }
                                }
                                if (!string.IsNullOrEmpty(cErContent))
                                {
                                    // As in the Aspose path, TrimEnd removes every trailing
                                    // separator character, including those left by empty trailing
                                    // fields.
                                    cErContent = cErContent.TrimEnd(printUsExcelParam.cErMSplitChar.ToCharArray());
                                }
                                if (bIsPrtSFShow)
                                {
                                    cErContent = cErContent + printUsExcelParam.cErMSplitChar + "PG_BZM";
                                }
                            }
                            // Fills the placeholders of every dtDYMB row into this record's sheet,
                            // as in the Aspose path.
                            for (int k = 0; k < printUsExcelParam.dtDYMB.Rows.Count; k++)
                            {
                                DataRow rowThis = printUsExcelParam.dtDYMB.Rows[k];
                                string cPZD = TypeConverter.NullToStr(rowThis["cMBZD"]).Trim();
                                string cZDLY = TypeConverter.NullToStr(rowThis["cZDLY"]).Trim();
                                string cRWZD = TypeConverter.NullToStr(rowThis["cRWZD"]).Trim();
                                string cZDLX = TypeConverter.NullToStr(rowThis["cZDLX"]).Trim();
                                string cZDGS = TypeConverter.NullToStr(rowThis["cZDGS"]).Trim();
                                string cGDZNR = TypeConverter.NullToStr(rowThis["cGDZNR"]).Trim();
                                string cGDZBJ = TypeConverter.NullToStr(rowThis["cGDZBJ"]).Trim();
                                if (!string.IsNullOrEmpty(cPZD))
                                {

                                    // FindString returns the first matching cell range or null.
                                    // The placeholder is then replaced inside that cell's text,
                                    // leaving the surrounding text as it was.
                                    Spire.Xls.CellRange currentCell = sp_workSheet.FindString(cPZD, false, false);
                                    if (currentCell != null)
                                    {
                                        string cSourceText = TypeConverter.NullToStr(currentCell.Text);
                                        if (cZDLY == "DJZD" && !string.IsNullOrEmpty(cRWZD))
                                        {
                                            string chTempZD = string.Empty;
                                            if (cZDLX == "str")
                                            {
                                                chTempZD = TypeConverter.NullToStr(xmlPrint.Element(cRWZD));
                                            }
                                            else if (cZDLX == "date")
                                            {
                                                chTempZD = TypeConverter.NullToStr(xmlPrint.Element(cRWZD));
                                                if (!string.IsNullOrEmpty(chTempZD) && !string.IsNullOrEmpty(cZDGS))
                                                {
                                                    chTempZD = TypeConverter.NullToDateTime(xmlPrint.Element(cRWZD)).ToString(cZDGS);
                                                    xmlPrint.SetElementValue(cRWZD, chTempZD);
                                                }
                                            }
                                            else if (cZDLX == "dec")
                                            {
                                                chTempZD = TypeConverter.NullToStr(xmlPrint.Element(cRWZD));
                                                if (!string.IsNullOrEmpty(chTempZD))
                                                {
                                                    chTempZD = Decimal.Round(TypeConverter.NullToDec(xmlPrint.Element(cRWZD)), 4, MidpointRounding.AwayFromZero).ToString();
                                                    if (!string.IsNullOrEmpty(cZDGS))
                                                    {
                                                        chTempZD = TypeConverter.NullToDec(xmlPrint.Element(cRWZD)).ToString(cZDGS);
                                                    }
                                                    xmlPrint.SetElementValue(cRWZD, chTempZD);
                                                }
                                            }
                                            // The cell text becomes the source text with the
                                            // placeholder replaced by the converted value.
                                            currentCell.Text = cSourceText.Replace(cPZD, chTempZD);
                                        }
                                        else if (cZDLY == "GDZ")
                                        {
                                            if (!string.IsNullOrEmpty(cZDGS))
                                            {
                                                string[] arrZDGS = cZDGS.Split("|".ToCharArray());
                                                // Only "%CUR_D%|<format>" is recognised: it prints
                                                // today's date. Other non-empty formats leave the
                                                // cell as it is.
                                                if (arrZDGS != null && arrZDGS.Length > 0 && arrZDGS[0] == "%CUR_D%" && arrZDGS.Length > 1)
                                                {
                                                    string cDTFormat = arrZDGS[1];
                                                    string cDate = DateTime.Today.ToString(cDTFormat);
                                                    xmlPrint.SetElementValue(cGDZBJ, cDate);
                                                    currentCell.Text = cSourceText.Replace(cPZD, cDate);
                                                }
                                            }
                                            else
                                            {
                                                xmlPrint.SetElementValue(cGDZBJ, cGDZNR);
                                                currentCell.Text = cSourceText.Replace(cPZD, cGDZNR);
                                            }
                                        }
                                    }
                                }
                            }
                            // The code text is stored in the record's XML and the record is added
                            // to the output list, before any picture or grid step can fail.
                            xmlPrint.SetElementValue("cErContent", cErContent);
                            printUsExcelParam.lstBodyData_AsAftPrint.Add(xmlPrint.ToString());
                            // This step depends only on non-empty code content; bNoPrint is not
                            // checked here.
                            if (!string.IsNullOrEmpty(cErContent))
                            {
                                string cErStartTag = TypeConverter.NullToStr(printUsExcelParam.dtDYMB.Rows[0]["iERStartTag"]).Trim();
                                string cErEndTag = TypeConverter.NullToStr(printUsExcelParam.dtDYMB.Rows[0]["iEREndTag"]).Trim();
                                Spire.Xls.Collections.PicturesCollection pictures = sp_workSheet.Pictures;
                                string cErPicFilePath = string.Empty;
                                string cMakeErResult = string.Empty;
                                if (printUsExcelParam.cErMLX == "YWM")
                                {
                                    int iERWidth = printUsExcelParam.iERCodeWidth;
                                    string cTemplateFileName = TypeConverter.NullToStr(printUsExcelParam.dtDYMB.Rows[0]["cMBWJM"]).Trim();
                                    // The same fixed 180-pixel barcode width as in the Aspose path
                                    // applies to the two template names listed here.
                                    if (cTemplateFileName == "箱标签模板.xlsx" || cTemplateFileName== "仓库箱标签模板.xlsx")
                                    {
                                        iERWidth = 180;//特殊处理,条码宽度超过盒标签宽度.
                                    }
                                    cMakeErResult = MakeBarCode_2(cErContent, iERWidth, printUsExcelParam.iERCodeHeight, cErPicDir, out cErPicFilePath);
                                }
                                else
                                {
                                    cMakeErResult = MakeQRCode(cErContent, printUsExcelParam.iERCodeWidth, printUsExcelParam.iERCodeHeight, cErPicDir, out cErPicFilePath);
                                }
                                if (string.IsNullOrEmpty(cMakeErResult) && !string.IsNullOrEmpty(cErPicFilePath))
                                {

                                    int iStartRow = 0, iStartCol = 0;
                                    // The tag cells are cleared after they are found. A missing
                                    // tag leaves 0 as its row and column for the anchor.
                                    Spire.Xls.CellRange currentCell = sp_workSheet.FindString(cErStartTag, false, false);
                                    if (currentCell != null)
                                    {
                                        iStartRow = currentCell.Row;
                                        iStartCol = currentCell.Column;
                                        currentCell.Text = string.Empty;
                                    }
                                    int iEndRow = 0, iEndCol = 0;
                                    currentCell = sp_workSheet.FindString(cErEndTag, false, false);
                                    if (currentCell != null)
                                    {
                                        iEndRow = currentCell.Row;
                                        iEndCol = currentCell.Column;
                                        currentCell.Text = string.Empty;
                                    }
                                    Stream imageStream = new MemoryStream(myWebClient.DownloadData(cErPicFilePath));
                                    Image codeImage = Image.FromStream(imageStream);
                                    int prevCount = pictures.Count;
                                    // The picture takes the index the collection had before the
                                    // add. Width and height then set its size from iERCodeWidth
                                    // and iERCodeHeight.
                                    pictures.Add(iStartRow, iStartCol, iEndRow, iEndCol, imageStream);
                                    pictures[prevCount].Width = printUsExcelParam.iERCodeWidth;
                                    pictures[prevCount].Height = printUsExcelParam.iERCodeHeight;
                                    codeImage.Dispose();
                                    imageStream.Dispose();
                                }
                            }

                            Spire.Xls.Workbook[] arrWorkbook = null;
                            // Adds the page sheets for the grid, plus a CopyInGrid template sheet,
                            // into sp_CurWorkbook. On error the job stops before this record is
                            // copied or saved.
                            AssembleGridDataToExcel_UsSpire(out sError, out arrWorkbook, printUsExcelParam, sp_CurWorkbook);
                            if (!string.IsNullOrEmpty(sError))
                            {
                                return;
                            }
                            // At most two sheets means no grid (one sheet), or a one-page grid
                            // (the page plus CopyInGrid). In both cases the first sheet is the
                            // whole label.
                            if (sp_CurWorkbook.Worksheets.Count <= 2)
                            {
                                if (sp_CurWorkbook.Worksheets.Count == 2)
                                {
                                    // The template copy used for paging must not reach the
                                    // combined workbook or the saved file.
                                    sp_CurWorkbook.Worksheets.Remove("CopyInGrid");
                                }
                                // AddCopy adds the filled sheet to the combined workbook. The
                                // sheet is renamed to the record index and made the active sheet
                                // there.
                                Spire.Xls.Worksheet sp_NewWorksheet = excelHb.Worksheets.AddCopy(sp_CurWorkbook.Worksheets[0]);
                                sp_NewWorksheet.Name = i.ToString();
                                sp_NewWorksheet.Activate();

                                // The record's workbook is saved on its own under PrintFiles in
                                // the day folder, and its file name is reported to the caller.
                                string cPrintFileName = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                                string cCurPrintDirAfter = AppDomain.CurrentDomain.BaseDirectory + "\\PrintFiles\\" + yearMonthDay;
                                if (!Directory.Exists(cCurPrintDirAfter))
                                {
                                    Directory.CreateDirectory(cCurPrintDirAfter);
                                }
                                string cPrintFileAfter = cCurPrintDirAfter + "\\" + cPrintFileName + ".xlsx";
                                sp_CurWorkbook.SaveToFile(cPrintFileAfter);
                                printUsExcelParam.lstPrintFileName.Add(cPrintFileName + ".xlsx");
                            }
                            else
                            {
                                // The page number is added to the same variable each time, so
                                // names grow. With sheets "0_1", CopyInGrid, "0_2" and "0_3" the
                                // files are T_1, T_1_3 and T_1_3_4, where T is the timestamp.
                                string chPrintNO = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                                for (int iSheet = 0; iSheet < sp_CurWorkbook.Worksheets.Count; iSheet++)
                                {
                                    // The CopyInGrid template sheet is skipped, so only real pages
                                    // are copied and saved.
                                    if (sp_CurWorkbook.Worksheets[iSheet].Name != "CopyInGrid")
                                    {
                                        Spire.Xls.Worksheet sp_NewWorksheet = excelHb.Worksheets.AddCopy(sp_CurWorkbook.Worksheets[iSheet]);
                                        // Each page becomes a separate sheet in the combined
                                        // workbook and keeps the page name set by the grid step.
                                        sp_NewWorksheet.Activate();
                                        System.Threading.Thread.Sleep(100);
                                        chPrintNO = chPrintNO + "_" + (iSheet + 1).ToString();

                                        string cPrintFileName = chPrintNO;
                                        string cCurPrintDirAfter = AppDomain.CurrentDomain.BaseDirectory + "\\PrintFiles\\" + yearMonthDay;
                                        if (!Directory.Exists(cCurPrintDirAfter))
                                        {
                                            Directory.CreateDirectory(cCurPrintDirAfter);
                                        }
                                        string cPrintFileAfter = cCurPrintDirAfter + "\\" + cPrintFileName + ".xlsx";

                                        // A page file is built by loading the template, adding a
                                        // copy of the page sheet, and removing the template's
                                        // first sheet. What is left is the page with the
                                        // template's workbook settings.
                                        Spire.Xls.Workbook pageFileWorkbook = new Spire.Xls.Workbook();
                                        pageFileWorkbook.LoadFromFile(printUsExcelParam.cExcelTemplateFilePath + printUsExcelParam.cExcelTemplateFileName);
                                        pageFileWorkbook.Worksheets.AddCopy(sp_CurWorkbook.Worksheets[iSheet]);
                                        if (pageFileWorkbook.Worksheets.Count > 1)
                                        {
                                            pageFileWorkbook.Worksheets.Remove(0);
                                        }
                                        pageFileWorkbook.SaveToFile(cPrintFileAfter);
                                        printUsExcelParam.lstPrintFileName.Add(cPrintFileName + ".xlsx");
                                    }
                                }
                            }
                        }
                        // Removes the template's original first sheet and saves over
                        // cPrintFileAll. If no sheet was added, the file on disk stays a plain
                        // copy of the template.
                        if (excelHb.Worksheets.Count > 1)
                        {
                            excelHb.Worksheets.Remove(0);
                            excelHb.Save();
                            excelHb.Dispose();
                        }
                        // The combined file is printed by an external program, unless bNoPrint or
                        // web client printing is set. In those cases the caller uses
                        // cPrintDirAtServer and cCurPrintExcelHBFileName.
                        if (!printUsExcelParam.bNoPrint)
                        {
                            string cPrintExe = AppDomain.CurrentDomain.BaseDirectory + "\\PrintFromHBExcel.exe";
                            // The arguments are only the quoted file path and the quoted printer
                            // name, for example "C:\f.xlsx","P1".
                            string cCmdPrint = "\"" + cPrintFileAll + "\",\"" + printUsExcelParam.cPrintName + "\"";
                            if (!printUsExcelParam.bIsWebClientPrint)
                            {
                                // RunProgram blocks until the program exits, and the lock is still
                                // held until then.
                                RunProgram(cPrintExe, cCmdPrint);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    sError = ex.Message;
                }
            }
        }

        /// <summary>
        /// Runs a command line through a hidden cmd.exe and returns everything it wrote to standard
        /// output, including cmd's own banner and prompt lines.
        /// </summary>
        public static string RunCmd(string cmd)
        {
            Process p = new Process();
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardError = true;//重定向标准错误输出
            p.StartInfo.RedirectStandardInput = true;//接受来自调用程序的输入信息
            p.StartInfo.RedirectStandardOutput = true;//重定向标准输出
            p.Start();
            // The command is followed by "exit". That ends cmd, so ReadToEnd below reaches the end
            // of the stream and returns.
            p.StandardInput.WriteLine(cmd);
            p.StandardInput.WriteLine("exit");
            string strRst = p.StandardOutput.ReadToEnd();
            p.Close();
            return strRst;
        }

        /// <summary>
        /// Starts a program without a window and returns its standard output once it has exited.
        /// The print methods ignore that output and use the call only to wait for the print to
        /// finish.
        /// </summary>
        private static string RunProgram(string fileName, string arguments)
        {
            Process p = new Process();
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.FileName = fileName;
            p.StartInfo.Arguments = arguments;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;//重定向标准输出
            p.Start();
            // The output is read to the end before WaitForExit. A child that fills the pipe buffer
            // would otherwise block while this thread waits for it to exit.
            string strRst = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            p.Close();
            return strRst;
        }

        /// <summary>
        /// Finds the grid area between the %BG_KS% and %BG_JS% markers, and reads the column names
        /// from the row above it. DtGridData is then cut into pages of that many rows. Page 1 is
        /// filled in curWorkbook itself; each further page is a new workbook copied from a snapshot
        /// of the template. arrWorkbook stays null when there is no grid data, and errors come back
        /// through sError.
        /// </summary>
        private static void AssembleGridDataToExcel(out string sError, out Workbook[] arrWorkbook, PrintUsExcelParam printUsExcelParam,Workbook curWorkbook)
        {
            sError = string.Empty;
            arrWorkbook = null;
            try
            {
                // With no grid table or no rows, nothing changes on the sheet and the caller
                // treats the label as one page.
                if (printUsExcelParam.DtGridData != null && printUsExcelParam.DtGridData.Rows.Count > 0)
                {
                    Worksheet workSheet = curWorkbook.Worksheets[0];
                    Aspose.Cells.Cell firstCell = workSheet.Cells[0, 0];
                    FindOptions findOptions = new FindOptions();


                    Aspose.Cells.Cell currentCell = null;
                    int iBGKS_R = 0, iBGKS_C = 0, iBGJS_R = 0, iBGJS_C = 0;
                    // Both marker cells are found and cleared so that marker text never prints.
                    // Their rows give the page height and their columns give the column span.
                    currentCell = workSheet.Cells.Find("%BG_KS%", firstCell, findOptions);
                    if (currentCell != null)
                    {
                        iBGKS_R = currentCell.Row;
                        iBGKS_C = currentCell.Column;
                        currentCell.PutValue("");
                    }
                    currentCell = workSheet.Cells.Find("%BG_JS%", firstCell, findOptions);
                    if (currentCell != null)
                    {
                        iBGJS_R = currentCell.Row;
                        iBGJS_C = currentCell.Column;
                        currentCell.PutValue("");
                    }
                    int iTotalCountPerPage = 0;
                    // Rows per page is the inclusive row span: markers in rows 5 and 14 give 10. A
                    // marker that is missing or in row 0 leaves it at 0. The modulo below then
                    // throws DivideByZeroException, which comes back as sError.
                    if (iBGKS_R > 0 && iBGJS_R > 0)
                    {
                        iTotalCountPerPage = iBGJS_R - iBGKS_R + 1;
                    }
                    int iTotalCountIndtGridData = printUsExcelParam.DtGridData.Rows.Count;
                    Dictionary<string, string> dicMegCol = new Dictionary<string, string>();
                    // Column names are read from the row just above the start marker, one for each
                    // column from the start column to the end column.
                    int iColRowIndex = iBGKS_R - 1;
                    // The array has one slot per column from the start marker to the end marker,
                    // so the imported table matches the grid's width.
                    string[] ColArrInGrid = new string[iBGJS_C - iBGKS_C + 1];
                    int iColIndex = 0;
                    for (int col = iBGKS_C; col <= iBGJS_C; col++)
                    {
                        string cColCellVal = TypeConverter.NullToStr(workSheet.Cells[iColRowIndex, col].Value);
                        if (!string.IsNullOrEmpty(cColCellVal))
                        {
                            // A data column named "<header>_MEG" is selected under that name,
                            // so the shared table keeps it for the next record. The header is
                            // recorded in dicMegCol, so equal consecutive values in that column
                            // get merged on every page.
                            if (printUsExcelParam.DtGridData.Columns.Contains(cColCellVal + "_MEG"))
                            {
                                if (!dicMegCol.ContainsKey(cColCellVal))
                                {
                                    dicMegCol.Add(cColCellVal, cColCellVal);
                                }
                                ColArrInGrid[iColIndex] = cColCellVal + "_MEG";
                            }
                            else
                            {
                                ColArrInGrid[iColIndex] = cColCellVal;
                            }
                        }
                        else
                        {
                            // A blank header cell still takes a slot, so the imported table keeps
                            // the template's column positions. A placeholder column is added to
                            // DtGridData for it. That column stays on the shared table after this
                            // call returns, and later records reuse it.
                            ColArrInGrid[iColIndex] = "ColEmpty" + iColIndex.ToString();
                            if (!printUsExcelParam.DtGridData.Columns.Contains(ColArrInGrid[iColIndex]))
                            {
                                printUsExcelParam.DtGridData.Columns.Add(ColArrInGrid[iColIndex]);
                            }
                        }
                        iColIndex++;
                    }
                    int iTotalPage = 0;
                    // Page count is rounded up. 23 rows at 10 per page: 23 % 10 is 3, so 23 / 10 +
                    // 1 = 3 pages, the last holding rows 20 to 22.
                    if (iTotalCountIndtGridData % iTotalCountPerPage == 0)
                    {
                        iTotalPage = iTotalCountIndtGridData / iTotalCountPerPage;
                    }
                    else
                    {
                        iTotalPage = iTotalCountIndtGridData / iTotalCountPerPage + 1;
                    }
                    // The page count is written to the shared parameter object. In a job with
                    // several records, each record's grid overwrites the value.
                    printUsExcelParam.TotalPageInDtGridData = iTotalPage;

                    //判断是否有%所有页%标签,如果有替换为printUsExcelParam.TotalPageInDtGridData的值
                    currentCell = workSheet.Cells.Find("%所有页%", firstCell, findOptions);
                    if (currentCell != null)
                    {
                        string cAllPagesVal = TypeConverter.NullToStr(currentCell.Value);
                        currentCell.PutValue(cAllPagesVal.Replace("%所有页%", iTotalPage.ToString()));
                    }
                    // The snapshot is taken after the markers are cleared and the total page count
                    // is filled in, but before any rows or the current-page number are written.
                    // Every later page therefore starts from a clean grid with %当前页% still in
                    // place.
                    Workbook curWorkbookCopy = new Workbook();
                    curWorkbookCopy.Copy(curWorkbook);
                    arrWorkbook = new Workbook[iTotalPage];
                    for (int pNum = 1; pNum <= iTotalPage; pNum++)
                    {
                        // Selects only this page's rows, in the grid's column order, including the
                        // _MEG and ColEmpty columns.
                        DataTable dtCurPageRowData = GetPagedDataInDT(printUsExcelParam.DtGridData, pNum, iTotalCountPerPage, ColArrInGrid);
                        if (pNum == 1)
                        {
                            // Rows are pasted without a header, starting at the start marker's
                            // cell. The header row above, from the template, stays as it is.
                            workSheet.Cells.ImportDataTable(dtCurPageRowData, false, iBGKS_R, iBGKS_C, false, false);

                            //判断是否有当前页标签,如果有替换为pCurr的值
                            currentCell = workSheet.Cells.Find("%当前页%", firstCell, findOptions);
                            if (currentCell != null)
                            {
                                string cCurPageVal = TypeConverter.NullToStr(currentCell.Value);
                                currentCell.PutValue(cCurPageVal.Replace("%当前页%", pNum.ToString()));
                            }
                            // Merges runs of equal values in each _MEG column. Only the rows just
                            // imported are scanned.
                            DoGridCellsMerge(dicMegCol, workSheet, dtCurPageRowData.Rows.Count);
                            // Page 1 is the caller's workbook, so the code picture and
                            // placeholders filled earlier are on it.
                            arrWorkbook[pNum - 1] = curWorkbook;
                        }
                        else
                        {
                            // Later pages copy the snapshot. That snapshot was taken after the
                            // code picture was placed, so each page also has the picture and the
                            // filled placeholders.
                            Workbook pageWorkbook = new Workbook();
                            pageWorkbook.Copy(curWorkbookCopy);
                            pageWorkbook.Worksheets[0].Cells.ImportDataTable(dtCurPageRowData, false, iBGKS_R, iBGKS_C, false, false);
                            
                            Aspose.Cells.Cell pageFirstCell = pageWorkbook.Worksheets[0].Cells[0, 0];
                             //判断是否有当前页标签,如果有替换为pCurr的值
                            currentCell = pageWorkbook.Worksheets[0].Cells.Find("%当前页%", pageFirstCell, findOptions);
                            if (currentCell != null)
                            {
                                string cCurPageVal = TypeConverter.NullToStr(currentCell.Value);
                                currentCell.PutValue(cCurPageVal.Replace("%当前页%", pNum.ToString()));
                            }
                            DoGridCellsMerge(dicMegCol, pageWorkbook.Worksheets[0], dtCurPageRowData.Rows.Count);
                            arrWorkbook[pNum - 1] = pageWorkbook;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                sError = ex.Message;
            }
        }

        /// <summary>
        /// Returns rows for one page of dt as a new table holding only arrSelectCols, in that
        /// order. Page index 0 is treated as page 1. A page past the end gives an empty table with
        /// the right columns.
        /// </summary>
        private static DataTable GetPagedDataInDT(DataTable dt, int iPageIndex, int iPageSize, string[] arrSelectCols)
        {
            if (iPageIndex == 0)
              {
                  iPageIndex = 1;
            }
            // The projection fixes the column set and order. A name in arrSelectCols that is not
            // in dt makes ToTable throw.
            DataTable newdt = dt.DefaultView.ToTable(false, arrSelectCols);
            DataTable newCurPagedt = newdt.Clone();
            // For page 3 of 10 rows with 23 rows in dt: begin is 20 and end is 30. End is then
            // clamped to 23, so rows 20 to 22 are copied.
            int iBeginIndex = (iPageIndex - 1) * iPageSize;
            int iEndIndex = iPageIndex * iPageSize;
            if (iBeginIndex >= dt.Rows.Count)
            {
                return newCurPagedt;
            }
            if (iEndIndex > dt.Rows.Count)
            {
                iEndIndex = dt.Rows.Count;
            }
            // Values are copied from dt by column name, so only the selected columns are filled in
            // the new row.
            for (int i = iBeginIndex; i <= iEndIndex - 1; i++)
            {
                DataRow dr = newCurPagedt.NewRow();
                DataRow drCurrent = dt.Rows[i];
                foreach (DataColumn dc in newCurPagedt.Columns)
                {
                    dr[dc.ColumnName] = drCurrent[dc.ColumnName];
                }
                newCurPagedt.Rows.Add(dr);
            }
            return newCurPagedt;
        }

        /// <summary>
        /// For each grid header listed in dicMegCol, scans the data rows below that header. Each
        /// run of equal cell values becomes one merged block as wide as the header's own merged
        /// area. Only iTotalCountInCurPage rows below the header are looked at, so a short last
        /// page does not touch empty rows.
        /// </summary>
        private static void DoGridCellsMerge(Dictionary<string, string> dicMegCol, Worksheet worksheet, int iTotalCountInCurPage)
        {
            if (dicMegCol != null && dicMegCol.Count > 0)
            {
                foreach (KeyValuePair<string, string> item in dicMegCol)
                {
                    string cHeaderNameForFind = item.Key;
                    Aspose.Cells.Cell firstCell = worksheet.Cells[0, 0];
                    FindOptions findOptions = new FindOptions();
                    int iStartRowNo = 0;
                    int iStartColNo = 0;
                    int iMergeCellInCol = 1;
                    Aspose.Cells.Cell currentCell = null;
                    // The header cell is found by its text, searching from the top of the sheet. A
                    // header text that is not found leaves that column unmerged.
                    currentCell = worksheet.Cells.Find(cHeaderNameForFind, firstCell, findOptions);
                    if (currentCell != null)
                    {
                        // Data starts on the row below the header, which matches the import at the
                        // start marker's row.
                        iStartRowNo = currentCell.Row + 1;
                        iStartColNo = currentCell.Column;
                        // A header spread over several merged columns gives its width to each
                        // merged data block. An unmerged header gives a width of 1.
                        Aspose.Cells.Range cMergeCellRange = currentCell.GetMergedRange();
                        if (cMergeCellRange != null)
                        {
                            iMergeCellInCol = cMergeCellRange.ColumnCount;
                        }
                       string cPrevValue = string.Empty;
                        int iMergeCellCount = 1;
                        int iStartMergeRow = iStartRowNo;
                        // Tracing values A, A, B, B from row 5: row 5 starts a run, and row 7
                        // closes the A run and merges rows 5 and 6. Row 8 is the last row, so it
                        // clears row 8 and merges rows 7 and 8.
                        for (int j = iStartRowNo; j < iStartRowNo + iTotalCountInCurPage; j++)
                        {
                            Aspose.Cells.Cell aCell = worksheet.Cells[j, iStartColNo];
                            string cCurCellValue = TypeConverter.NullToStr(aCell.Value);
                            // cPrevValue starts empty. A first cell that is empty therefore counts
                            // as equal to it and starts with a run length of 2.
                            if (cCurCellValue == cPrevValue)
                            {
                                iMergeCellCount++;
                                if (j == iStartRowNo + iTotalCountInCurPage - 1)
                                {
                                    if (iMergeCellCount > 1)
                                    {
                                        // On the last row the run includes this row. The loop
                                        // clears iMergeCellCount-1 cells, from this row upward,
                                        // and the merge keeps the text of the run's first row.
                                        for (int k = j; k > j - (iMergeCellCount - 1); k--)
                                        {
                                            worksheet.Cells[k, iStartColNo].PutValue("");
                                        }
                                        // Merge takes the first row, first column, number of rows
                                        // and number of columns, so the block covers the whole run
                                        // across the header's width.
                                        worksheet.Cells.Merge(iStartMergeRow, iStartColNo, iMergeCellCount, iMergeCellInCol);
                                        iMergeCellCount = 1;
                                    }                                   
                                }
                            }
                            else
                            {
                                if (j == iStartRowNo + iTotalCountInCurPage - 1 )
                                {
                                    if (iMergeCellCount > 1)
                                    {
                                        for (int k = j-1; k > j - (iMergeCellCount - 1); k--)
                                        {
                                            worksheet.Cells[k, iStartColNo].PutValue("");
                                        }
                                        worksheet.Cells.Merge(iStartMergeRow, iStartColNo, iMergeCellCount, iMergeCellInCol);
                                          iMergeCellCount = 1;
                                    }                              
                                }
                                else
                                {
                                    if (iMergeCellCount > 1)
                                    {
                                        for (int k = j -1; k > j - (iMergeCellCount - 1); k--)
                                        {
                                            worksheet.Cells[k, iStartColNo].PutValue("");
                                        }
                                        worksheet.Cells.Merge(iStartMergeRow, iStartColNo, iMergeCellCount, iMergeCellInCol);
                                        iMergeCellCount = 1;
                                    }
                                    // A changed value starts a new run at this row. The run's
                                    // length is back to 1 because of the reset above.
                                    iStartMergeRow = j;
                                }
                            }
                            // Cells are compared by their text from TypeConverter, so the number 1
                            // and the text "1" count as equal if they convert the same way.
                            cPrevValue = cCurCellValue;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// The Spire version of the grid step. Instead of separate workbooks, it adds each extra
        /// page as a new sheet in curWorkbook. It also adds a CopyInGrid sheet holding the clean
        /// template. arrWorkbook is never filled; the caller inspects curWorkbook.Worksheets. A
        /// null workbook or empty grid does nothing.
        /// </summary>
        private static void AssembleGridDataToExcel_UsSpire(out string sError, out Spire.Xls.Workbook[] arrWorkbook, PrintUsExcelParam printUsExcelParam, Spire.Xls.Workbook curWorkbook)
        {
            sError = string.Empty;
            arrWorkbook = null;
            try
            {
                if (printUsExcelParam.DtGridData != null && printUsExcelParam.DtGridData.Rows.Count > 0 && curWorkbook != null)
                {
                    Spire.Xls.Worksheet workSheet = curWorkbook.Worksheets[0];
                    Spire.Xls.CellRange currentCell = null;
                    int iBGKS_R = 0, iBGKS_C = 0, iBGJS_R = 0, iBGJS_C = 0;
                    currentCell = workSheet.FindString("%BG_KS%", false, false);
                    if (currentCell != null)
                    {
                        iBGKS_R = currentCell.Row;
                        iBGKS_C = currentCell.Column;
                        currentCell.Text = string.Empty;
                    }
                    currentCell = workSheet.FindString("%BG_JS%", false, false);
                    if (currentCell != null)
                    {
                        iBGJS_R = currentCell.Row;
                        iBGJS_C = currentCell.Column;
                        currentCell.Text = string.Empty;
                    }
                    int iTotalCountPerPage = 0;
                    // As in the Aspose version, a missing marker leaves rows per page at 0, and
                    // the modulo below then throws into sError.
                    if (iBGKS_R > 0 && iBGJS_R > 0)
                    {
                        iTotalCountPerPage = iBGJS_R - iBGKS_R + 1;
                    }
                    int iTotalCountIndtGridData = printUsExcelParam.DtGridData.Rows.Count;
                    Dictionary<string, string> dicMegCol = new Dictionary<string, string>();
                    int iColRowIndex = iBGKS_R - 1;
                    string[] ColArrInGrid = new string[iBGJS_C - iBGKS_C + 1];
                    int iColIndex = 0;
                    for (int col = iBGKS_C; col <= iBGJS_C; col++)
                    {
                        // The header text is read cell by cell from the row above the start
                        // marker, from the start column to the end column.
                        string cColCellVal = TypeConverter.NullToStr(workSheet.Rows[iColRowIndex][iColRowIndex, col].Text);
                        if (!string.IsNullOrEmpty(cColCellVal))
                        {
                            if (printUsExcelParam.DtGridData.Columns.Contains(cColCellVal + "_MEG"))
                            {
                                if (!dicMegCol.ContainsKey(cColCellVal))
                                {
                                    dicMegCol.Add(cColCellVal, cColCellVal);
                                }
                                ColArrInGrid[iColIndex] = cColCellVal + "_MEG";
                            }
                            else
                            {
                                ColArrInGrid[iColIndex] = cColCellVal;
                            }
                        }
                        else
                        {
                            ColArrInGrid[iColIndex] = "ColEmpty" + iColIndex.ToString();
                            if (!printUsExcelParam.DtGridData.Columns.Contains(ColArrInGrid[iColIndex]))
                            {
                                printUsExcelParam.DtGridData.Columns.Add(ColArrInGrid[iColIndex]);
                            }
                        }
                        iColIndex++;
                    }
                    int iTotalPage = 0;
                    if (iTotalCountIndtGridData % iTotalCountPerPage == 0)
                    {
                        iTotalPage = iTotalCountIndtGridData / iTotalCountPerPage;
                    }
                    else
                    {
                        iTotalPage = iTotalCountIndtGridData / iTotalCountPerPage + 1;
                    }
                    printUsExcelParam.TotalPageInDtGridData = iTotalPage;

                    //判断是否有%所有页%标签,如果有替换为printUsExcelParam.TotalPageInDtGridData的值
                    currentCell = workSheet.FindString("%所有页%", false, false);
                    if (currentCell != null)
                    {
                        string cAllPagesVal = TypeConverter.NullToStr(currentCell.Text);
                        currentCell.Text = cAllPagesVal.Replace("%所有页%", iTotalPage.ToString());
                    }

                    // CopyInGrid is copied after the markers are cleared and the page total is
                    // filled in, but before page 1 gets rows. Later page sheets start from it with
                    // %当前页% still present.
                    string cCopyInGridSheetName = "CopyInGrid";
                    Spire.Xls.Worksheet copyInGridSheet = curWorkbook.Worksheets.Add(cCopyInGridSheetName);
                    copyInGridSheet.CopyFrom(workSheet);

                    // Pages are named from the original sheet name. For sheet "0" they are "0_1",
                    // "0_2" and so on, and the caller keeps these names when copying.
                    string cSheetName = workSheet.Name;
                    for (int pNum = 1; pNum <= iTotalPage; pNum++)
                    {
                        DataTable dtCurPageRowData = GetPagedDataInDT(printUsExcelParam.DtGridData, pNum, iTotalCountPerPage, ColArrInGrid);
                        if (pNum == 1)
                        {
                            // The page rows are inserted without column headers at the start
                            // marker's cell, into the template's grid area.
                            workSheet.InsertDataTable(dtCurPageRowData, false, iBGKS_R, iBGKS_C, false);

                            //判断是否有当前页标签,如果有替换为pCurr的值
                            currentCell = workSheet.FindString("%当前页%", false, false);
                            if (currentCell != null)
                            {
                                string cCurPageVal = TypeConverter.NullToStr(currentCell.Text);
                                currentCell.Text = cCurPageVal.Replace("%当前页%", pNum.ToString());
                            }
                            DoGridCellsMerge_UsSpire(dicMegCol, workSheet, dtCurPageRowData.Rows.Count);

                            // The first sheet is renamed only after it is filled and merged, as
                            // page 1.
                            workSheet.Name = cSheetName + "_" + pNum.ToString();
                        }
                        else
                        {
                            // Each further page is a new sheet added after CopyInGrid and filled
                            // from the clean copy. The caller relies on this order when it skips
                            // CopyInGrid by name.
                            Spire.Xls.Worksheet pageSheet = curWorkbook.Worksheets.Add(cSheetName + "_" + pNum.ToString());
                            pageSheet.CopyFrom(curWorkbook.Worksheets[cCopyInGridSheetName]);

                            pageSheet.InsertDataTable(dtCurPageRowData, false, iBGKS_R, iBGKS_C, false);
                            //判断是否有当前页标签,如果有替换为pCurr的值
                            currentCell = pageSheet.FindString("%当前页%", false, false);
                            if (currentCell != null)
                            {
                                string cCurPageVal = TypeConverter.NullToStr(currentCell.Text);
                                currentCell.Text = cCurPageVal.Replace("%当前页%", pNum.ToString());
                            }
                            DoGridCellsMerge_UsSpire(dicMegCol, pageSheet, dtCurPageRowData.Rows.Count);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                sError = ex.Message;
            }
        }
    
        /// <summary>
        /// The Spire version of DoGridCellsMerge. It walks the same run logic, but blanks cells
        /// through Text and builds the merge from a start cell and an end cell, not from a count.
        /// </summary>
        private static void DoGridCellsMerge_UsSpire(Dictionary<string, string> dicMegCol, Spire.Xls.Worksheet worksheet, int iTotalCountInCurPage)
        {
            if (dicMegCol != null && dicMegCol.Count > 0)
            {
                foreach (KeyValuePair<string, string> item in dicMegCol)
                {
                    string cHeaderNameForFind = item.Key;
                    int iStartRowNo = 0;
                    int iStartColNo = 0;
                    int iMergeCellInCol = 1;
                    Spire.Xls.CellRange currentCell = null;
                    // The first cell whose text matches the header is used. A header that is not
                    // found leaves that column unmerged.
                    currentCell = worksheet.FindString(cHeaderNameForFind, false, false);
                    if (currentCell != null)
                    {
                        iStartRowNo = currentCell.Row + 1;
                        iStartColNo = currentCell.Column;
                        // The header's merged area, if there is one, gives the width of each
                        // merged data block.
                        Spire.Xls.CellRange cMergeCellRange = currentCell.MergeArea;
                        if (cMergeCellRange != null)
                        {
                            iMergeCellInCol = cMergeCellRange.ColumnCount;
                        }
                        string cPrevValue = string.Empty;
                        int iMergeCellCount = 1;
                        int iStartMergeRow = iStartRowNo;
                        for (int j = iStartRowNo; j < iStartRowNo + iTotalCountInCurPage; j++)
                        {
                            // The cell at row j, column iStartColNo, is read through the row,
                            // using the same coordinates as the header cell.
                            Spire.Xls.CellRange aCell = worksheet.Rows[j][j, iStartColNo];
                            string cCurCellValue = aCell.Text;
                            if (cCurCellValue == cPrevValue)
                            {
                                iMergeCellCount++;
                                if (j == iStartRowNo + iTotalCountInCurPage - 1)
                                {
                                    if (iMergeCellCount > 1)
                                    {
                                        for (int k = j; k > j - (iMergeCellCount - 1); k--)
                                        {
                                            worksheet.Rows[k][k, iStartColNo].Text =  string.Empty;
                                        }
                                        // The merge spans from the run's first row to its last row,
                                        // as many columns wide as the header's merged area.
                                        Spire.Xls.CellRange stRangeMerge = worksheet.Rows[iStartMergeRow][iStartMergeRow, iStartColNo];
                                        Spire.Xls.CellRange endRangeMerge = worksheet.Rows[iStartMergeRow + iMergeCellCount - 1][iStartMergeRow + iMergeCellCount - 1, iStartColNo + iMergeCellInCol - 1];
                                        worksheet.Merge(stRangeMerge, endRangeMerge);
                                        iMergeCellCount = 1;
                                    }
                                }
                            }
                            else
                            {
                                if (j == iStartRowNo + iTotalCountInCurPage - 1)
                                {
                                    if (iMergeCellCount > 1)
                                    {
                                        for (int k = j - 1; k > j - (iMergeCellCount - 1); k--)
                                        {
                                            worksheet.Rows[k][k, iStartColNo].Text =  string.Empty;
                                        }
                                        // The same span as the other branches: from the run's
                                        // first row down iMergeCellCount rows, and iMergeCellInCol
                                        // columns wide.
                                        Spire.Xls.CellRange stRangeMerge = worksheet.Rows[iStartMergeRow][iStartMergeRow, iStartColNo];
                                        Spire.Xls.CellRange endRangeMerge = worksheet.Rows[iStartMergeRow + iMergeCellCount - 1][iStartMergeRow + iMergeCellCount - 1, iStartColNo + iMergeCellInCol - 1];
                                        worksheet.Merge(stRangeMerge, endRangeMerge);
                                        iMergeCellCount = 1;
                                    }
                                }
                                else
                                {
                                    if (iMergeCellCount > 1)
                                    {
                                        for (int k = j - 1; k > j - (iMergeCellCount - 1); k--)
                                        {
                                            worksheet.Rows[k][k, iStartColNo].Text =  string.Empty;
                                        }

                                        Spire.Xls.CellRange stRangeMerge = worksheet.Rows[iStartMergeRow][iStartMergeRow, iStartColNo];
                                        Spire.Xls.CellRange endRangeMerge = worksheet.Rows[iStartMergeRow + iMergeCellCount - 1][iStartMergeRow + iMergeCellCount - 1, iStartColNo + iMergeCellInCol - 1];
                                        worksheet.Merge(stRangeMerge, endRangeMerge);
                                        iMergeCellCount = 1;
                                    }
                                    // A changed value starts a new run at this row, as in the
                                    // Aspose version.
                                    iStartMergeRow = j;
                                }
                            }
                            cPrevValue = cCurCellValue;
                        }
                    }
                }
            }
        }
      
        /// <summary>
        /// Prints a saved workbook through a hidden Excel instance created by COM. It opens
        /// cPrintFileName, so that must be a full path. All sheets are printed to cPrintName. The
        /// finally block always quits Excel and ends its process, even when opening or printing
        /// throws, and that exception still reaches the caller.
        /// </summary>
        public static void DoNativePrintExcel(PrintUsExcelParam printUsExcelParam, string cPrintFileDir, string cPrintFileName)
        {
            // Excel is created from its COM class id and cast to the interop Application type.
            // This needs Excel to be installed and registered on the machine.
            Microsoft.Office.Interop.Excel.Application excelApp = (Microsoft.Office.Interop.Excel.Application)
Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046")));
            try
            {
                // No alerts and no visible window, so opening and printing never wait for a user.
                excelApp.DisplayAlerts = false;
                excelApp.Visible = false;
                Microsoft.Office.Interop.Excel.Workbooks wbs = excelApp.Workbooks;
                // The file is opened read-write; all other Open arguments keep Excel's defaults.
                Microsoft.Office.Interop.Excel.Workbook wb = wbs.Open(cPrintFileName, Type.Missing, false, Type.Missing, Type.Missing, Type.Missing,
                                            Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing
                                            , Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                // The workbook is printed to the printer named in cPrintName, using the page setup
                // stored in the file.
                wb.PrintOutEx(Type.Missing, Type.Missing, Type.Missing, Type.Missing, printUsExcelParam.cPrintName
                    , Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                wb.Close(Type.Missing, Type.Missing, Type.Missing);
                wb = null;
                wbs.Close();
                wbs = null;
            }
            finally
            {
                // Excel is asked to quit and then its process is ended by id. Quit alone can leave
                // the process running while COM references to it remain.
                excelApp.Quit();
                KillCurrentExcel(excelApp);
                // The collection runs after the references are dropped, so that COM wrappers still
                // alive are finalized and released.
                GC.WaitForPendingFinalizers();
                excelApp = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// Ends the process that owns Excel's main window. Excel's window handle is used because
        /// the interop object exposes no process id.
        /// </summary>
        private static void KillCurrentExcel(Microsoft.Office.Interop.Excel.Application excel)
        {
            IntPtr hwnd = new IntPtr(excel.Hwnd);  //得到这个句柄，具体作用是得到这块内存入口   
            int processId = 0;
            // The owning process id is written into processId. GetProcessById throws if that
            // process has already exited.
            GetWindowThreadProcessId(hwnd, out processId);  //得到本进程唯一标志processId   
            System.Diagnostics.Process process = System.Diagnostics.Process.GetProcessById(processId);   //得到对进程processId的引用   
            // Kill ends the process at once, without another save prompt, because alerts were
            // turned off and the workbook is closed.
            process.Kill();     //关闭进程processId 
        }

        /// <summary>
        /// Prints the first sheet of a saved workbook with Aspose. Width and height come as text,
        /// as in the PrintFromExcel.exe arguments. Nothing happens if the file is missing or the
        /// printer name is empty.
        /// </summary>
        public static void DoPrintExcel(string cPrintName, string cFileName, string cPageWidth, string cPageHeight)
        {
            if (File.Exists(cFileName) && !string.IsNullOrEmpty(cPrintName))
            {
                Workbook workbook = new Workbook(cFileName);

                Worksheet workSheet = workbook.Worksheets[0];
                int iPWidth = 0;
               int iPHeight = 0;
                if (!string.IsNullOrEmpty(cPageWidth))
                {
                    // int.Parse throws on text that is not a number. The exception reaches the
                    // caller, since this method has no catch.
                    iPWidth = int.Parse(cPageWidth);
                }
                if (!string.IsNullOrEmpty(cPageHeight))
                {
                    iPHeight = int.Parse(cPageHeight);
                }
                // Positive width and height give custom paper with no margins, except a top margin
                // of 0.1. The sizes are converted from millimetres to inches and cut as in the
                // template methods: 100 by 60 gives 3.9 by 2.36.
                if (iPWidth > 0 && iPHeight > 0) //面单纸大小设置
                    {
                    PageSetup pageSetUp = workSheet.PageSetup;
                    pageSetUp.PaperSize = PaperSizeType.PaperCustom;
                    pageSetUp.LeftMargin = 0;
                    pageSetUp.RightMargin = 0;
                    pageSetUp.TopMargin = 0.1;
                    pageSetUp.BottomMargin = 0;
                    double dPageWidth = iPWidth / 25.4;
                    double dPageHeight = iPHeight / 25.4;
                    int iPageWidth = (int)(dPageWidth * 10);
                    int iPageHeight = (int)(dPageHeight * 100);
                    double pageWidth = (iPageWidth * 1.0) / 10;
                    double pageHeight = (iPageHeight * 1.0) / 100;
                    pageSetUp.CustomPaperSize(pageWidth, pageHeight);
                }
                else if (iPHeight != 5)
                {
                    // When custom paper does not apply, any height other than 5 forces A4 with
                    // zero margins. A height of exactly 5 keeps the page setup saved in the file.
                    PageSetup pageSetUp = workSheet.PageSetup;
                    pageSetUp.PaperSize = PaperSizeType.PaperA4;
                    pageSetUp.LeftMargin = 0;
                    pageSetUp.RightMargin = 0;
                    pageSetUp.TopMargin = 0;
                    pageSetUp.BottomMargin = 0;
                }

                ImageOrPrintOptions options = new ImageOrPrintOptions();
                //是否不打印时弹出打印对话窗口  
                options.PrintWithStatusDialog = false;
                SheetRender rendererPrint = new SheetRender(workSheet, options);
                // The sheet is rendered straight to the named printer, with no status dialog.
                rendererPrint.ToPrinter(cPrintName);
            }
        }
    }
}
