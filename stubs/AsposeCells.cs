// Replacement for Aspose.Cells (with .Drawing and .Rendering), which is not used here (paid
// licence). It holds only the members that this library calls and does their work through
// ClosedXML. Rows and columns are 0-based, as in the library it replaces. SheetRender.ToPrinter
// is a device stand-in: no printer exists here, so it saves the sheet and logs the page setup.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using ClosedXML.Excel.Drawings;
using Stubs;

namespace Aspose.Cells
{
    public class Workbook
    {
        private XLWorkbook book;

        /// <summary>A new workbook with one empty sheet.</summary>
        public Workbook()
        {
            XLWorkbook empty = new XLWorkbook();
            empty.AddWorksheet("Sheet1");
            Open(empty);
        }

        public Workbook(string file)
        {
            Open(XlFiles.Load(file));
        }

        public WorksheetCollection Worksheets { get; private set; }

        public void Save(string file)
        {
            XlFiles.Save(book, file);
        }

        /// <summary>Replaces the sheets of this workbook with copies of the source's.</summary>
        public void Copy(Workbook source)
        {
            Open(XlFiles.Clone(source.book));
        }

        private void Open(XLWorkbook xlBook)
        {
            book = xlBook;
            Worksheets = new WorksheetCollection(book);
        }
    }

    public class WorksheetCollection
    {
        private readonly XLWorkbook book;
        // One wrapper a sheet, kept, so that the page setup set through it stays with the sheet.
        private readonly List<Worksheet> sheets;

        internal WorksheetCollection(XLWorkbook book)
        {
            this.book = book;
            sheets = book.Worksheets.Select(s => new Worksheet(s)).ToList();
        }

        public Worksheet this[int index]
        {
            get { return sheets[index]; }
        }

        public Worksheet Add(string name)
        {
            Worksheet sheet = new Worksheet(book.AddWorksheet(name));
            sheets.Add(sheet);
            return sheet;
        }
    }

    public class Worksheet
    {
        internal Worksheet(IXLWorksheet sheet)
        {
            Sheet = sheet;
            Cells = new Cells(this);
            Pictures = new Drawing.PictureCollection(this);
            PageSetup = new PageSetup(this);
        }

        internal IXLWorksheet Sheet { get; private set; }

        public Cells Cells { get; private set; }

        public Drawing.PictureCollection Pictures { get; private set; }

        public PageSetup PageSetup { get; private set; }

        public bool IsSelected
        {
            get { return Sheet.TabSelected; }
            set { Sheet.TabSelected = value; }
        }

        /// <summary>Replaces this sheet's content with a copy of the source sheet's; the name stays.</summary>
        public void Copy(Worksheet source)
        {
            Sheet = XlFiles.ReplaceWithCopy(Sheet, source.Sheet);
        }
    }

    public class FindOptions
    {
    }

    public class Cells
    {
        private readonly Worksheet worksheet;

        internal Cells(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public Cell this[int row, int column]
        {
            get { return new Cell(worksheet.Sheet.Cell(row + 1, column + 1)); }
        }

        /// <summary>
        /// The first cell after previousCell (from the start when it is null), row by row, whose
        /// text contains what; null when there is none.
        /// </summary>
        public Cell Find(string what, Cell previousCell, FindOptions options)
        {
            IXLCell found = previousCell == null
                ? XlFiles.Find(worksheet.Sheet, what, 0, 0)
                : XlFiles.Find(worksheet.Sheet, what, previousCell.Row + 1, previousCell.Column + 1);
            return found == null ? null : new Cell(found);
        }

        public void Merge(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            worksheet.Sheet.Range(firstRow + 1, firstColumn + 1, firstRow + totalRows, firstColumn + totalColumns).Merge();
        }

        /// <summary>Writes the table's rows from the given cell on; the header and the flags are not used.</summary>
        public void ImportDataTable(DataTable dataTable, bool isFieldNameShown, int firstRow, int firstColumn, bool insertRows, bool convertStringToNumber)
        {
            XlFiles.WriteRows(worksheet.Sheet, dataTable, firstRow + 1, firstColumn + 1);
        }
    }

    public class Cell
    {
        private readonly IXLCell cell;

        internal Cell(IXLCell cell)
        {
            this.cell = cell;
        }

        public int Row
        {
            get { return cell.Address.RowNumber - 1; }
        }

        public int Column
        {
            get { return cell.Address.ColumnNumber - 1; }
        }

