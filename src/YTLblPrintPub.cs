/*
 * Fills an Excel label template with rows from a DataTable, then prints each filled page or saves
 * it to a file. Each public method makes a per-call image folder and counts pages. For each page
 * it reloads the template, fills a grid of labels bottom row first, swaps @tag@ placeholders for
 * row values, anchors an image from PrintUsExcelPub.MakeQRCode, sets paper and margins, then
 * prints or saves via PageSavePath. The _NEW variants add a second text block, fixed image columns
 * for the second and third label, and a left-margin override from BQTag.xml. Exceptions end up as
 * a message in sError.
 */
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Rendering;
using log4net;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace CALNERO.SharedUtilities
{
    public class YTLblPrintPub
    {
        private static readonly ILog loggerPrintLbl = LoggerManager.Current.GetLogger(typeof(YTLblPrintPub));

        /// <summary>
        /// The file that label page p (0-based) is saved to: the first page goes to the save path
        /// itself, each later page beside it with its page number, e.g. labels_2.xlsx.
        /// </summary>
        private static string PageSavePath(string cExcelSavePath, int p)
        {
            // Path.ChangeExtension with null strips the extension and GetExtension returns it with
            // its dot. A path with no extension, such as out/labels, therefore gives out/labels_2
            // for p = 1. Saved file numbers start at 2 because page 0 keeps the plain path.
            return p == 0 ? cExcelSavePath : Path.ChangeExtension(cExcelSavePath, null) + "_" + (p + 1).ToString() + Path.GetExtension(cExcelSavePath);
        }

        /// <summary>
        /// sbdym条码标签打印
        /// </summary>
        /// <param name="sError"></param>
        /// <param name="custPrintLblUsExcelParam"></param>
        public static void PrintLblFromExcelTemplate_SBDYM(out string sError, CustPrintLblUsExcelParam custPrintLblUsExcelParam)
        {
            sError = string.Empty;
           
            // Any exception from here on, whether from the template, a column lookup, the image
            // step, the printer or the file system, is caught at the end and reported only through
            // sError; nothing is rethrown.
            try
            {
                // A null or empty table makes the call do nothing: no folder is created, nothing
                // prints and sError stays empty.
                if (custPrintLblUsExcelParam.dtPrintLbl != null && custPrintLblUsExcelParam.dtPrintLbl.Rows.Count > 0)
                {
                    // One WebClient is created per call and reused for every image read below.
                    WebClient client = new WebClient();

                    // Each call gets its own GUID-named folder under ERPIC, so concurrent calls
                    // never share image files. The folder is removed once every page is done.
                    string cExcelQrCodeTempDir = AppDomain.CurrentDomain.BaseDirectory + "\\ERPIC\\" + Guid.NewGuid().ToString();
                    if (!Directory.Exists(cExcelQrCodeTempDir))
                    {
                        Directory.CreateDirectory(cExcelQrCodeTempDir);
                    }

                    Workbook workbookTemp = null;

                    // For a printer whose name contains TSC (case-sensitive), these four layout
                    // values are written onto the caller's parameter object. They stay changed
                    // after the call and override what the caller set for image start row, image
                    // columns and label column spacing. A null cPrintName throws here and lands in
                    // sError.
                    if (custPrintLblUsExcelParam.cPrintName.IndexOf("TSC") >= 0) {
                        custPrintLblUsExcelParam.iErStartRowIndex = 1;
                        custPrintLblUsExcelParam.iCol_Add = 20;
                        custPrintLblUsExcelParam.iErStartColIndex = 9;
                        custPrintLblUsExcelParam.iErEndColIndex = 19;
                    }

                    int iPrintTimes = 1;

                    int iTotalRecord = custPrintLblUsExcelParam.dtPrintLbl.Rows.Count;
                    int iOnePageMaxRecord = custPrintLblUsExcelParam.iBQRowCount * custPrintLblUsExcelParam.iBQColCount;

                    // Pages needed is the ceiling of records over labels per page. For example, 7
                    // rows on a 2 x 3 grid give ceiling(7 / 6) = 2 pages, while 6 or fewer rows
                    // keep the default of 1. If iBQRowCount or iBQColCount is 0, the division
                    // gives infinity, and Convert.ToInt32 throws OverflowException, which ends up
                    // in sError.
                    if (iTotalRecord > iOnePageMaxRecord)
                    {
                        iPrintTimes = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(iTotalRecord) / Convert.ToDouble(iOnePageMaxRecord)));
                    }

                    // Tags are column names separated by |. For a tag Qty, every @Qty@ in the
                    // label text is replaced by that record's Qty column. Each tag must therefore
                    // name a column of dtPrintLbl, or the row lookup throws. A null cContentRepTag
                    // throws here.
                    string[] arrRepTags = custPrintLblUsExcelParam.cContentRepTag.Split("|".ToCharArray());

                    int iDataIndex = 0;

                    for (int p = 0; p < iPrintTimes; p++)
                    {
                        // The template is reopened for every page, so merges, values and pictures
                        // from the previous page never carry over and each page starts from the
                        // same pattern.
                        workbookTemp = new Workbook(custPrintLblUsExcelParam.cExcelTemplateFilePath);
                        // Only the first worksheet is filled, printed or saved.
                        Worksheet worksheetTemp = workbookTemp.Worksheets[0];
                        PictureCollection pictures = worksheetTemp.Pictures;
                        // Only the picture at index 0 is removed; a template with several pictures
                        // keeps the others on every page.
                        if (pictures != null && pictures.Count > 0)
                        {
                            pictures.RemoveAt(0);
                        }

                        // The pattern text and style are taken from the template's first content
                        // cell before any label is written. This matters because the label at grid
                        // position row 0, column 0 is later written into this same cell.
                        string cFullBQText = TypeConverter.NullToStr(worksheetTemp.Cells[custPrintLblUsExcelParam.iContentStartRowIndex, custPrintLblUsExcelParam.iContentStartColIndex].Value);
                        Cell contentCell = worksheetTemp.Cells[custPrintLblUsExcelParam.iContentStartRowIndex, custPrintLblUsExcelParam.iContentStartColIndex];
                        Style style = contentCell.GetStyle();

                        int iCurNum = 0;

                        // Grid rows are walked from the last one up to row 0 while iCurNum counts
                        // up, so the first records land on the bottom row. With 2 rows x 3 columns
                        // on page p = 1, records 6, 7 and 8 fill grid row 1, and records 9, 10 and
                        // 11 fill grid row 0.
                        for (int i = (custPrintLblUsExcelParam.iBQRowCount - 1); i >= 0; i--)
                        {
                            // Text and image positions each add the grid row times their own step
                            // to their own start. For example, iContentStartRowIndex 2 with
                            // iRow_Add 10 puts grid row 1's text at sheet row 12, while the image
                            // uses iErStart_Row_Add and iErEnd_Row_Add.
                            int iContentCurRowIndex = custPrintLblUsExcelParam.iContentStartRowIndex + i * custPrintLblUsExcelParam.iRow_Add;
                            int iErCurRowIndex_Start = custPrintLblUsExcelParam.iErStartRowIndex + i * custPrintLblUsExcelParam.iErStart_Row_Add;
                            int iErCurRowIndex_End = custPrintLblUsExcelParam.iErEndRowIndex + i * custPrintLblUsExcelParam.iErEnd_Row_Add;

                            for (int j = 0; j < custPrintLblUsExcelParam.iBQColCount; j++)
                            {
                                // This is the record index for the slot: the page offset plus the
                                // slot's place on the page. On the last page it can pass the final
                                // row, which the else branch below handles.
                                iDataIndex = p * iOnePageMaxRecord + iCurNum;
                                int iContentCurColIndex = custPrintLblUsExcelParam.iContentStartColIndex + j * custPrintLblUsExcelParam.iCol_Add;
                                int iErCurColIndex_Start = custPrintLblUsExcelParam.iErStartColIndex + j * custPrintLblUsExcelParam.iErStart_Col_Add;
                                int iErCurColIndex_End = custPrintLblUsExcelParam.iErEndColIndex + j * custPrintLblUsExcelParam.iErEnd_Col_Add;

                                // On a printer whose name lacks TSC, the last label in each grid
                                // row starts its image one column further right. The end column is
                                // not moved, so that image's anchor area is one column narrower.
                                if ((j == custPrintLblUsExcelParam.iBQColCount - 1) && (custPrintLblUsExcelParam.cPrintName.IndexOf("TSC") < 0))
                                {
                                    iErCurColIndex_Start = iErCurColIndex_Start + 1;
                                }

                                // The label's content area is merged iContentTotalRows by
                                // iContentTotalCols from its top-left cell. The template style and
                                // raw text are written there, then the text is read back as the
                                // string to substitute into.
                                worksheetTemp.Cells.Merge(iContentCurRowIndex, iContentCurColIndex, custPrintLblUsExcelParam.iContentTotalRows, custPrintLblUsExcelParam.iContentTotalCols);
                                worksheetTemp.Cells[iContentCurRowIndex, iContentCurColIndex].SetStyle(style);
                                worksheetTemp.Cells[iContentCurRowIndex, iContentCurColIndex].PutValue(cFullBQText);
                                string cFullBQTextTemp = TypeConverter.NullToStr(worksheetTemp.Cells[iContentCurRowIndex, iContentCurColIndex].Value);

                                // A slot with a record gets its values and an image; a slot past
                                // the last record takes the else branch.
                                if (custPrintLblUsExcelParam.dtPrintLbl.Rows.Count > iDataIndex)
                                {
                                    for (int tempIndex = 0; tempIndex < arrRepTags.Length; tempIndex++)
                                    {
                                        // Tags are replaced one after another on the same string.
                                        // A value that itself contains a later tag's @name@ text
                                        // is therefore replaced again when that tag comes up.
                                        cFullBQTextTemp = cFullBQTextTemp.Replace("@" + arrRepTags[tempIndex] + "@", TypeConverter.NullToStr(custPrintLblUsExcelParam.dtPrintLbl.Rows[iDataIndex][arrRepTags[tempIndex]]));
                                    }

                                    worksheetTemp.Cells[iContentCurRowIndex, iContentCurColIndex].PutValue(cFullBQTextTemp);

                                    string qrImageFilepath = string.Empty;
                                    // The image text is the trimmed cErCodeText column, which
                                    // dtPrintLbl must have. iERCodeWidth and iERCodeHeight go to
                                    // MakeQRCode and are reused below as the picture's size in
                                    // points. The image file goes into this call's GUID folder.
                                    string strQrCodeError = PrintUsExcelPub.MakeQRCode(TypeConverter.NullToStr(custPrintLblUsExcelParam.dtPrintLbl.Rows[iDataIndex]["cErCodeText"]).Trim(), custPrintLblUsExcelParam.iERCodeWidth, custPrintLblUsExcelParam.iERCodeHeight, cExcelQrCodeTempDir, out qrImageFilepath);

                                    // When MakeQRCode returns an error text or no path, the label
                                    // keeps its text but gets no picture, and that error text is
                                    // not copied to sError.
                                    if (string.IsNullOrEmpty(strQrCodeError) && !string.IsNullOrEmpty(qrImageFilepath))
                                    {
                                        // The image bytes are read into memory through WebClient.
                                        // Decoding them once with System.Drawing makes an
                                        // unreadable file throw here, which ends the whole call
                                        // through the catch below.
                                        Stream stream = new MemoryStream(client.DownloadData(qrImageFilepath));
                                        System.Drawing.Image.FromStream(stream).Dispose();
                                        // Count is read before Add, so index addresses the picture
                                        // just added. That picture is then sized in points, pinned
                                        // to its anchor's top-left corner and set to move and
                                        // resize with its cells.
                                        int index = pictures.Count;
                                        pictures.Add(iErCurRowIndex_Start, iErCurColIndex_Start, iErCurRowIndex_End, iErCurColIndex_End, stream);
                                        pictures[index].WidthPt = custPrintLblUsExcelParam.iERCodeWidth;
                                        pictures[index].HeightPt = custPrintLblUsExcelParam.iERCodeHeight;
                                        // 可以指定图片在所在区域的对应位置和偏移量
                                        pictures[index].LeftCM = 0;
                                        pictures[index].TopCM = 0;
                                        pictures[index].Placement = PlacementType.MoveAndSize;
                                    }
                                }
                                else
                                {
                                    // Slots past the last record on the final page still get the
                                    // template text, with every @tag@ removed and no picture.
                                    for (int tempIndex = 0; tempIndex < arrRepTags.Length; tempIndex++)
                                    {
                                        cFullBQTextTemp = cFullBQTextTemp.Replace("@" + arrRepTags[tempIndex] + "@", string.Empty);
                                    }
                                    worksheetTemp.Cells[iContentCurRowIndex, iContentCurColIndex].PutValue(cFullBQTextTemp);
                                }
                                iCurNum = iCurNum + 1;
                            }
                        }

                        // The paper is a custom size of 3.71 by 0.88, or 3.7 wide for a TSC
                        // printer; the second CustomPaperSize call replaces the first.
                        workbookTemp.Worksheets[0].PageSetup.PaperSize = PaperSizeType.PaperCustom;
                        workbookTemp.Worksheets[0].PageSetup.CustomPaperSize(3.71, 0.88);
                        if (custPrintLblUsExcelParam.cPrintName.IndexOf("TSC") >= 0)
                        {
                            workbookTemp.Worksheets[0].PageSetup.CustomPaperSize(3.7, 0.88);
                        }
                        // The left margin is 0.1 inch, or zero through both the inch setter and
                        // the plain LeftMargin setter for a TSC printer.
                        workbookTemp.Worksheets[0].PageSetup.LeftMarginInch = 0.1;
                        if (custPrintLblUsExcelParam.cPrintName.IndexOf("TSC") >= 0)
                        {
                            workbookTemp.Worksheets[0].PageSetup.LeftMarginInch = 0;
                            workbookTemp.Worksheets[0].PageSetup.LeftMargin = 0;
                        }

                        // The status dialog is turned off so ToPrinter runs without a progress
                        // window; the renderer covers worksheetTemp only.
                        ImageOrPrintOptions printOptions = new ImageOrPrintOptions();
                        printOptions.PrintWithStatusDialog = false;
                        SheetRender sheetRender = new SheetRender(worksheetTemp, printOptions);
                        // An empty save path means print to cPrintName. Otherwise each page is
                        // saved to its own file (see PageSavePath).
                        if (string.IsNullOrEmpty(custPrintLblUsExcelParam.cExcelSavePath))
                        {
                            sheetRender.ToPrinter(custPrintLblUsExcelParam.cPrintName);
                        }
                        else
                        {
                            workbookTemp.Save(PageSavePath(custPrintLblUsExcelParam.cExcelSavePath, p));
                        }
                    }
                    // The image folder is deleted only after the last page; if any step above
                    // throws, this is skipped and the GUID folder stays on disk.
                    Directory.Delete(cExcelQrCodeTempDir, true);
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept; the exception type and stack trace are dropped. Pages
                // already printed or saved before the failure stay done.
                sError = ex.Message;
            }
        }

        /// <summary>
        /// sbdym条码标签打印
        /// </summary>
        /// <param name="sError"></param>
        /// <param name="custPrintLblUsExcelParam"></param>
        public static void PrintLblFromExcelTemplate_SBDYM_NEW(out string sError, CustPrintLblUsExcelParam custPrintLblUsExcelParam)
        {
            sError = string.Empty;

            try
            {
                // The empty-table rule and the per-call GUID image folder are the same as in
                // PrintLblFromExcelTemplate_SBDYM. Unlike that method, a TSC printer name does not
                // overwrite any layout values here, so the caller's image and spacing indices are
                // used as given.
                if (custPrintLblUsExcelParam.dtPrintLbl != null && custPrintLblUsExcelParam.dtPrintLbl.Rows.Count > 0)
                {
                    WebClient client = new WebClient();

                    string cExcelQrCodeTempDir = AppDomain.CurrentDomain.BaseDirectory + "\\ERPIC\\" + Guid.NewGuid().ToString();
                    if (!Directory.Exists(cExcelQrCodeTempDir))
                    {
                        Directory.CreateDirectory(cExcelQrCodeTempDir);
                    }

                    Workbook workbookTemp = null;

                    int iPrintTimes = 1;

                    int iTotalRecord = custPrintLblUsExcelParam.dtPrintLbl.Rows.Count;
                    int iOnePageMaxRecord = custPrintLblUsExcelParam.iBQRowCount * custPrintLblUsExcelParam.iBQColCount;

                    // The page count is the ceiling of records over iBQRowCount x iBQColCount,
                    // with the same zero-grid overflow as in the first method.
                    if (iTotalRecord > iOnePageMaxRecord)
                    {
                        iPrintTimes = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(iTotalRecord) / Convert.ToDouble(iOnePageMaxRecord)));
                    }

                    string[] arrRepTags = custPrintLblUsExcelParam.cContentRepTag.Split("|".ToCharArray());

                    int iDataIndex = 0;

                    for (int p = 0; p < iPrintTimes; p++)
                    {
                        // The template is reopened per page, so the second block's pattern cell is
                        // also fresh for each page.
                        workbookTemp = new Workbook(custPrintLblUsExcelParam.cExcelTemplateFilePath);
                        Worksheet worksheetTemp = workbookTemp.Worksheets[0];
                        PictureCollection pictures = worksheetTemp.Pictures;
                        if (pictures != null&& pictures.Count>0)
                        {
                            pictures.RemoveAt(0);
                        }

                        string cFullBQText = TypeConverter.NullToStr(worksheetTemp.Cells[custPrintLblUsExcelParam.iContentStartRowIndex, custPrintLblUsExcelParam.iContentStartColIndex].Value);
                        Cell contentCell = worksheetTemp.Cells[custPrintLblUsExcelParam.iContentStartRowIndex, custPrintLblUsExcelParam.iContentStartColIndex];
                        Style style = contentCell.GetStyle();

                        // Each label also gets a second text block, whose pattern text and style
                        // come from sheet row 16 in the content start column. It spans iFontRow =
                        // 14 rows and, by default, iCol_Add columns.
                        int iBHRow = 16;//第几行显示编号
                        int iFontRow = 14;
                        int iEndCol = custPrintLblUsExcelParam.iCol_Add;

                        // This pattern is read before any label is written, because grid row 0's
                        // second block is merged and written into this same cell.
                        string cBHText = TypeConverter.NullToStr(worksheetTemp.Cells[iBHRow, custPrintLblUsExcelParam.iContentStartColIndex].Value);
                        Cell bhCell = worksheetTemp.Cells[iBHRow, custPrintLblUsExcelParam.iContentStartColIndex];
                        Style bhStyle = bhCell.GetStyle();

                        int iCurNum = 0;
                        for (int i = (custPrintLblUsExcelParam.iBQRowCount - 1); i >= 0; i--)
                        {
                            int iContentCurRowIndex = custPrintLblUsExcelParam.iContentStartRowIndex + i * custPrintLblUsExcelParam.iRow_Add;
                            // The second block follows the content's grid step; for example,
                            // iRow_Add 20 puts grid row 1's block at sheet row 36.
                            int iBHCurRowIndex = iBHRow + i * custPrintLblUsExcelParam.iRow_Add;
                            // iEndCol is reset at the start of every grid row because the last
                            // label of a row may shrink it by one below.
                            iEndCol = custPrintLblUsExcelParam.iCol_Add;

                            int iErCurRowIndex_Start = custPrintLblUsExcelParam.iErStartRowIndex + i * custPrintLblUsExcelParam.iErStart_Row_Add;
                            int iErCurRowIndex_End = custPrintLblUsExcelParam.iErEndRowIndex + i * custPrintLblUsExcelParam.iErEnd_Row_Add;

                            for (int j = 0; j < custPrintLblUsExcelParam.iBQColCount; j++)
                            {
                                iDataIndex = p * iOnePageMaxRecord + iCurNum;
                                int iContentCurColIndex = custPrintLblUsExcelParam.iContentStartColIndex + j * custPrintLblUsExcelParam.iCol_Add;
                                int iBHCurColIndex = iContentCurColIndex;
                                int iErCurColStIndex = 0;
                                int iErCurColEnIndex = 0;
                                // Image columns come from a fixed choice per label position. The
                                // first label uses the caller's start and end columns, the second
                                // and third use 32–42 and 52–61, and any fourth or later label
                                // leaves both at 0. Image rows still use the caller's start, end
                                // and step values.
                                if (j == 0)
                                {
                                    iErCurColStIndex = custPrintLblUsExcelParam.iErStartColIndex;
                                    iErCurColEnIndex = custPrintLblUsExcelParam.iErEndColIndex;
                                } else if (j == 1) {
                                    iErCurColStIndex = 32;
                                    iErCurColEnIndex = 42;
                                }
                                else if (j == 2)
                                {
                                    iErCurColStIndex = 52;
                                    iErCurColEnIndex = 61;
                                }

                                // On a printer whose name lacks TSC, the last label in each row
                                // gets a second block one column narrower; for example, iCol_Add
                                // 20 gives 19 columns. The content area and the image are
                                // unchanged.
                                if ((j == custPrintLblUsExcelParam.iBQColCount - 1) && (custPrintLblUsExcelParam.cPrintName.IndexOf("TSC") < 0))
                                {
                                    iEndCol = iEndCol - 1;
                                }

                                // The content area is iContentTotalRows minus the second block's
                                // 14 rows. With iContentStartRowIndex 0 and iContentTotalRows 30,
                                // content covers rows 0–15 and the second block rows 16–29, so the
                                // two stack without overlap.
                                worksheetTemp.Cells.Merge(iContentCurRowIndex, iContentCurColIndex, custPrintLblUsExcelParam.iContentTotalRows - iFontRow, custPrintLblUsExcelParam.iContentTotalCols);
                                worksheetTemp.Cells[iContentCurRowIndex, iContentCurColIndex].SetStyle(style);
                                worksheetTemp.Cells[iContentCurRowIndex, iContentCurColIndex].PutValue(cFullBQText);

                                // The second block is merged iFontRow rows by iEndCol columns,
                                // styled and given its pattern text, then both texts are read back
                                // for substitution.
                                worksheetTemp.Cells.Merge(iBHCurRowIndex, iBHCurColIndex, iFontRow, iEndCol);
                                worksheetTemp.Cells[iBHCurRowIndex, iBHCurColIndex].SetStyle(bhStyle);
                                worksheetTemp.Cells[iBHCurRowIndex, iBHCurColIndex].PutValue(cBHText);

                                string cFullBQTextTemp = TypeConverter.NullToStr(worksheetTemp.Cells[iContentCurRowIndex, iContentCurColIndex].Value);
                                string cBHTextTemp = TypeConverter.NullToStr(worksheetTemp.Cells[iBHCurRowIndex, iBHCurColIndex].Value);
                                // Both blocks take values from the same record, so a @tag@ can be
                                // placed in either one.
                                if (custPrintLblUsExcelParam.dtPrintLbl.Rows.Count > iDataIndex)
                                {
                                    for (int tempIndex = 0; tempIndex < arrRepTags.Length; tempIndex++)
                                    {
                                        cFullBQTextTemp = cFullBQTextTemp.Replace("@" + arrRepTags[tempIndex] + "@", TypeConverter.NullToStr(custPrintLblUsExcelParam.dtPrintLbl.Rows[iDataIndex][arrRepTags[tempIndex]]));
                                        cBHTextTemp = cBHTextTemp.Replace("@" + arrRepTags[tempIndex] + "@", TypeConverter.NullToStr(custPrintLblUsExcelParam.dtPrintLbl.Rows[iDataIndex][arrRepTags[tempIndex]]));
                                    }

                                    worksheetTemp.Cells[iContentCurRowIndex, iContentCurColIndex].PutValue(cFullBQTextTemp);
                                    worksheetTemp.Cells[iBHCurRowIndex, iBHCurColIndex].PutValue(cBHTextTemp);

                                    string qrImageFilepath = string.Empty;
                                    // The image text and size come from the same cErCodeText
                                    // column and width and height as in the first method, with the
                                    // same silent skip when MakeQRCode reports an error.
                                    string strQrCodeError = PrintUsExcelPub.MakeQRCode(TypeConverter.NullToStr(custPrintLblUsExcelParam.dtPrintLbl.Rows[iDataIndex]["cErCodeText"]).Trim(), custPrintLblUsExcelParam.iERCodeWidth, custPrintLblUsExcelParam.iERCodeHeight, cExcelQrCodeTempDir, out qrImageFilepath);

                                    if (string.IsNullOrEmpty(strQrCodeError) && !string.IsNullOrEmpty(qrImageFilepath))
                                    {
                                        Stream stream = new MemoryStream(client.DownloadData(qrImageFilepath));
                                        System.Drawing.Image.FromStream(stream).Dispose();
                                        int index = pictures.Count;
                                        // The picture is anchored between the grid-stepped image
                                        // rows and the per-position columns chosen above, not a
                                        // per-column step.
                                        pictures.Add(iErCurRowIndex_Start, iErCurColStIndex, iErCurRowIndex_End, iErCurColEnIndex, stream);
                                        pictures[index].WidthPt = custPrintLblUsExcelParam.iERCodeWidth;
                                        pictures[index].HeightPt = custPrintLblUsExcelParam.iERCodeHeight;
                                        // 可以指定图片在所在区域的对应位置和偏移量
                                        pictures[index].LeftCM = 0;
                                        pictures[index].TopCM = 0;

                                        pictures[index].Placement = PlacementType.MoveAndSize;
                                    }
                                }
                                else
                                {
                                    // Blank slots on the final page clear the tags from both
                                    // blocks and get no picture.
                                    for (int tempIndex = 0; tempIndex < arrRepTags.Length; tempIndex++)
                                    {
                                        cFullBQTextTemp = cFullBQTextTemp.Replace("@" + arrRepTags[tempIndex] + "@", string.Empty);
                                        cBHTextTemp = cBHTextTemp.Replace("@" + arrRepTags[tempIndex] + "@", string.Empty);
                                    }
                                    worksheetTemp.Cells[iContentCurRowIndex, iContentCurColIndex].PutValue(cFullBQTextTemp);
                                    worksheetTemp.Cells[iBHCurRowIndex, iBHCurColIndex].PutValue(cBHTextTemp);
                                }


                                iCurNum = iCurNum + 1;
                            }
                        }

                        workbookTemp.Worksheets[0].PageSetup.PaperSize = PaperSizeType.PaperCustom;
                        // The paper is 3.71 by 1.2, or 3.7 wide for a TSC printer; the margin
                        // rules match the first method until BQTag.xml is checked below.
                        workbookTemp.Worksheets[0].PageSetup.CustomPaperSize(3.71, 1.2);
                        if (custPrintLblUsExcelParam.cPrintName.IndexOf("TSC") >= 0)
                        {
                            workbookTemp.Worksheets[0].PageSetup.CustomPaperSize(3.7, 1.2);
                        }
                        workbookTemp.Worksheets[0].PageSetup.LeftMarginInch = 0.1;
                        if (custPrintLblUsExcelParam.cPrintName.IndexOf("TSC") >= 0)
                        {
                            workbookTemp.Worksheets[0].PageSetup.LeftMarginInch = 0;
                            workbookTemp.Worksheets[0].PageSetup.LeftMargin = 0;
                        }


                        //加在这里只是为了方便目前处理排版的需要
                        if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "/BQTag.xml"))
                        {
                            // If BQTag.xml exists in the application base folder, the first item
                            // element whose ItemName is LeftMarginInch sets the left margin from
                            // its ItemValue. This overrides both the 0.1 and the TSC value set
                            // above. The file is read again for each page.
                            XDocument doc = XDocument.Load(AppDomain.CurrentDomain.BaseDirectory + "/BQTag.xml");
                            // Where checks items in document order up to the first match, so an
                            // earlier item without an ItemName attribute makes .Value throw a
                            // NullReferenceException, which ends the call through the catch.
                            XElement element = doc.Descendants("item").Where(item => item.Attribute("ItemName").Value == "LeftMarginInch").FirstOrDefault();
                            if (element != null) {
                                // A matching item without an ItemValue attribute throws the same
                                // way; an empty ItemValue leaves the margin as set above.
                                string cLeftZDX = TypeConverter.NullToStr(element.Attribute("ItemValue").Value);
                                if (!string.IsNullOrEmpty(cLeftZDX))
                                {
                                    // double.Parse reads the text with the current culture's
                                    // number format and throws FormatException on text it cannot
                                    // read.
                                    workbookTemp.Worksheets[0].PageSetup.LeftMarginInch = double.Parse(cLeftZDX);
                                }
                            }
                        }

                        ImageOrPrintOptions printOptions = new ImageOrPrintOptions();
                        printOptions.PrintWithStatusDialog = false;
                        SheetRender sheetRender = new SheetRender(worksheetTemp, printOptions);
                        // An empty cExcelSavePath prints each page to cPrintName; otherwise page p
                        // is saved to the path PageSavePath builds for it.
                        if (string.IsNullOrEmpty(custPrintLblUsExcelParam.cExcelSavePath))
                        {
                            sheetRender.ToPrinter(custPrintLblUsExcelParam.cPrintName);
                        }
                        else
                        {
                            workbookTemp.Save(PageSavePath(custPrintLblUsExcelParam.cExcelSavePath, p));
                        }
                    }
                    // This runs only when every page succeeded; after an exception the GUID folder
                    // stays on disk.
                    Directory.Delete(cExcelQrCodeTempDir, true);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message reaches the caller.
                sError = ex.Message;
            }
        }

        /// <summary>
        /// sbdym条码标签打印
        /// </summary>
        /// <param name="sError"></param>
        /// <param name="custPrintLblUsExcelParam"></param>
        public static void PrintLblFromExcelTemplate_SBDYM_NEW_2(out string sError, CustPrintLblUsExcelParam custPrintLblUsExcelParam)
        {
            sError = string.Empty;

            try
            {
                // The flow is the same as PrintLblFromExcelTemplate_SBDYM_NEW. Only the second
                // block's position and size, the content height and the top margin differ.
                if (custPrintLblUsExcelParam.dtPrintLbl != null && custPrintLblUsExcelParam.dtPrintLbl.Rows.Count > 0)
                {
                    WebClient client = new WebClient();

                    string cExcelQrCodeTempDir = AppDomain.CurrentDomain.BaseDirectory + "\\ERPIC\\" + Guid.NewGuid().ToString();
                    if (!Directory.Exists(cExcelQrCodeTempDir))
                    {
                        Directory.CreateDirectory(cExcelQrCodeTempDir);
                    }

                    Workbook workbookTemp = null;

                    int iPrintTimes = 1;

                    int iTotalRecord = custPrintLblUsExcelParam.dtPrintLbl.Rows.Count;
                    int iOnePageMaxRecord = custPrintLblUsExcelParam.iBQRowCount * custPrintLblUsExcelParam.iBQColCount;

                    if (iTotalRecord > iOnePageMaxRecord)
                    {
                        // As in the other methods, a grid with zero rows or columns overflows here
                        // and the call ends with the message in sError.
                        iPrintTimes = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(iTotalRecord) / Convert.ToDouble(iOnePageMaxRecord)));
                    }

                    string[] arrRepTags = custPrintLblUsExcelParam.cContentRepTag.Split("|".ToCharArray());

                    int iDataIndex = 0;

                    for (int p = 0; p < iPrintTimes; p++)
                    {
                        workbookTemp = new Workbook(custPrintLblUsExcelParam.cExcelTemplateFilePath);
                        Worksheet worksheetTemp = workbookTemp.Worksheets[0];
                        PictureCollection pictures = worksheetTemp.Pictures;
                        if (pictures != null && pictures.Count > 0)
                        {
                            pictures.RemoveAt(0);
                        }

                        string cFullBQText = TypeConverter.NullToStr(worksheetTemp.Cells[custPrintLblUsExcelParam.iContentStartRowIndex, custPrintLblUsExcelParam.iContentStartColIndex].Value);
                        Cell contentCell = worksheetTemp.Cells[custPrintLblUsExcelParam.iContentStartRowIndex, custPrintLblUsExcelParam.iContentStartColIndex];
                        Style style = contentCell.GetStyle();

                        // Here the second block's pattern cell is sheet row 12, it spans iFontRow
                        // = 18 rows, and its width is a fixed 11 columns rather than iCol_Add.
                        int iBHRow = 12;//第几行显示编号
                        int iFontRow = 18;
                        int iEndCol = 11;

                        string cBHText = TypeConverter.NullToStr(worksheetTemp.Cells[iBHRow, custPrintLblUsExcelParam.iContentStartColIndex].Value);
                        Cell bhCell = worksheetTemp.Cells[iBHRow, custPrintLblUsExcelParam.iContentStartColIndex];
                        Style bhStyle = bhCell.GetStyle();

                        int iCurNum = 0;
                        for (int i = (custPrintLblUsExcelParam.iBQRowCount - 1); i >= 0; i--)
                        {
                            int iContentCurRowIndex = custPrintLblUsExcelParam.iContentStartRowIndex + i * custPrintLblUsExcelParam.iRow_Add;
                            int iBHCurRowIndex = iBHRow + i * custPrintLblUsExcelParam.iRow_Add;
                            // The width is reset to 11 for each grid row, since the last label of
                            // a row drops it to 10 for a printer whose name lacks TSC.
                            iEndCol = 11;

                            int iErCurRowIndex_Start = custPrintLblUsExcelParam.iErStartRowIndex + i * custPrintLblUsExcelParam.iErStart_Row_Add;
                            int iErCurRowIndex_End = custPrintLblUsExcelParam.iErEndRowIndex + i * custPrintLblUsExcelParam.iErEnd_Row_Add;

                            for (int j = 0; j < custPrintLblUsExcelParam.iBQColCount; j++)
                            {
                                iDataIndex = p * iOnePageMaxRecord + iCurNum;
                                int iContentCurColIndex = custPrintLblUsExcelParam.iContentStartColIndex + j * custPrintLblUsExcelParam.iCol_Add;
                                int iBHCurColIndex = iContentCurColIndex;
                                int iErCurColStIndex = 0;
                                int iErCurColEnIndex = 0;
                                // Image columns use the same fixed choice as the _NEW method: the
                                // caller's values for the first label, 32–42 and 52–61 for the
                                // next two, and 0 for any later label.
                                if (j == 0)
                                {
                                    iErCurColStIndex = custPrintLblUsExcelParam.iErStartColIndex;
                                    iErCurColEnIndex = custPrintLblUsExcelParam.iErEndColIndex;
                                }
                                else if (j == 1)
                                {
                                    iErCurColStIndex = 32;
                                    iErCurColEnIndex = 42;
                                }
                                else if (j == 2)
                                {
                                    iErCurColStIndex = 52;
                                    iErCurColEnIndex = 61;
                                }

                                if ((j == custPrintLblUsExcelParam.iBQColCount - 1) && (custPrintLblUsExcelParam.cPrintName.IndexOf("TSC") < 0))
                                {
                                    iEndCol = iEndCol - 1;
                                }

                                // The content area is 3 rows shorter than the space above the
                                // second block: iContentTotalRows 30 gives 30 - 18 - 3 = 9 rows.
                                // With iContentStartRowIndex 0, content covers rows 0–8 and the
                                // second block rows 12–29, leaving rows 9–11 outside both merges.
                                worksheetTemp.Cells.Merge(iContentCurRowIndex, iContentCurColIndex, custPrintLblUsExcelParam.iContentTotalRows - iFontRow - 3, custPrintLblUsExcelParam.iContentTotalCols);
                                worksheetTemp.Cells[iContentCurRowIndex, iContentCurColIndex].SetStyle(style);
                                worksheetTemp.Cells[iContentCurRowIndex, iContentCurColIndex].PutValue(cFullBQText);

                                // The second block is merged 18 rows by 11 columns, or 10 for the
                                // last label of a row on a printer whose name lacks TSC.
                                worksheetTemp.Cells.Merge(iBHCurRowIndex, iBHCurColIndex, iFontRow, iEndCol);
                                worksheetTemp.Cells[iBHCurRowIndex, iBHCurColIndex].SetStyle(bhStyle);
                                worksheetTemp.Cells[iBHCurRowIndex, iBHCurColIndex].PutValue(cBHText);

                                string cFullBQTextTemp = TypeConverter.NullToStr(worksheetTemp.Cells[iContentCurRowIndex, iContentCurColIndex].Value);
                                string cBHTextTemp = TypeConverter.NullToStr(worksheetTemp.Cells[iBHCurRowIndex, iBHCurColIndex].Value);
                                // Tag substitution, image creation and blank-slot handling match
                                // the _NEW method, applied to both blocks.
                                if (custPrintLblUsExcelParam.dtPrintLbl.Rows.Count > iDataIndex)
                                {
                                    for (int tempIndex = 0; tempIndex < arrRepTags.Length; tempIndex++)
                                    {
                                        cFullBQTextTemp = cFullBQTextTemp.Replace("@" + arrRepTags[tempIndex] + "@", TypeConverter.NullToStr(custPrintLblUsExcelParam.dtPrintLbl.Rows[iDataIndex][arrRepTags[tempIndex]]));
                                        cBHTextTemp = cBHTextTemp.Replace("@" + arrRepTags[tempIndex] + "@", TypeConverter.NullToStr(custPrintLblUsExcelParam.dtPrintLbl.Rows[iDataIndex][arrRepTags[tempIndex]]));
                                    }

                                    worksheetTemp.Cells[iContentCurRowIndex, iContentCurColIndex].PutValue(cFullBQTextTemp);
                                    worksheetTemp.Cells[iBHCurRowIndex, iBHCurColIndex].PutValue(cBHTextTemp);

                                    string qrImageFilepath = string.Empty;
                                    string strQrCodeError = PrintUsExcelPub.MakeQRCode(TypeConverter.NullToStr(custPrintLblUsExcelParam.dtPrintLbl.Rows[iDataIndex]["cErCodeText"]).Trim(), custPrintLblUsExcelParam.iERCodeWidth, custPrintLblUsExcelParam.iERCodeHeight, cExcelQrCodeTempDir, out qrImageFilepath);

                                    if (string.IsNullOrEmpty(strQrCodeError) && !string.IsNullOrEmpty(qrImageFilepath))
                                    {
                                        Stream stream = new MemoryStream(client.DownloadData(qrImageFilepath));
                                        System.Drawing.Image.FromStream(stream).Dispose();
                                        int index = pictures.Count;
                                        // The picture is anchored between the grid-stepped image
                                        // rows and the fixed per-position columns chosen above.
                                        pictures.Add(iErCurRowIndex_Start, iErCurColStIndex, iErCurRowIndex_End, iErCurColEnIndex, stream);
                                        pictures[index].WidthPt = custPrintLblUsExcelParam.iERCodeWidth;
                                        pictures[index].HeightPt = custPrintLblUsExcelParam.iERCodeHeight;
                                        // 可以指定图片在所在区域的对应位置和偏移量
                                        pictures[index].LeftCM = 0;
                                        pictures[index].TopCM = 0;

                                        pictures[index].Placement = PlacementType.MoveAndSize;
                                    }
                                }
                                else
                                {
                                    for (int tempIndex = 0; tempIndex < arrRepTags.Length; tempIndex++)
                                    {
                                        cFullBQTextTemp = cFullBQTextTemp.Replace("@" + arrRepTags[tempIndex] + "@", string.Empty);
                                        cBHTextTemp = cBHTextTemp.Replace("@" + arrRepTags[tempIndex] + "@", string.Empty);
                                    }
                                    worksheetTemp.Cells[iContentCurRowIndex, iContentCurColIndex].PutValue(cFullBQTextTemp);
                                    worksheetTemp.Cells[iBHCurRowIndex, iBHCurColIndex].PutValue(cBHTextTemp);
                                }


                                iCurNum = iCurNum + 1;
                            }
                        }

                        workbookTemp.Worksheets[0].PageSetup.PaperSize = PaperSizeType.PaperCustom;
                        // The paper size is the same as in the _NEW method: 3.71, or 3.7 for TSC,
                        // by 1.2.
                        workbookTemp.Worksheets[0].PageSetup.CustomPaperSize(3.71, 1.2);
                        if (custPrintLblUsExcelParam.cPrintName.IndexOf("TSC") >= 0)
                        {
                            workbookTemp.Worksheets[0].PageSetup.CustomPaperSize(3.7, 1.2);
                        }
                        // Unlike the other two methods, the top margin is forced to 0 inches;
                        // BQTag.xml below can still override only the left margin.
                        workbookTemp.Worksheets[0].PageSetup.TopMarginInch = 0;
                        workbookTemp.Worksheets[0].PageSetup.LeftMarginInch = 0.1;
                        if (custPrintLblUsExcelParam.cPrintName.IndexOf("TSC") >= 0)
                        {
                            workbookTemp.Worksheets[0].PageSetup.LeftMarginInch = 0;
                            workbookTemp.Worksheets[0].PageSetup.LeftMargin = 0;
                        }


                        //加在这里只是为了方便目前处理排版的需要
                        if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "/BQTag.xml"))
                        {
                            // The BQTag.xml left-margin override works as in the _NEW method, with
                            // the same exceptions for items without an ItemName or ItemValue
                            // attribute.
                            XDocument doc = XDocument.Load(AppDomain.CurrentDomain.BaseDirectory + "/BQTag.xml");
                            XElement element = doc.Descendants("item").Where(item => item.Attribute("ItemName").Value == "LeftMarginInch").FirstOrDefault();
                            if (element != null)
                            {
                                string cLeftZDX = TypeConverter.NullToStr(element.Attribute("ItemValue").Value);
                                if (!string.IsNullOrEmpty(cLeftZDX))
                                {
                                    workbookTemp.Worksheets[0].PageSetup.LeftMarginInch = double.Parse(cLeftZDX);
                                }
                            }
                        }

                        ImageOrPrintOptions printOptions = new ImageOrPrintOptions();
                        printOptions.PrintWithStatusDialog = false;
                        SheetRender sheetRender = new SheetRender(worksheetTemp, printOptions);
                        // Output follows the same rule: print to cPrintName when no save path is
                        // given, otherwise one file per page through PageSavePath.
                        if (string.IsNullOrEmpty(custPrintLblUsExcelParam.cExcelSavePath))
                        {
                            sheetRender.ToPrinter(custPrintLblUsExcelParam.cPrintName);
                        }
                        else
                        {
                            workbookTemp.Save(PageSavePath(custPrintLblUsExcelParam.cExcelSavePath, p));
                        }
                    }
                    // This runs only when every page succeeded; after an exception the GUID folder
                    // stays on disk.
                    Directory.Delete(cExcelQrCodeTempDir, true);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message reaches the caller; pages finished before the failure
                // are not undone.
                sError = ex.Message;
            }
        }
    }
}
