// Stand-in for the Excel object model (the interop namespace Excel): an in-memory workbook whose files are
// Excel 2003 XML spreadsheets (SpreadsheetML), with only the members the program calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

namespace Excel
{
    public enum XlDirection { xlDown = -4121, xlUp = -4162 }

    public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignRight = -4152 }

    public enum XlVAlign { xlVAlignCenter = -4108 }

    public enum XlLineStyle { xlContinuous = 1 }

    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        /// <summary>
        /// Visible and DisplayAlerts are only stored here, whereas in Excel they show the
        /// application window and turn its alert dialogs on or off.
        /// </summary>
        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get; }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        /// <summary>A new workbook with one empty sheet.</summary>
        public Workbook Add(object template)
        {
            // The template argument is ignored, so the workbook always starts with one sheet named
            // Sheet1, whereas Excel's Add takes the template into account.
            Workbook book = new Workbook();
            book.AddSheet("Sheet1");
            return book;
        }

        /// <summary>Reads an Excel 2003 XML spreadsheet.</summary>
        public Workbook Open(string fileName, object updateLinks, object readOnly, object format, object password, object writeResPassword,
            object ignoreReadOnlyRecommended, object origin, object delimiter, object editable, object notify, object converter,
            object addToMru, object local, object corruptLoad)
        {
            // Only fileName is used, and the file must be an Excel 2003 XML spreadsheet, whereas
            // Excel's Open honours the other arguments and reads its other file formats.
            Workbook book = new Workbook();
            XmlDocument document = new XmlDocument();
            using (Stream file = File.OpenRead(fileName)) // a file name, not a URI: '\\' stays part of the name
            {
                document.Load(file);
            }
            XmlNamespaceManager ns = Workbook.Namespaces(document);
            foreach (XmlElement sheetElement in document.SelectNodes("/ss:Workbook/ss:Worksheet", ns))
            {
                Worksheet sheet = book.AddSheet(sheetElement.GetAttribute("Name", Workbook.SS));
                int row = 0;
                foreach (XmlElement rowElement in sheetElement.SelectNodes("ss:Table/ss:Row", ns))
                {
                    row = Index(rowElement, row + 1);
                    int column = 0;
                    foreach (XmlElement cellElement in rowElement.SelectNodes("ss:Cell", ns))
                    {
                        column = Index(cellElement, column + 1);
                        XmlElement data = (XmlElement)cellElement.SelectSingleNode("ss:Data", ns);
                        object value = null;
                        if (data != null)
                        {
                            value = data.GetAttribute("Type", Workbook.SS) == "Number"
                                ? decimal.Parse(data.InnerText, CultureInfo.InvariantCulture) : data.InnerText;
                        }
                        string formula = cellElement.GetAttribute("Formula", Workbook.SS);
                        sheet.SetCell(row, column, value, formula == string.Empty ? null : formula);
                        int across = Index(cellElement, "MergeAcross"), down = Index(cellElement, "MergeDown");
                        if (across > 0 || down > 0)
                        {
                            sheet.Merges.Add(new[] { row, column, row + down, column + across });
                        }
                        column += across;
                    }
                }
            }
            return book;
        }

        private static int Index(XmlElement element, int next)
        {
            string index = element.GetAttribute("Index", Workbook.SS);
            return index == string.Empty ? next : int.Parse(index, CultureInfo.InvariantCulture);
        }

        private static int Index(XmlElement element, string attribute)
        {
            string value = element.GetAttribute(attribute, Workbook.SS);
            return value == string.Empty ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
        }
    }

    public class _Workbook
    {
        internal const string SS = "urn:schemas-microsoft-com:office:spreadsheet";
        internal readonly List<Worksheet> sheets = new List<Worksheet>();

        /// <summary>The sheets, counted from 1.</summary>
        public Sheets Sheets
        {
            get { return new Sheets(this); }
        }

        internal Worksheet AddSheet(string name)
        {
            Worksheet sheet = new Worksheet((Workbook)this, name);
            sheets.Add(sheet);
            return sheet;
        }

        internal static XmlNamespaceManager Namespaces(XmlDocument document)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(document.NameTable);
            ns.AddNamespace("ss", SS);
            return ns;
        }

        /// <summary>Writes the workbook as an Excel 2003 XML spreadsheet.</summary>
        internal void Save(string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                writer.WriteStartDocument();
                writer.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                writer.WriteStartElement("Workbook", SS);
                writer.WriteAttributeString("xmlns", "ss", null, SS);
                foreach (Worksheet sheet in sheets)
                {
                    sheet.Write(writer);
                }
                writer.WriteEndElement();
            }
        }
    }

    public class Workbook : _Workbook
    {
    }

    public class Sheets
    {
        private readonly _Workbook book;

        internal Sheets(_Workbook book)
        {
            this.book = book;
        }

        public object this[object index]
        {
            // Only a number works as the index here: a sheet name, which Excel's Sheets also
            // accepts, throws from Convert.ToInt32.
            get { return book.sheets[Convert.ToInt32(index) - 1]; }
        }
    }

    public class _Worksheet
    {
        internal readonly SortedDictionary<Tuple<int, int>, object[]> cells = new SortedDictionary<Tuple<int, int>, object[]>();
        internal readonly List<int[]> Merges = new List<int[]>();
        private readonly Workbook book;
        private readonly string name;

        internal _Worksheet(Workbook book, string name)
        {
            this.book = book;
            this.name = name;
        }

        /// <summary>Every cell of the sheet; <c>Cells[row, column]</c> is one cell, counted from 1.</summary>
        public Range Cells
        {
            get { return new Range((Worksheet)this, 1, 1, int.MaxValue, int.MaxValue); }
        }

        /// <summary>The range between two corners: cells or "A1"-style addresses.</summary>
        public Range get_Range(object cell1, object cell2)
        {
            // Each argument is one corner, so a single "A1:B2" address, which Excel accepts as
            // cell1, fails to parse here.
            Range first = Corner(cell1), last = Corner(cell2 ?? cell1);
            return new Range((Worksheet)this, first.Row, first.Column, last.LastRow, last.LastColumn);
        }

        /// <summary>
        /// Does nothing in this stub, whereas Excel makes the sheet the active one.
        /// </summary>
        public void Select(object replace)
        {
        }

        /// <summary>Saves the workbook the sheet belongs to.</summary>
        public void SaveAs(string fileName, object fileFormat, object password, object writeResPassword, object readOnlyRecommended,
            object createBackup, object addToMru, object textCodepage, object textVisualLayout, object local)
        {
            // fileFormat and the other arguments are ignored, so the whole workbook is always
            // written as an XML spreadsheet, whatever format Excel would have been asked for.
            book.Save(fileName);
        }

        /// <summary>Hands the workbook to the printer stand-in.</summary>
        public void PrintOut(object from, object to, object copies, object preview, object activePrinter, object printToFile, object collate, object prToFileName)
        {
            // Nothing is printed and every argument is ignored; the workbook is written to the
            // file name Office.PrintSpool.NewFile returns, where Excel would send it to a printer.
            book.Save(Office.PrintSpool.NewFile(".xls"));
        }

        internal void SetCell(int row, int column, object value, string formula)
        {
            cells[Tuple.Create(row, column)] = new object[] { value, formula };
        }

        /// <summary>Moves every row from <paramref name="row"/> down by <paramref name="count"/> (up when negative).</summary>
        internal void ShiftRows(int row, int count)
        {
            var moved = cells.Where(c => c.Key.Item1 >= row).ToList();
            foreach (var cell in moved)
            {
                cells.Remove(cell.Key);
            }
            foreach (var cell in moved)
            {
                cells[Tuple.Create(cell.Key.Item1 + count, cell.Key.Item2)] = cell.Value;
            }
            foreach (int[] merge in Merges.Where(m => m[0] >= row))
            {
                merge[0] += count;
                merge[2] += count;
            }
        }

        private Range Corner(object cell)
        {
            Range range = cell as Range;
            if (range != null)
            {
                return range;
            }
            string address = cell.ToString().ToUpperInvariant();
            int column = 0, i = 0;
            for (; i < address.Length && char.IsLetter(address[i]); i++)
            {
                column = column * 26 + address[i] - 'A' + 1;
            }
            int row = int.Parse(address.Substring(i), CultureInfo.InvariantCulture);
            return new Range((Worksheet)this, row, column, row, column);
        }

        internal void Write(XmlWriter writer)
        {
            writer.WriteStartElement("Worksheet", _Workbook.SS);
            writer.WriteAttributeString("Name", _Workbook.SS, name);
            writer.WriteStartElement("Table", _Workbook.SS);
            foreach (var row in cells.GroupBy(c => c.Key.Item1))
            {
                writer.WriteStartElement("Row", _Workbook.SS);
                writer.WriteAttributeString("Index", _Workbook.SS, row.Key.ToString(CultureInfo.InvariantCulture));
                foreach (var cell in row)
                {
                    if (Merges.Any(m => row.Key >= m[0] && row.Key <= m[2] && cell.Key.Item2 >= m[1] && cell.Key.Item2 <= m[3] && (row.Key != m[0] || cell.Key.Item2 != m[1])))
                    {
                        continue; // covered by a merged area: only its first cell is kept, as in Excel
                    }
                    writer.WriteStartElement("Cell", _Workbook.SS);
                    writer.WriteAttributeString("Index", _Workbook.SS, cell.Key.Item2.ToString(CultureInfo.InvariantCulture));
                    int[] merge = Merges.FirstOrDefault(m => m[0] == row.Key && m[1] == cell.Key.Item2);
                    if (merge != null)
                    {
                        if (merge[3] > merge[1]) writer.WriteAttributeString("MergeAcross", _Workbook.SS, (merge[3] - merge[1]).ToString(CultureInfo.InvariantCulture));
                        if (merge[2] > merge[0]) writer.WriteAttributeString("MergeDown", _Workbook.SS, (merge[2] - merge[0]).ToString(CultureInfo.InvariantCulture));
                    }
                    if (cell.Value[1] != null)
                    {
                        writer.WriteAttributeString("Formula", _Workbook.SS, (string)cell.Value[1]);
                    }
                    object value = cell.Value[0];
                    if (value != null && !(value is DBNull))
                    {
                        bool number = value is decimal || value is int || value is long || value is double || value is float;
                        writer.WriteStartElement("Data", _Workbook.SS);
                        writer.WriteAttributeString("Type", _Workbook.SS, number ? "Number" : "String");
                        writer.WriteString(Convert.ToString(value, CultureInfo.InvariantCulture));
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }

    public class Worksheet : _Worksheet
    {
        internal Worksheet(Workbook book, string name) : base(book, name)
        {
        }
    }

    public class Borders
    {
        public XlLineStyle LineStyle { get; set; }
        public int Weight { get; set; }
    }

    /// <summary>A block of cells of one sheet, from (Row, Column) to (LastRow, LastColumn).</summary>
    public class Range
    {
        private readonly Worksheet sheet;
        internal readonly int Row, Column, LastRow, LastColumn;

        internal Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            this.sheet = sheet;
            Row = row;
            Column = column;
            LastRow = lastRow;
            LastColumn = lastColumn;
            Borders = new Borders();
        }

        /// <summary>Gets the cell at (row, column) of this range, counted from 1, or sets its value.</summary>
        public object this[object row, object column]
        {
            get
            {
                int r = Row + Convert.ToInt32(row) - 1, c = Column + Convert.ToInt32(column) - 1;
                return new Range(sheet, r, c, r, c);
            }
            set
            {
                ((Range)this[row, column]).Value2 = value;
            }
        }

        /// <summary>Fills every cell of the range with the value.</summary>
        public object Value2
        {
            // Value2 can only be set here, unlike Excel, where it can also be read.
            set { ForEachCell((r, c) => sheet.SetCell(r, c, value, null)); }
        }

        public void set_Value(object rangeValueDataType, object value)
        {
            Value2 = value;
        }

        public object Formula
        {
            set { ForEachCell((r, c) => sheet.SetCell(r, c, null, ToR1C1(Convert.ToString(value, CultureInfo.InvariantCulture), r, c))); }
        }

        /// <summary>
        /// The file keeps formulas in R1C1 form: A1 references ("=L5*0.4" in R5) become references relative to the cell
        /// ("=RC[-6]*0.4"), so that they move with it when rows are inserted or deleted, as in Excel.
        /// </summary>
        private string ToR1C1(string formula, int row, int column)
        {
            return Regex.Replace(formula, @"\b[A-Z]{1,3}[0-9]+\b", m =>
            {
                Range cell = sheet.get_Range(m.Value, null);
                int r = cell.Row - row, c = cell.Column - column;
                return "R" + (r == 0 ? string.Empty : "[" + r + "]") + "C" + (c == 0 ? string.Empty : "[" + c + "]");
            });
        }

        public Range EntireRow
        {
            get { return new Range(sheet, Row, 1, LastRow, int.MaxValue); }
        }

        public Range EntireColumn
        {
            get { return new Range(sheet, 1, Column, int.MaxValue, LastColumn); }
        }

        /// <summary>
        /// Borders, NumberFormatLocal and the alignments are only kept on this Range object and are
        /// never written to the file, so unlike Excel they leave no formatting.
        /// </summary>
        public Borders Borders { get; }
        public string NumberFormatLocal { get; set; }
        public XlHAlign HorizontalAlignment { get; set; }
        public XlVAlign VerticalAlignment { get; set; }

        /// <summary>
        /// MergeCells is write-only here. Setting it false removes only a merge whose top-left
        /// corner is this range's own, while Excel unmerges the merged areas the range covers.
        /// </summary>
        public bool MergeCells
        {
            set
            {
                sheet.Merges.RemoveAll(m => m[0] == Row && m[1] == Column);
                if (value)
                {
                    sheet.Merges.Add(new[] { Row, Column, LastRow, LastColumn });
                }
            }
        }

        /// <summary>Inserts as many rows as the range has above it, moving the rows below down.</summary>
        public void Insert(XlDirection shift, object copyOrigin)
        {
            // shift and copyOrigin are ignored, so whole rows always move down, whereas Excel, for
            // a range short of entire rows, shifts only the range's own cells.
            sheet.ShiftRows(Row, LastRow - Row + 1);
        }

        /// <summary>Deletes the rows of the range, moving the rows below up.</summary>
        public void Delete(XlDirection shift)
        {
            // shift is ignored and whole rows are removed, whereas Excel, for a range short of
            // entire rows, deletes and shifts only the range's own cells.
            foreach (var key in sheet.cells.Keys.Where(k => k.Item1 >= Row && k.Item1 <= LastRow).ToList())
            {
                sheet.cells.Remove(key);
            }
            sheet.Merges.RemoveAll(m => m[0] >= Row && m[0] <= LastRow);
            sheet.ShiftRows(LastRow + 1, Row - LastRow - 1);
        }

        public void ClearContents()
        {
            foreach (var key in sheet.cells.Keys.Where(Contains).ToList())
            {
                sheet.cells.Remove(key);
            }
        }

        /// <summary>Column widths are left to the program that opens the file.</summary>
        public void AutoFit()
        {
        }

        private bool Contains(Tuple<int, int> key)
        {
            return key.Item1 >= Row && key.Item1 <= LastRow && key.Item2 >= Column && key.Item2 <= LastColumn;
        }

        private void ForEachCell(Action<int, int> action)
        {
            for (int r = Row; r <= LastRow; r++)
            {
                for (int c = Column; c <= LastColumn; c++)
                {
                    action(r, c);
                }
            }
        }
    }
}
