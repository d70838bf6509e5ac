// Stand-in for Aspose.Words (a paid library that no registry serves): tables, rows and cells over the file's
// w:tbl, w:tr and w:tc elements.
using System.Drawing;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words.Tables
{
    public class Table : CompositeNode
    {
        public Table(Document doc) : base(doc, new W.Table(new W.TableProperties(new W.TableWidth { Width = "0", Type = W.TableWidthUnitValues.Auto }), new W.TableGrid())) { }

        internal Table(Document doc, OpenXmlElement el) : base(doc, el) { }

        public NodeCollection<Row> Rows => Children<Row>();

        public Row FirstRow => GetChild(NodeType.Row, 0, false) as Row;
    }

    public class Row : CompositeNode
    {
        public Row(Document doc) : base(doc, new W.TableRow()) { }

        internal Row(Document doc, OpenXmlElement el) : base(doc, el) { }

        public NodeCollection<Cell> Cells => Children<Cell>();
    }

    // A new cell has no paragraph until one is added (saving adds an empty one).
    public class Cell : CompositeNode
    {
        public Cell(Document doc) : base(doc, new W.TableCell()) { }

        internal Cell(Document doc, OpenXmlElement el) : base(doc, el) { }

        public NodeCollection<Paragraph> Paragraphs => Children<Paragraph>();

        public Paragraph FirstParagraph => GetChild(NodeType.Paragraph, 0, false) as Paragraph;

        public CellFormat CellFormat => new CellFormat((W.TableCell)El);
    }

    public class CellFormat
    {
        private readonly W.TableCell cell;

        internal CellFormat(W.TableCell cell) { this.cell = cell; }

        internal W.TableCellProperties Properties => cell.TableCellProperties ?? (cell.TableCellProperties = new W.TableCellProperties());

        // In points (the file keeps twentieths of a point).
        public double Width
        {
            get => double.TryParse(Properties.TableCellWidth?.Width?.Value, out var twips) ? twips / 20 : 0;
            set => Properties.TableCellWidth = new W.TableCellWidth { Width = ((int)(value * 20)).ToString(), Type = W.TableWidthUnitValues.Dxa };
        }

        public Shading Shading => new Shading(this);
    }

    public class Shading
    {
        private readonly CellFormat format;

        internal Shading(CellFormat format) { this.format = format; }

        public Color BackgroundPatternColor
        {
            get => format.Properties.Shading?.Fill == null ? Color.Empty : ColorTranslator.FromHtml("#" + format.Properties.Shading.Fill.Value);
            set => format.Properties.Shading = new W.Shading { Val = W.ShadingPatternValues.Clear, Color = "auto", Fill = $"{value.R:X2}{value.G:X2}{value.B:X2}" };
        }
    }
}
