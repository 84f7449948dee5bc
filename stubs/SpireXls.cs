// Replacement for Spire.Xls (with .Collections), which is not served here. It holds only the
// members that this library calls and does their work through ClosedXML. Rows and columns are
// 1-based and sheet indexes 0-based, as in the library it replaces.
using System;
using System.Data;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using ClosedXML.Excel.Drawings;
using Stubs;

namespace Spire.Xls
{
    public class Workbook : IDisposable
    {
        private string loadedFile;

        public Workbook()
        {
            Book = new XLWorkbook();
        }

        internal XLWorkbook Book { get; private set; }

        public WorksheetsCollection Worksheets
        {
            get { return new WorksheetsCollection(Book); }
        }

        public void LoadFromFile(string file)
        {
            Book.Dispose();
            Book = XlFiles.Load(file);
            loadedFile = file;
        }

        public void SaveToFile(string file)
        {
            XlFiles.Save(Book, file);
        }

        /// <summary>Saves to the file the workbook was loaded from.</summary>
        public void Save()
        {
            SaveToFile(loadedFile);
        }

        public void Dispose()
        {
            Book.Dispose();
        }
    }

    public class WorksheetsCollection
    {
        private readonly XLWorkbook book;

        internal WorksheetsCollection(XLWorkbook book)
        {
            this.book = book;
        }

        public int Count
        {
            get { return book.Worksheets.Count; }
        }

        public Worksheet this[int index]
        {
            get { return new Worksheet(book.Worksheet(index + 1)); }
        }

        public Worksheet this[string name]
        {
            get { return new Worksheet(book.Worksheet(name)); }
        }

        public Worksheet Add(string name)
        {
            return new Worksheet(book.AddWorksheet(name));
        }

        /// <summary>Adds at the end a copy of a sheet of another workbook, under that sheet's name.</summary>
        public Worksheet AddCopy(Worksheet source)
        {
            return new Worksheet(source.Sheet.CopyTo(book, source.Name));
        }

        public void Remove(string name)
        {
            book.Worksheet(name).Delete();
        }

        public void Remove(int index)
        {
            book.Worksheet(index + 1).Delete();
        }
    }

    public class Worksheet
    {
        internal Worksheet(IXLWorksheet sheet)
        {
            Sheet = sheet;
        }

        internal IXLWorksheet Sheet { get; private set; }

        public string Name
        {
            get { return Sheet.Name; }
            set { Sheet.Name = value; }
        }

        public Collections.PicturesCollection Pictures
        {
            get { return new Collections.PicturesCollection(Sheet); }
        }

        public RowCollection Rows
        {
            get { return new RowCollection(Sheet); }
        }

        /// <summary>The first cell, row by row, whose text contains what; null when there is none.</summary>
        public CellRange FindString(string what, bool findInFormulaValue, bool exactMatch)
        {
            IXLCell found = XlFiles.Find(Sheet, what, 0, 0);
            return found == null ? null : new CellRange(found.AsRange());
        }

        /// <summary>Replaces this sheet's content with a copy of the source sheet's; the name stays.</summary>
        public void CopyFrom(Worksheet source)
        {
            Sheet = XlFiles.ReplaceWithCopy(Sheet, source.Sheet);
        }

        /// <summary>Writes the table's rows from the given cell on; the header and the flag are not used.</summary>
        public void InsertDataTable(DataTable dataTable, bool columnHeaders, int firstRow, int firstColumn, bool transTypes)
        {
            XlFiles.WriteRows(Sheet, dataTable, firstRow, firstColumn);
        }

        public void Merge(CellRange firstCell, CellRange lastCell)
        {
            Sheet.Range(firstCell.Range.FirstCell(), lastCell.Range.LastCell()).Merge();
        }

        public void Activate()
        {
            Sheet.SetTabActive();
        }
    }

    /// <summary>The rows of a sheet by 0-based index; a row's cell indexer takes the absolute row and column.</summary>
    public class RowCollection
    {
        private readonly IXLWorksheet sheet;

        internal RowCollection(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public CellRange this[int index]
        {
            get { return new CellRange(sheet.Row(index + 1).AsRange()); }
        }
    }

    public class CellRange
    {
        internal CellRange(IXLRange range)
        {
            Range = range;
        }

        internal IXLRange Range { get; private set; }

        public int Row
        {
            get { return Range.RangeAddress.FirstAddress.RowNumber; }
        }

        public int Column
        {
            get { return Range.RangeAddress.FirstAddress.ColumnNumber; }
        }

        public int ColumnCount
        {
            get { return Range.ColumnCount(); }
        }

        /// <summary>The text shown in the first cell.</summary>
        public string Text
        {
            get { return Range.FirstCell().GetFormattedString(); }
            set { Range.FirstCell().Value = value; }
        }

        /// <summary>The merged area holding the first cell; null when it is not merged.</summary>
        public CellRange MergeArea
        {
            get
            {
                IXLCell cell = Range.FirstCell();
                return cell.IsMerged() ? new CellRange(cell.MergedRange()) : null;
            }
        }

        /// <summary>The cell of the sheet at the absolute row and column.</summary>
        public CellRange this[int row, int column]
        {
            get { return new CellRange(Range.Worksheet.Cell(row, column).AsRange()); }
        }
    }
}

namespace Spire.Xls.Collections
{
    public class PicturesCollection
    {
        private readonly IXLWorksheet sheet;

        internal PicturesCollection(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public int Count
        {
            get { return sheet.Pictures.Count; }
        }

        public ExcelPicture this[int index]
        {
            get { return new ExcelPicture(sheet.Pictures.ElementAt(index)); }
        }

        /// <summary>Places the picture with its top left corner on the top row and left column.</summary>
        public ExcelPicture Add(int topRow, int leftColumn, int bottomRow, int rightColumn, Stream stream)
        {
            return new ExcelPicture(XlFiles.AddPicture(sheet, topRow, leftColumn, stream));
        }
    }

    public class ExcelPicture
    {
        private readonly IXLPicture picture;

        internal ExcelPicture(IXLPicture picture)
        {
            this.picture = picture;
        }

        /// <summary>Width in pixels.</summary>
        public int Width
        {
            get { return picture.Width; }
            set { picture.Width = value; }
        }

        /// <summary>Height in pixels.</summary>
        public int Height
        {
            get { return picture.Height; }
            set { picture.Height = value; }
        }
    }
}
