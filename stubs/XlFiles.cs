// Shared by the Aspose.Cells and Spire.Xls replacements in this folder (see README.md): the
// ClosedXML work both need. Files go through FileStream, so the backslash paths that the
// library builds are mapped under Mono with MONO_IOMAP=all.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using ClosedXML.Excel.Drawings;

namespace Stubs
{
    internal static class XlFiles
    {
        internal static XLWorkbook Load(string file)
        {
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                MemoryStream copy = new MemoryStream();
                stream.CopyTo(copy);
                copy.Position = 0;
                return new XLWorkbook(copy);
            }
        }

        internal static void Save(XLWorkbook book, string file)
        {
            using (FileStream stream = new FileStream(file, FileMode.Create))
            {
                book.SaveAs(stream);
            }
        }

        /// <summary>A full copy of the workbook, made by saving and loading it.</summary>
        internal static XLWorkbook Clone(XLWorkbook book)
        {
            MemoryStream stream = new MemoryStream();
            book.SaveAs(stream);
            stream.Position = 0;
            return new XLWorkbook(stream);
        }

        /// <summary>
        /// The first cell after (afterRow, afterColumn), row by row, whose text contains what;
        /// null when there is none. Rows and columns are 1-based; pass 0, 0 to search from A1.
        /// </summary>
        internal static IXLCell Find(IXLWorksheet sheet, string what, int afterRow, int afterColumn)
        {
            return sheet.CellsUsed()
                .OrderBy(c => c.Address.RowNumber).ThenBy(c => c.Address.ColumnNumber)
                .FirstOrDefault(c => (c.Address.RowNumber > afterRow || (c.Address.RowNumber == afterRow && c.Address.ColumnNumber > afterColumn))
                    && c.GetFormattedString().Contains(what));
        }

        /// <summary>Writes the rows of the table, without a header, from a 1-based cell on.</summary>
        internal static void WriteRows(IXLWorksheet sheet, DataTable table, int row, int column)
        {
            for (int r = 0; r < table.Rows.Count; r++)
            {
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    object value = table.Rows[r][c];
                    sheet.Cell(row + r, column + c).Value = XLCellValue.FromObject(value == DBNull.Value ? null : value, CultureInfo.CurrentCulture);
                }
            }
        }

        /// <summary>Puts a copy of the source sheet in the target sheet's place and name; returns the copy.</summary>
        internal static IXLWorksheet ReplaceWithCopy(IXLWorksheet target, IXLWorksheet source)
        {
            string name = target.Name;
            IXLWorksheet copy = source.CopyTo(target.Workbook, Guid.NewGuid().ToString("N").Substring(0, 30), target.Position);
            target.Delete();
            copy.Name = name;
            return copy;
        }

        /// <summary>Places the image in the stream with its top left corner on a 1-based cell.</summary>
        internal static IXLPicture AddPicture(IXLWorksheet sheet, int row, int column, Stream image)
        {
            // Callers hand a stream that Image.FromStream has already read to the end.
            image.Position = 0;
            return sheet.AddPicture(image).MoveTo(sheet.Cell(row, column));
        }
    }
}
