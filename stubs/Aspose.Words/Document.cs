// Stand-in for Aspose.Words (a paid library that no registry serves): the document, its section, the builder and
// the licence, over DocumentFormat.OpenXml. There is no layout engine: PageCount is an estimate.
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public class Document : CompositeNode
    {
        private static uint lastShapeId = 1000;
        private readonly MemoryStream stream = new MemoryStream();
        private readonly WordprocessingDocument package;

        // A blank document: one section (Letter, one-inch margins) and an empty body.
        public Document() : this(new MemoryStream(Blank())) { }

        public Document(string fileName) : this(new MemoryStream(File.ReadAllBytes(fileName))) { }

        public Document(Stream stream) : base(null, null)
        {
            stream.CopyTo(this.stream);
            package = WordprocessingDocument.Open(this.stream, true);
            El = Main.Document;
        }

        internal MainDocumentPart Main => package.MainDocumentPart;

        public Section FirstSection => new Section(this, Main.Document.Body);

        /// <summary>
        /// This returns the same object as FirstSection, one section that spans the whole body.
        /// Aspose.Words returns the document's last section, which is a different section in a file
        /// that has several.
        /// </summary>
        public Section LastSection => FirstSection;

        // Lines of about 6 points a character and 14 points high, pictures at their height, a table row as high as its
        // highest cell, against the page height between the margins.
        public int PageCount
        {
            // This is only an estimate from text length, picture heights and row heights.
            // Aspose.Words counts pages with its layout engine, so the two counts can differ for
            // the same file.
            get
            {
                var setup = FirstSection.PageSetup;
                double height = Height(Main.Document.Body, setup.PageWidth - setup.LeftMargin - setup.RightMargin);
                return Math.Max(1, (int)Math.Ceiling(height / (setup.PageHeight - setup.TopMargin - setup.BottomMargin)));
            }
        }

        private static double Height(OpenXmlElement e, double width)
        {
            if (e is W.Paragraph)
                return Math.Max(1, Math.Ceiling(e.InnerText.Length * 6 / width)) * 14 + e.Descendants<DW.Extent>().Sum(x => x.Cy / 12700.0);
            if (e is W.Table)
                return e.Elements<W.TableRow>().Sum(r => r.Elements<W.TableCell>().Select(c => Height(c, Width(c) ?? width / r.Elements<W.TableCell>().Count())).DefaultIfEmpty(0).Max());
            return e.ChildElements.Sum(c => Height(c, width));
        }

        private static double? Width(W.TableCell cell)
        {
            var w = cell.TableCellProperties?.TableCellWidth;
            return w?.Type?.Value == W.TableWidthUnitValues.Dxa && double.TryParse(w.Width, out var twips) && twips > 0 ? twips / 20 : (double?)null;
        }

        public Node ImportNode(Node srcNode, bool isImportChildren) => ImportNode(srcNode, isImportChildren, ImportFormatMode.UseDestinationStyles);

        // A copy owned by this document; the pictures that it shows come along.
        public Node ImportNode(Node srcNode, bool isImportChildren, ImportFormatMode importFormatMode)
        {
            // importFormatMode is not used here: style references are copied as they stand and no
            // styles are brought over. Aspose.Words instead either maps them to the destination's
            // styles or keeps the source formatting, as the mode asks.
            var copy = srcNode.El.CloneNode(isImportChildren);
            var source = srcNode.Document.Main;
            foreach (var blip in copy.Descendants<A.Blip>().Where(b => b.Embed != null && source != Main))
            {
                if (!(source.Parts.FirstOrDefault(p => p.RelationshipId == blip.Embed).OpenXmlPart is ImagePart image)) continue;
                var added = Main.AddImagePart(image.ContentType);
                using (var data = image.GetStream()) added.FeedData(data);
                blip.Embed = Main.GetIdOfPart(added);
            }
            foreach (var properties in copy.Descendants<DW.DocProperties>()) properties.Id = ++lastShapeId;
            return Wrap(this, copy);
        }

        /// <summary>
        /// This always writes docx, whatever the extension of fileName. Aspose.Words picks the save
        /// format from that extension.
        /// </summary>
        public void Save(string fileName) => File.WriteAllBytes(fileName, ToBytes());

        public void Save(Stream stream, SaveFormat saveFormat)
        {
            var bytes = ToBytes();
            stream.Write(bytes, 0, bytes.Length);
        }

        // Before saving, what Word needs of a file: a paragraph in every cell, a grid in every table (from its row of most
        // cells), a paragraph last.
        private byte[] ToBytes()
        {
            var body = Main.Document.Body;
            foreach (var cell in body.Descendants<W.TableCell>().Where(c => !c.Elements<W.Paragraph>().Any()).ToList())
                cell.AppendChild(new W.Paragraph());
            foreach (var table in body.Descendants<W.Table>().ToList())
            {
                if (table.GetFirstChild<W.TableProperties>() == null) table.PrependChild(new W.TableProperties());
                var grid = table.GetFirstChild<W.TableGrid>() ?? table.GetFirstChild<W.TableProperties>().InsertAfterSelf(new W.TableGrid());
                if (!grid.Any())
                    foreach (var cell in table.Elements<W.TableRow>().OrderByDescending(r => r.Elements<W.TableCell>().Count()).First().Elements<W.TableCell>())
                        grid.AppendChild(new W.GridColumn { Width = ((int)((Width(cell) ?? 50) * 20)).ToString() });
            }
            if (body.ChildElements.LastOrDefault(IsContent) is W.Table) FirstSection.Body.AppendChild(new Paragraph(this));
            Main.Document.Save();
            package.Save();
            return stream.ToArray();
        }

        /// <summary>
        /// The body holds only section properties and no paragraph, while a new Aspose.Words
        /// document has one empty paragraph. DocumentBuilder's constructor appends a paragraph when
        /// it finds none.
        /// </summary>
        private static byte[] Blank()
        {
            using (var ms = new MemoryStream())
            {
                using (var doc = WordprocessingDocument.Create(ms, WordprocessingDocumentType.Document))
                    doc.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.SectionProperties(
                        new W.PageSize { Width = 12240, Height = 15840 },
                        new W.PageMargin { Top = 1440, Bottom = 1440, Left = 1440, Right = 1440, Header = 720, Footer = 720, Gutter = 0 })));
                return ms.ToArray();
            }
        }
    }

    public class Section : CompositeNode
    {
        internal Section(Document doc, OpenXmlElement body) : base(doc, body) { }

        public Body Body => new Body(Document, El);

        public PageSetup PageSetup => new PageSetup(El.Elements<W.SectionProperties>().LastOrDefault());
    }

    public class Body : CompositeNode
    {
        public Body(Document doc) : base(doc, new W.Body()) { }

        internal Body(Document doc, OpenXmlElement el) : base(doc, el) { }

        public NodeCollection<Tables.Table> Tables => Children<Tables.Table>();
    }

    // Sizes in points, from the section's w:pgSz and w:pgMar (Letter and one inch where the file says nothing).
    public class PageSetup
    {
        private readonly W.SectionProperties section;

        internal PageSetup(W.SectionProperties section) { this.section = section; }

        private W.PageSize Size => section?.GetFirstChild<W.PageSize>();
        private W.PageMargin Margin => section?.GetFirstChild<W.PageMargin>();

        public double PageWidth => (Size?.Width?.Value ?? 12240) / 20.0;
        public double PageHeight => (Size?.Height?.Value ?? 15840) / 20.0;
        public double LeftMargin => (Margin?.Left?.Value ?? 1440) / 20.0;
        public double RightMargin => (Margin?.Right?.Value ?? 1440) / 20.0;
        public double TopMargin => (Margin?.Top?.Value ?? 1440) / 20.0;
        public double BottomMargin => (Margin?.Bottom?.Value ?? 1440) / 20.0;
    }

    public class NodeImporter
    {
        private readonly Document destination;
        private readonly ImportFormatMode mode;

        /// <summary>
        /// srcDoc is ignored here, and each call is a plain Document.ImportNode. Aspose.Words keeps
        /// the style and list mapping between the two documents across calls.
        /// </summary>
        public NodeImporter(Document srcDoc, Document dstDoc, ImportFormatMode importFormatMode)
        {
            destination = dstDoc;
            mode = importFormatMode;
        }

        public Node ImportNode(Node srcNode, bool isImportChildren) => destination.ImportNode(srcNode, isImportChildren, mode);
    }

    // No licence can be had here: every key is refused, and the program runs unlicensed.
    public class License
    {
        /// <summary>
        /// Aspose.Words applies a valid licence here and throws only for an invalid one.
        /// </summary>
        public void SetLicense(Stream stream) => throw new InvalidOperationException("The licence is refused: this stand-in takes no key.");
    }

    public class Font
    {
        private double? size;

        public bool Bold { get; set; }

        public double Size { get => size ?? 12; set => size = value; }

        internal W.RunProperties ToRunProperties()
        {
            var properties = new W.RunProperties();
            if (Bold) properties.Bold = new W.Bold();
            if (size != null) properties.FontSize = new W.FontSize { Val = ((int)(size * 2)).ToString() };
            return properties;
        }
    }

    // The current paragraph's spacing, in points; a new paragraph of the builder takes it over.
    public class ParagraphFormat
    {
        private readonly DocumentBuilder builder;

        internal ParagraphFormat(DocumentBuilder builder) { this.builder = builder; }

        private W.SpacingBetweenLines Spacing
        {
            get
            {
                var paragraph = (W.Paragraph)builder.CurrentParagraph.El;
                var properties = paragraph.ParagraphProperties ?? (paragraph.ParagraphProperties = new W.ParagraphProperties());
                return properties.SpacingBetweenLines ?? (properties.SpacingBetweenLines = new W.SpacingBetweenLines());
            }
        }

        public double SpaceBefore { get => Points(Spacing.Before); set => Spacing.Before = Twips(value); }

        public double SpaceAfter { get => Points(Spacing.After); set => Spacing.After = Twips(value); }

        // As the real model's rule "multiple": 12 points is a single line.
        public double LineSpacing
        {
            get => Points(Spacing.Line);
            set
            {
                Spacing.Line = Twips(value);
                Spacing.LineRule = W.LineSpacingRuleValues.Auto;
            }
        }

        private static double Points(StringValue twips) => double.Parse(twips?.Value ?? "0") / 20;

        private static string Twips(double points) => ((int)(points * 20)).ToString();
    }

    public class DocumentBuilder
    {
        public DocumentBuilder(Document doc)
        {
            Document = doc;
            var body = doc.FirstSection.Body;
            CurrentParagraph = body.GetChildNodes(NodeType.Paragraph, false).FirstOrDefault() as Paragraph
                ?? (Paragraph)body.AppendChild(new Paragraph(doc));
        }

        public Document Document { get; }

        public Font Font { get; } = new Font();

        public ParagraphFormat ParagraphFormat => new ParagraphFormat(this);

        public Paragraph CurrentParagraph { get; private set; }

        // To the body's last paragraph; a body that ends with a table gets a new one after it.
        public void MoveToDocumentEnd()
        {
            var body = Document.FirstSection.Body;
            CurrentParagraph = body.ChildNodes.LastOrDefault() as Paragraph ?? (Paragraph)body.AppendChild(new Paragraph(Document));
        }

        public void Write(string text)
        {
            if (text.Length == 0) return;
            var run = new Run(Document, text);
            run.El.PrependChild(Font.ToRunProperties());
            CurrentParagraph.AppendChild(run);
        }

        public void Writeln(string text)
        {
            Write(text);
            var paragraph = new Paragraph(Document);
            var properties = CurrentParagraph.El.GetFirstChild<W.ParagraphProperties>();
            if (properties != null) paragraph.El.AppendChild(properties.CloneNode(true));
            CurrentParagraph = (Paragraph)CurrentParagraph.ParentNode.InsertAfter(paragraph, CurrentParagraph);
        }

        // A table or paragraph goes before the current paragraph, anything else into it.
        public Node InsertNode(Node node)
        {
            if (node is Paragraph || node is Tables.Table)
            {
                CompositeNode.Detach(node, CurrentParagraph);
                CurrentParagraph.El.InsertBeforeSelf(node.El);
            }
            else CurrentParagraph.AppendChild(node);
            return node;
        }
    }
}