        /// <summary>The cell's text, number, date or bool; null when the cell is empty.</summary>
        public object Value
        {
            get
            {
                XLCellValue value = cell.Value;
                if (value.IsBlank || (value.IsText && value.GetText().Length == 0))
                {
                    return null;
                }
                if (value.IsText)
                {
                    return value.GetText();
                }
                if (value.IsNumber)
                {
                    return value.GetNumber();
                }
                if (value.IsBoolean)
                {
                    return value.GetBoolean();
                }
                if (value.IsDateTime)
                {
                    return value.GetDateTime();
                }
                return value.ToString(CultureInfo.CurrentCulture);
            }
        }

        public void PutValue(string value)
        {
            cell.Value = value;
        }

        public Style GetStyle()
        {
            return new Style(cell.Style);
        }

        public void SetStyle(Style style)
        {
            cell.Style = style.XLStyle;
        }

        /// <summary>The merged area holding this cell; null when it is not merged.</summary>
        public Range GetMergedRange()
        {
            return cell.IsMerged() ? new Range(cell.MergedRange()) : null;
        }
    }

    public class Style
    {
        internal Style(IXLStyle style)
        {
            XLStyle = style;
        }

        internal IXLStyle XLStyle { get; private set; }
    }

    public class Range
    {
        private readonly IXLRange range;

        internal Range(IXLRange range)
        {
            this.range = range;
        }

        public int ColumnCount
        {
            get { return range.ColumnCount(); }
        }
    }

    public enum PaperSizeType
    {
        PaperA4,
        PaperA5,
        PaperCustom
    }

    /// <summary>
    /// Paper and margins of one sheet. Margins are kept in the sheet (in inches); the custom paper
    /// size, which the file format here cannot hold, is kept in this object.
    /// </summary>
    public class PageSetup
    {
        private const double CmPerInch = 2.54;
        private readonly Worksheet worksheet;
        private PaperSizeType paperSize;

        internal PageSetup(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        private IXLMargins Margins
        {
            get { return worksheet.Sheet.PageSetup.Margins; }
        }

        /// <summary>A custom size once one is set; else the sheet's own paper, A5 or A4.</summary>
        public PaperSizeType PaperSize
        {
            get
            {
                if (paperSize == PaperSizeType.PaperCustom)
                {
                    return paperSize;
                }
                return worksheet.Sheet.PageSetup.PaperSize == XLPaperSize.A5Paper ? PaperSizeType.PaperA5 : PaperSizeType.PaperA4;
            }
            set
            {
                paperSize = value;
                if (value == PaperSizeType.PaperA4)
                {
                    worksheet.Sheet.PageSetup.PaperSize = XLPaperSize.A4Paper;
                }
                else if (value == PaperSizeType.PaperA5)
                {
                    worksheet.Sheet.PageSetup.PaperSize = XLPaperSize.A5Paper;
                }
            }
        }

        internal double CustomWidthInch { get; private set; }

        internal double CustomHeightInch { get; private set; }

        public void CustomPaperSize(double widthInch, double heightInch)
        {
            CustomWidthInch = widthInch;
            CustomHeightInch = heightInch;
        }

        /// <summary>Left margin in centimetres.</summary>
        public double LeftMargin
        {
            get { return Margins.Left * CmPerInch; }
            set { Margins.Left = value / CmPerInch; }
        }

        public double RightMargin
        {
            get { return Margins.Right * CmPerInch; }
            set { Margins.Right = value / CmPerInch; }
        }

        public double TopMargin
        {
            get { return Margins.Top * CmPerInch; }
            set { Margins.Top = value / CmPerInch; }
        }

        public double BottomMargin
        {
            get { return Margins.Bottom * CmPerInch; }
            set { Margins.Bottom = value / CmPerInch; }
        }

        public double LeftMarginInch
        {
            get { return Margins.Left; }
            set { Margins.Left = value; }
        }

        public double TopMarginInch
        {
            get { return Margins.Top; }
            set { Margins.Top = value; }
        }

        /// <summary>The paper and margins as one line, for the printer stand-in's log.</summary>
        internal string Describe()
        {
            string paper = paperSize == PaperSizeType.PaperCustom
                ? string.Format(CultureInfo.InvariantCulture, "{0:0.###}x{1:0.###}in", CustomWidthInch, CustomHeightInch)
                : PaperSize.ToString();
            return string.Format(CultureInfo.InvariantCulture, "{0}\tmargins(in) L={1:0.###} R={2:0.###} T={3:0.###} B={4:0.###}",
                paper, Margins.Left, Margins.Right, Margins.Top, Margins.Bottom);
        }
    }
}

namespace Aspose.Cells.Drawing
{
    public enum PlacementType
    {
        MoveAndSize,
        FreeFloating
    }

