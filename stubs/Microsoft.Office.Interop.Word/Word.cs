// Stand-in for Microsoft.Office.Interop.Word (Word automation; Word is a host program that is not here): a plain
// Word whose documents are those of the Aspose.Words stand-in. Only the members that the program calls; tables and
// cells count from 1, a cell's text ends with "\r\a", and the selection of the active document is moved only to its end.
using System.Linq;
using AW = Aspose.Words;

namespace Microsoft.Office.Interop.Word
{
    public enum WdLineSpacing { wdLineSpaceSingle = 0 }

    public enum WdUnits { wdStory = 6 }

    public class Application
    {
        public Application() { Documents = new Documents(this); }

        public Documents Documents { get; }

        public Selection Selection { get; internal set; }

        public void Quit() { }
    }

    public class Documents
    {
        private readonly Application application;

        internal Documents(Application application) { this.application = application; }

        public Document Open(string FileName) => new Document(application, new AW.Document(FileName));

        public Document Add() => new Document(application, new AW.Document());
    }

    public class Document
    {
        internal readonly AW.Document Doc;

        internal Document(Application application, AW.Document doc)
        {
            Application = application;
            Doc = doc;
            Activate();
        }

        public Application Application { get; }

        /// <summary>
        /// Only the first section's tables are listed here, whereas Word lists the tables of the
        /// whole document.
        /// </summary>
        public Tables Tables => new Tables(Doc.FirstSection.Body.Tables.ToArray());

        public AW.PageSetup PageSetup => Doc.FirstSection.PageSetup;

        /// <summary>
        /// Each call here starts a new selection at the start of the document, so an earlier
        /// position is lost. In Word, a document keeps its own selection when it is activated
        /// again.
        /// </summary>
        public void Activate() => Application.Selection = new Selection(new AW.DocumentBuilder(Doc));

        public void SaveAs2(string FileName) => Doc.Save(FileName);

        /// <summary>
        /// Does nothing here, whereas Word closes the document.
        /// </summary>
        public void Close() { }
    }

    public class Tables
    {
        private readonly AW.Tables.Table[] tables;

        internal Tables(AW.Tables.Table[] tables) { this.tables = tables; }

        public int Count => tables.Length;

        public Table this[int Index] => new Table(tables[Index - 1]);
    }

    public class Table
    {
        private readonly AW.Tables.Table table;

        internal Table(AW.Tables.Table table) { this.table = table; }

        public Rows Rows => new Rows(table.Rows.ToArray());

        public Columns Columns => new Columns { Count = table.Rows.Max(r => r.Cells.Count) };

        public Range Range => new Range(table);

        public Cell Cell(int Row, int Column) => Rows[Row].Cells[Column];
    }

    public class Rows
    {
        private readonly AW.Tables.Row[] rows;

        internal Rows(AW.Tables.Row[] rows) { this.rows = rows; }

        public int Count => rows.Length;

        public Row this[int Index] => new Row(rows[Index - 1]);
    }

    public class Columns
    {
        public int Count { get; internal set; }
    }

    public class Row
    {
        internal Row(AW.Tables.Row row) { Cells = new Cells(row.Cells.ToArray()); }

        public Cells Cells { get; }
    }

    public class Cells
    {
        private readonly AW.Tables.Cell[] cells;

        internal Cells(AW.Tables.Cell[] cells) { this.cells = cells; }

        public int Count => cells.Length;

        public Cell this[int Index] => new Cell(cells[Index - 1]);
    }

    public class Cell
    {
        private readonly AW.Tables.Cell cell;

        internal Cell(AW.Tables.Cell cell) { this.cell = cell; }

        public Range Range => new Range(cell);

        public float Width
        {
            get => (float)cell.CellFormat.Width;
            set => cell.CellFormat.Width = value;
        }
    }

    public class Range
    {
        internal readonly AW.CompositeNode Node;

        internal Range(AW.CompositeNode node) { Node = node; }

        // Setting it keeps the first paragraph and the first run, with their formatting.
        public string Text
        {
            get
            {
                var text = Node.Range.Text;
                return text.EndsWith("\a") ? text.Substring(0, text.Length - 1) + "\r\a" : text;
            }
            set
            {
                var paragraph = (AW.Paragraph)Node.GetChild(AW.NodeType.Paragraph, 0, true) ?? new AW.Paragraph(Node.Document);
                var run = paragraph.Runs.FirstOrDefault() ?? new AW.Run(Node.Document, value);
                Node.RemoveAllChildren();
                paragraph.RemoveAllChildren();
                run.Text = value;
                Node.AppendChild(paragraph);
                paragraph.AppendChild(run);
            }
        }

        public InlineShapes InlineShapes => new InlineShapes(Node.GetChildNodes(AW.NodeType.Shape, true).Cast<AW.Drawing.Shape>().ToArray());

        // Setting it puts a copy of the given range's content, pictures included, in place of this range's content.
        public Range FormattedText
        {
            get => this;
            set
            {
                Node.RemoveAllChildren();
                foreach (var child in value.Node.ChildNodes) Node.AppendChild(Node.Document.ImportNode(child, true));
            }
        }
    }

    public class InlineShapes
    {
        private readonly AW.Drawing.Shape[] shapes;

        internal InlineShapes(AW.Drawing.Shape[] shapes) { this.shapes = shapes; }

        public int Count => shapes.Length;

        public InlineShape this[int Index] => new InlineShape { Width = (float)shapes[Index - 1].Width };
    }

    public class InlineShape
    {
        public float Width { get; internal set; }
    }

    public class Selection
    {
        private readonly AW.DocumentBuilder builder;

        internal Selection(AW.DocumentBuilder builder) { this.builder = builder; }

        public Font Font => new Font(builder.Font);

        public ParagraphFormat ParagraphFormat => new ParagraphFormat(builder.ParagraphFormat);

        /// <summary>
        /// Always gives 0 here, whereas Word gives the number of characters the selection moved.
        /// </summary>
        public int EndKey(WdUnits Unit)
        {
            builder.MoveToDocumentEnd();
            return 0;
        }

        public void TypeText(string Text) => builder.Write(Text);

        public void TypeParagraph() => builder.Writeln("");

        // Setting it inserts a copy of the range before the selection's paragraph.
        public Range FormattedText
        {
            set => builder.InsertNode(builder.Document.ImportNode(value.Node, true));
        }
    }

    public class Font
    {
        private readonly AW.Font font;

        internal Font(AW.Font font) { this.font = font; }

        public int Bold
        {
            // Bold text reads as 1 here, whereas Word gives -1 (True).
            get => font.Bold ? 1 : 0;
            set => font.Bold = value != 0;
        }
    }

    public class ParagraphFormat
    {
        private readonly AW.ParagraphFormat format;

        internal ParagraphFormat(AW.ParagraphFormat format) { this.format = format; }

        public float SpaceBefore
        {
            get => (float)format.SpaceBefore;
            set => format.SpaceBefore = value;
        }

        public float SpaceAfter
        {
            get => (float)format.SpaceAfter;
            set => format.SpaceAfter = value;
        }

        // Single spacing is 12 points of the stand-in's "multiple" line spacing.
        public WdLineSpacing LineSpacingRule
        {
            get => WdLineSpacing.wdLineSpaceSingle;
            // The given rule is ignored here and single spacing is always set, and reading always
            // reports single. Word applies and reports the rule that was set.
            set => format.LineSpacing = 12;
        }
    }
}
