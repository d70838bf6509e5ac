// Stand-in for Microsoft.Office.Interop.Excel (Excel automation; Excel is a host program that is not here): a plain
// Excel over ClosedXML, with only the members that the program calls. Rows, columns and sheets count from 1.
using System.Globalization;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlLineStyle { xlContinuous = 1 }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit() { }
    }

    public class Workbooks
    {
        public Workbook Open(string Filename) => new Workbook(new XLWorkbook(Filename));
    }

    public interface _Workbook
    {
        Sheets Worksheets { get; }

        void Save();

        void Close(object SaveChanges = null);
    }

    public class Workbook : _Workbook
    {
        private readonly XLWorkbook book;

        internal Workbook(XLWorkbook book) { this.book = book; }

        public Sheets Worksheets => new Sheets(book);

        public void Save() => book.Save();

        // What was not saved is dropped.
        public void Close(object SaveChanges = null) => book.Dispose();
    }

    public class Sheets
    {
        private readonly XLWorkbook book;

        internal Sheets(XLWorkbook book) { this.book = book; }

        public object this[object Index] => new Worksheet(book.Worksheet((int)Index));
    }

    public interface _Worksheet
    {
        Range Cells { get; }

        Range get_Range(object Cell1, object Cell2 = null);
    }

    public class Worksheet : _Worksheet
    {
        private readonly IXLWorksheet sheet;

        internal Worksheet(IXLWorksheet sheet) { this.sheet = sheet; }

        public Range Cells => new Range(sheet.Range(1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber));

        // "A3:D57", or "A3" with a second corner; a second argument that is not text (Missing.Value) is left out.
        public Range get_Range(object Cell1, object Cell2 = null) =>
            new Range(Cell2 is string corner ? sheet.Range((string)Cell1 + ":" + corner) : sheet.Range((string)Cell1));
    }

    public class Range
    {
        private readonly IXLRange range;

        internal Range(IXLRange range) { this.range = range; }

        public Range Cells => this;

        // As Excel stores a typed value: "'" before it keeps it as text, a number given as text becomes a number.
        public object this[object RowIndex, object ColumnIndex]
        {
            get => new Range(range.Cell((int)RowIndex, (int)ColumnIndex).AsRange());
            set
            {
                var cell = range.Cell((int)RowIndex, (int)ColumnIndex);
                var text = System.Convert.ToString(value, CultureInfo.InvariantCulture);
                if (text.StartsWith("'")) cell.SetValue(text.Substring(1)).DataType = XLDataType.Text;
                else if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number)) cell.SetValue(number);
                else cell.SetValue(text).DataType = XLDataType.Text;
            }
        }

        public Borders Borders => new Borders(range);

        public Interior Interior => new Interior(range);
    }

    public class Borders
    {
        private readonly IXLRange range;

        internal Borders(IXLRange range) { this.range = range; }

        // Continuous is a thin line around every cell of the range.
        public object LineStyle
        {
            get => range.FirstCell().Style.Border.TopBorder == XLBorderStyleValues.Thin ? XlLineStyle.xlContinuous : (object)null;
            set
            {
                var style = value is XlLineStyle.xlContinuous ? XLBorderStyleValues.Thin : XLBorderStyleValues.None;
                range.Style.Border.OutsideBorder = style;
                range.Style.Border.InsideBorder = style;
            }
        }
    }

    public class Interior
    {
        private readonly IXLRange range;

        internal Interior(IXLRange range) { this.range = range; }

        public object Color
        {
            get => range.Style.Fill.BackgroundColor.Color;
            set => range.Style.Fill.BackgroundColor = XLColor.FromColor((System.Drawing.Color)value);
        }
    }
}
