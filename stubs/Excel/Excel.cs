// Stand-in for Microsoft.Office.Interop.Excel (Excel's COM object model, not served by any registry here): a
// working replacement that hands on to the served ClosedXML package to open, read, write and save real .xlsx
// files, for the members that the callers use. These are plain objects, not COM objects: Marshal.ReleaseComObject
// throws ArgumentException on them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlHAlign { xlHAlignRight }

    public enum XlPlatform { xlWindows }

    public class Application
    {
        internal Workbook ActiveWorkbook;

        public bool Visible { get; set; }

        public Workbooks Workbooks { get; }

        public Application() { Workbooks = new Workbooks(this); }

        /// <summary>The first sheet of the workbook last opened or added.</summary>
        public dynamic ActiveSheet => ActiveWorkbook?.Worksheets[1];

        public void Quit()
        {
            foreach (var book in Workbooks.Open_.ToList()) book.Close();
        }
    }

    public class Workbooks
    {
        private readonly Application application;
        internal readonly List<Workbook> Open_ = new List<Workbook>();

        internal Workbooks(Application application) { this.application = application; }

        /// <summary>Opens an .xlsx file; the other arguments of Excel's Open change nothing here.</summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null, object Editable = null,
            object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
            => Keep(new Workbook(new XLWorkbook(Filename), Filename));

        /// <summary>A new workbook with one empty sheet.</summary>
        public Workbook Add(object Template = null)
        {
            var book = new XLWorkbook();
            book.Worksheets.Add("Sheet1");
            return Keep(new Workbook(book, null));
        }

        private Workbook Keep(Workbook book)
        {
            book.Owner = this;
            Open_.Add(book);
            application.ActiveWorkbook = book;
            return book;
        }
    }

    public class _Workbook
    {
        internal readonly XLWorkbook Book;
        internal Workbooks Owner;
        private string path;

        internal _Workbook(XLWorkbook book, string path)
        {
            Book = book;
            this.path = path;
            Worksheets = new Sheets(this);
        }

        public Sheets Worksheets { get; }

        public Sheets Sheets => Worksheets;

        public void Save() => Book.SaveAs(path);

        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null)
        {
            path = (string)Filename;
            Book.SaveAs(path);
        }

        /// <summary>Saves first only when SaveChanges is true (or non-zero).</summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            if (SaveChanges != null && SaveChanges != Missing.Value && Convert.ToBoolean(SaveChanges))
            {
                if (Filename is string name) SaveAs(name); else Save();
            }
            Owner?.Open_.Remove((Workbook)this);
            Book.Dispose();
        }
    }

    public class Workbook : _Workbook
    {
        internal Workbook(XLWorkbook book, string path) : base(book, path) { }
    }

    public class Sheets
    {
        private readonly _Workbook book;
        private readonly Dictionary<IXLWorksheet, Worksheet> sheets = new Dictionary<IXLWorksheet, Worksheet>();

        internal Sheets(_Workbook book) { this.book = book; }

        /// <summary>A sheet by its position (from 1) or by its name.</summary>
        [System.Runtime.CompilerServices.IndexerName("Sheet")]
        public dynamic this[object Index] => get_Item(Index);

        public dynamic get_Item(object Index)
        {
            var sheet = Index is string name ? book.Book.Worksheet(name) : book.Book.Worksheet(Convert.ToInt32(Index));
            if (!sheets.TryGetValue(sheet, out Worksheet result)) sheets[sheet] = result = new Worksheet(sheet);
            return result;
        }
    }

    public class _Worksheet
    {
        internal readonly IXLWorksheet Sheet;

        internal _Worksheet(IXLWorksheet sheet) { Sheet = sheet; }

        /// <summary>All cells of the sheet, indexed from A1.</summary>
        public Range Cells => new Range(Sheet, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber, Range.Kind.Cells);

        public Range Columns => new Range(Sheet, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber, Range.Kind.Columns);

        /// <summary>From the first to the last cell in use (a value or a format); A1 on an empty sheet.</summary>
        public Range UsedRange
        {
            get
            {
                var used = Sheet.RangeUsed(XLCellsUsedOptions.All);
                if (used == null) return new Range(Sheet, 1, 1, 1, 1, Range.Kind.Cells);
                var first = used.RangeAddress.FirstAddress;
                var last = used.RangeAddress.LastAddress;
                return new Range(Sheet, first.RowNumber, first.ColumnNumber, last.RowNumber, last.ColumnNumber, Range.Kind.Cells);
            }
        }

        /// <summary>Range["A1", "F1"] and Range["B2"].</summary>
        public Range Range => Cells;

        public Range get_Range(object Cell1, object Cell2 = null) => Cells[Cell1, Cell2];
    }

    public class Worksheet : _Worksheet
    {
        internal Worksheet(IXLWorksheet sheet) : base(sheet) { }
    }

    public class Range
    {
        internal enum Kind { Cells, Rows, Columns }

        private readonly IXLWorksheet sheet;
        private readonly int row1, column1, row2, column2;
        private readonly Kind kind;

        internal Range(IXLWorksheet sheet, int row1, int column1, int row2, int column2, Kind kind)
        {
            this.sheet = sheet;
            this.row1 = row1;
            this.column1 = column1;
            this.row2 = row2;
            this.column2 = column2;
            this.kind = kind;
        }

        /// <summary>[row, column] counted from this range's first cell (1 is the first); ["A1", "F1"] the cells between
        /// two addresses; [n] alone the n-th row, column or cell. Setting it sets the value.</summary>
        public dynamic this[object RowIndex, object ColumnIndex = null]
        {
            get
            {
                if (ColumnIndex == Missing.Value) ColumnIndex = null;
                if (RowIndex is string address)
                {
                    var a = sheet.Cell(address).Address;
                    var b = ColumnIndex is string address2 ? sheet.Cell(address2).Address : a;
                    return new Range(sheet, Math.Min(a.RowNumber, b.RowNumber), Math.Min(a.ColumnNumber, b.ColumnNumber),
                        Math.Max(a.RowNumber, b.RowNumber), Math.Max(a.ColumnNumber, b.ColumnNumber), Kind.Cells);
                }
                int n = Convert.ToInt32(RowIndex);
                if (ColumnIndex == null && kind == Kind.Columns)
                    return new Range(sheet, row1, column1 + n - 1, row2, column1 + n - 1, Kind.Columns);
                if (ColumnIndex == null && kind == Kind.Rows)
                    return new Range(sheet, row1 + n - 1, column1, row1 + n - 1, column2, Kind.Rows);
                int row = ColumnIndex == null ? row1 + (n - 1) / Width : row1 + n - 1;
                int column = ColumnIndex == null ? column1 + (n - 1) % Width : column1 + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(sheet, row, column, row, column, Kind.Cells);
            }
            set { ((Range)this[RowIndex, ColumnIndex]).Value2 = value; }
        }

        private int Width => column2 - column1 + 1;

        public Range Cells => new Range(sheet, row1, column1, row2, column2, Kind.Cells);

        public Range Rows => new Range(sheet, row1, column1, row2, column2, Kind.Rows);

        public Range EntireRow => new Range(sheet, row1, 1, row2, XLHelper.MaxColumnNumber, Kind.Rows);

        public int Count => kind == Kind.Rows ? row2 - row1 + 1 : kind == Kind.Columns ? Width : (row2 - row1 + 1) * Width;

        private IXLCell First => sheet.Cell(row1, column1);

        /// <summary>The first cell's value: null, a string, a double (dates as their serial number) or a bool.</summary>
        public dynamic Value2
        {
            get
            {
                var v = First.Value;
                return v.Type == XLDataType.DateTime ? v.GetDateTime().ToOADate()
                    : v.Type == XLDataType.TimeSpan ? v.GetTimeSpan().TotalDays : Plain(v);
            }
            set { SetValue(value); }
        }

        /// <summary>As Value2, but dates as DateTime.</summary>
        public dynamic Value
        {
            get
            {
                var v = First.Value;
                return v.Type == XLDataType.DateTime ? v.GetDateTime() : v.Type == XLDataType.TimeSpan ? v.GetTimeSpan().TotalDays : Plain(v);
            }
            set { SetValue(value); }
        }

        private static object Plain(XLCellValue v)
        {
            switch (v.Type)
            {
                case XLDataType.Blank: return null;
                case XLDataType.Boolean: return v.GetBoolean();
                case XLDataType.Number: return v.GetNumber();
                case XLDataType.Text: return v.GetText();
                default: return v.ToString();
            }
        }

        /// <summary>Every cell of the range gets the value; a text that reads as a number is stored as that number, as
        /// Excel does with a typed entry.</summary>
        private void SetValue(object value)
        {
            XLCellValue v = value is string s && double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out double d) ? d
                : value == null ? Blank.Value : XLCellValue.FromObject(value, CultureInfo.CurrentCulture);
            foreach (var cell in sheet.Range(row1, column1, row2, column2).Cells(false)) cell.Value = v;
        }

        private IXLStyle Formats => kind == Kind.Rows && column1 == 1 && column2 == XLHelper.MaxColumnNumber ? sheet.Rows(row1, row2).Style
            : kind == Kind.Columns && row1 == 1 && row2 == XLHelper.MaxRowNumber ? sheet.Columns(column1, column2).Style
            : sheet.Range(row1, column1, row2, column2).Style;

        public double ColumnWidth
        {
            get => sheet.Column(column1).Width;
            set => sheet.Columns(column1, column2).Width = value;
        }

        public Colored Interior => new Colored(c => Formats.Fill.BackgroundColor = c);

        /// <summary>Setting the colour draws thin borders round and inside the range in it.</summary>
        public Colored Borders => new Colored(c => Formats.Border.SetOutsideBorder(XLBorderStyleValues.Thin).Border.SetOutsideBorderColor(c)
            .Border.SetInsideBorder(XLBorderStyleValues.Thin).Border.SetInsideBorderColor(c));

        public RangeFont Font => new RangeFont(this);

        public RangeStyle Style => new RangeStyle(this);

        public class Colored
        {
            private readonly Action<XLColor> apply;

            internal Colored(Action<XLColor> apply) { this.apply = apply; }

            /// <summary>An OLE colour, as ColorTranslator.ToOle gives it.</summary>
            public int Color { set { apply(XLColor.FromColor(ColorTranslator.FromOle(value))); } }
        }

        public class RangeFont
        {
            private readonly Range range;

            internal RangeFont(Range range) { this.range = range; }

            public bool Bold
            {
                get => range.Formats.Font.Bold;
                set => range.Formats.Font.Bold = value;
            }
        }

        public class RangeStyle
        {
            private readonly Range range;

            internal RangeStyle(Range range) { this.range = range; }

            public XlHAlign HorizontalAlignment
            {
                set => range.Formats.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;
            }
        }
    }
}