    public class PictureCollection
    {
        private readonly Worksheet worksheet;

        internal PictureCollection(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public int Count
        {
            get { return worksheet.Sheet.Pictures.Count; }
        }

        public Picture this[int index]
        {
            get { return new Picture(worksheet.Sheet.Pictures.ElementAt(index)); }
        }

        public void RemoveAt(int index)
        {
            worksheet.Sheet.Pictures.ElementAt(index).Delete();
        }

        /// <summary>
        /// Places the picture with its top left corner on the upper left cell and returns its index.
        /// Its size is the image's own until WidthPt and HeightPt are set.
        /// </summary>
        public int Add(int upperLeftRow, int upperLeftColumn, int lowerRightRow, int lowerRightColumn, Stream stream)
        {
            XlFiles.AddPicture(worksheet.Sheet, upperLeftRow + 1, upperLeftColumn + 1, stream);
            return Count - 1;
        }
    }

    public class Picture
    {
        // Pictures are measured in pixels at 96 per inch: 72 points or 2.54 cm to the inch.
        private const double PixelsPerPoint = 96.0 / 72.0;
        private const double PixelsPerCm = 96.0 / 2.54;
        private readonly IXLPicture picture;

        internal Picture(IXLPicture picture)
        {
            this.picture = picture;
        }

        public double WidthPt
        {
            get { return picture.Width / PixelsPerPoint; }
            set { picture.Width = (int)Math.Round(value * PixelsPerPoint); }
        }

        public double HeightPt
        {
            get { return picture.Height / PixelsPerPoint; }
            set { picture.Height = (int)Math.Round(value * PixelsPerPoint); }
        }

        /// <summary>Offset from the left of the anchor cell, in centimetres.</summary>
        public double LeftCM
        {
            get { return picture.GetOffset(XLMarkerPosition.TopLeft).X / PixelsPerCm; }
            set { picture.MoveTo(picture.TopLeftCell, (int)Math.Round(value * PixelsPerCm), picture.GetOffset(XLMarkerPosition.TopLeft).Y); }
        }

        /// <summary>Offset from the top of the anchor cell, in centimetres.</summary>
        public double TopCM
        {
            get { return picture.GetOffset(XLMarkerPosition.TopLeft).Y / PixelsPerCm; }
            set { picture.MoveTo(picture.TopLeftCell, picture.GetOffset(XLMarkerPosition.TopLeft).X, (int)Math.Round(value * PixelsPerCm)); }
        }

        /// <summary>
        /// Both placements are kept as a one-cell anchor: the picture moves with its cell and keeps
        /// the size set in points. ClosedXML writes a free-floating picture at its offset from the
        /// sheet's corner rather than from its cell, and a picture that sizes with its cells needs
        /// a lower right cell, which it cannot work out from a size in points.
        /// </summary>
        public PlacementType Placement
        {
            set { picture.Placement = XLPicturePlacement.Move; }
        }
    }
}

namespace Aspose.Cells.Rendering
{
    public class ImageOrPrintOptions
    {
        public bool PrintWithStatusDialog { get; set; }
    }

    /// <summary>
    /// Device stand-in: no printer exists here. ToPrinter saves the sheet it was given as an .xlsx
    /// under &lt;program base folder&gt;/Printer/&lt;printer name&gt;/ and adds a line to print.log in
    /// that folder with the file's name, the paper and the margins. Nothing is rendered.
    /// </summary>
    public class SheetRender
    {
        private static readonly object printerLock = new object();
        private readonly Worksheet worksheet;

        public SheetRender(Worksheet worksheet, ImageOrPrintOptions options)
        {
            this.worksheet = worksheet;
        }

        public void ToPrinter(string printerName)
        {
            lock (printerLock)
            {
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Printer", printerName);
                Directory.CreateDirectory(folder);
                string fileName = string.Format("{0}_{1:D4}.xlsx", DateTime.Now.ToString("yyyyMMddHHmmssfff"), Directory.GetFiles(folder, "*.xlsx").Length + 1);
                using (XLWorkbook page = new XLWorkbook())
                {
                    worksheet.Sheet.CopyTo(page, worksheet.Sheet.Name);
                    XlFiles.Save(page, Path.Combine(folder, fileName));
                }
                File.AppendAllText(Path.Combine(folder, "print.log"), fileName + "\t" + worksheet.PageSetup.Describe() + Environment.NewLine);
            }
        }
    }
}
