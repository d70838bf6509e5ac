// Stand-in for Aspose.Words (a paid library that no registry serves): a small working docx document model over
// DocumentFormat.OpenXml, with only the members that the program calls. Each node wraps an element of the file,
// so what it does not touch keeps its own formatting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public enum NodeType { Any, Document, Section, Body, Table, Row, Cell, Paragraph, Run, Shape }

    public enum SaveFormat { Docx }

    public enum ImportFormatMode { UseDestinationStyles, KeepSourceFormatting }

    public class Node
    {
        internal OpenXmlElement El;
        private readonly Document document;

        internal Node(Document doc, OpenXmlElement el)
        {
            document = doc;
            El = el;
        }

        // A document is its own.
        public Document Document => document ?? (Document)this;

        public CompositeNode ParentNode => El.Parent == null ? null : Wrap(Document, El.Parent) as CompositeNode;

        public Range Range => new Range(this);

        public Node Clone(bool isCloneChildren) => Wrap(Document, El.CloneNode(isCloneChildren));

        public Node GetAncestor(NodeType ancestorType)
        {
            for (var e = El.Parent; e != null; e = e.Parent)
                if (ancestorType == NodeType.Document ? e == Document.El : TypeOf(e) == ancestorType)
                    return Wrap(Document, e);
            return null;
        }

        // Properties (w:pPr, w:tcPr, w:sectPr ...) and the table grid are not nodes, as in the real model.
        internal static bool IsContent(OpenXmlElement e) => !e.LocalName.EndsWith("Pr") && e.LocalName != "tblGrid" && e.LocalName != "tblPrEx";

        internal static NodeType TypeOf(OpenXmlElement e)
        {
            if (e is W.Table) return NodeType.Table;
            if (e is W.TableRow) return NodeType.Row;
            if (e is W.TableCell) return NodeType.Cell;
            if (e is W.Paragraph) return NodeType.Paragraph;
            if (e is W.Run) return NodeType.Run;
            if (e is W.Drawing) return NodeType.Shape;
            if (e is W.Body) return NodeType.Body;
            return e is W.Document ? NodeType.Document : NodeType.Any;
        }

        /// <summary>
        /// Each call builds a new wrapper, so ParentNode, ChildNodes and the like return a fresh
        /// object every time, except for the document itself. In Aspose.Words a node is one lasting
        /// object, so reference equality between two lookups of the same node holds there but not
        /// here.
        /// </summary>
        internal static Node Wrap(Document doc, OpenXmlElement e)
        {
            switch (TypeOf(e))
            {
                case NodeType.Table: return new Tables.Table(doc, e);
                case NodeType.Row: return new Tables.Row(doc, e);
                case NodeType.Cell: return new Tables.Cell(doc, e);
                case NodeType.Paragraph: return new Paragraph(doc, e);
                case NodeType.Run: return new Run(doc, e);
                case NodeType.Shape: return new Drawing.Shape(doc, e);
                case NodeType.Body: return new Body(doc, e);
                case NodeType.Document: return doc;
                default: return new CompositeNode(doc, e);
            }
        }
    }

    public class CompositeNode : Node
    {
        internal CompositeNode(Document doc, OpenXmlElement el) : base(doc, el) { }

        public NodeCollection ChildNodes => GetChildNodes(NodeType.Any, false);

        public Node FirstChild => ChildNodes.FirstOrDefault();

        public NodeCollection GetChildNodes(NodeType nodeType, bool isDeep)
        {
            var elements = isDeep ? El.Descendants() : El.ChildElements;
            return new NodeCollection(this, elements.Where(e => IsContent(e) && (nodeType == NodeType.Any || TypeOf(e) == nodeType)).Select(e => Wrap(Document, e)));
        }

        public Node GetChild(NodeType nodeType, int index, bool isDeep)
        {
            var nodes = GetChildNodes(nodeType, isDeep);
            // A negative index throws ArgumentOutOfRangeException here. Aspose.Words counts a
            // negative index from the end, with -1 as the last child.
            return index < nodes.Count ? nodes[index] : null;
        }

        // A node that has a parent is moved; the section properties stay last in a body.
        public Node AppendChild(Node newChild)
        {
            Detach(newChild, this);
            if (El.LastChild is W.SectionProperties last) last.InsertBeforeSelf(newChild.El);
            else El.AppendChild(newChild.El);
            return newChild;
        }

        public Node InsertAfter(Node newChild, Node refChild)
        {
            Detach(newChild, this);
            // A null refChild throws NullReferenceException here, after newChild has already been
            // removed from its old parent. Aspose.Words instead inserts newChild at the start of
            // the children.
            refChild.El.InsertAfterSelf(newChild.El);
            return newChild;
        }

        public void RemoveAllChildren()
        {
            foreach (var e in El.ChildElements.Where(IsContent).ToList()) e.Remove();
        }

        // As in the real model, a node goes only into the document that created or imported it.
        internal static void Detach(Node node, Node parent)
        {
            if (node.Document != parent.Document) throw new ArgumentException("The node belongs to another document: import it first.");
            if (node.El.Parent != null) node.El.Remove();
        }

        internal NodeCollection<T> Children<T>() where T : Node => new NodeCollection<T>(this, ChildNodes.OfType<T>());
    }

    public class NodeCollection<T> : IEnumerable<T> where T : Node
    {
        private readonly CompositeNode owner;
        private readonly List<T> items;

        internal NodeCollection(CompositeNode owner, IEnumerable<T> items)
        {
            this.owner = owner;
            // The items are copied when the collection is made, so it does not follow later
            // changes and Add does not raise Count. Aspose.Words collections are live.
            this.items = items.ToList();
        }

        public int Count => items.Count;

        public T this[int index] => items[index];

        public T[] ToArray() => items.ToArray();

        public void Add(T node) => owner.AppendChild(node);

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class NodeCollection : NodeCollection<Node>
    {
        internal NodeCollection(CompositeNode owner, IEnumerable<Node> items) : base(owner, items) { }
    }

    public class Paragraph : CompositeNode
    {
        public Paragraph(Document doc) : base(doc, new W.Paragraph()) { }

        internal Paragraph(Document doc, OpenXmlElement el) : base(doc, el) { }

        public NodeCollection<Run> Runs => Children<Run>();
    }

    public class Run : Node
    {
        public Run(Document doc, string text) : base(doc, new W.Run()) { Text = text; }

        internal Run(Document doc, OpenXmlElement el) : base(doc, el) { }

        public string Text
        {
            get => string.Concat(El.Elements<W.Text>().Select(t => t.Text));
            set
            {
                foreach (var t in El.Elements<W.Text>().ToList()) t.Remove();
                El.AppendChild(new W.Text(value) { Space = SpaceProcessingModeValues.Preserve });
            }
        }
    }

    public class Range
    {
        private readonly Node node;

        internal Range(Node node) { this.node = node; }

        // A paragraph ends with "\r"; a cell's last paragraph mark is the end-of-cell mark "\a", and a row ends with "\a".
        public string Text => TextOf(node.El);

        // By local name, so that elements out of their schema place (read as unknown ones) count too.
        private static string TextOf(OpenXmlElement e)
        {
            if (e.LocalName == "t") return e.InnerText;
            if (e.LocalName == "tab") return "\t";
            if (!Node.IsContent(e)) return "";
            var text = string.Concat(e.ChildElements.Select(TextOf));
            if (e.LocalName == "p") return text + "\r";
            if (e.LocalName == "tc") return (text.EndsWith("\r") ? text.Substring(0, text.Length - 1) : text) + "\a";
            return e.LocalName == "tr" ? text + "\a" : text;
        }

        // Replaces within each paragraph, also where the text is split over several runs; the document's range
        // takes in its headers and footers too.
        public int Replace(string pattern, string replacement, bool isMatchCase, bool isMatchWholeWord)
        {
            var roots = new List<OpenXmlElement> { node.El };
            if (node is Document doc)
            {
                roots.AddRange(doc.Main.HeaderParts.Select(p => p.Header));
                roots.AddRange(doc.Main.FooterParts.Select(p => p.Footer));
            }
            var comparison = isMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int count = 0;
            foreach (var paragraph in roots.SelectMany(r => r.Descendants<W.Paragraph>()).ToList())
            {
                var texts = paragraph.Descendants<W.Text>().ToList();
                string all = string.Concat(texts.Select(t => t.Text));
                for (int at, from = 0; (at = all.IndexOf(pattern, from, comparison)) >= 0;)
                {
                    int end = at + pattern.Length;
                    from = at + 1;
                    if (isMatchWholeWord && (at > 0 && char.IsLetterOrDigit(all[at - 1]) || end < all.Length && char.IsLetterOrDigit(all[end])))
                        continue;
                    int offset = 0;
                    foreach (var t in texts)
                    {
                        int length = t.Text.Length, start = Math.Max(at - offset, 0), stop = Math.Min(end - offset, length);
                        if (start < stop)
                        {
                            t.Text = t.Text.Substring(0, start) + (offset <= at ? replacement : "") + t.Text.Substring(stop);
                            t.Space = SpaceProcessingModeValues.Preserve;
                        }
                        offset += length;
                    }
                    all = string.Concat(texts.Select(t => t.Text));
                    from = at + replacement.Length;
                    count++;
                }
            }
            return count;
        }
    }
}

namespace Aspose.Words.Drawing
{
    /// <summary>
    /// Shape is a plain Node here with no children. In Aspose.Words, Shape is a composite node.
    /// </summary>
    public class Shape : Node
    {
        internal Shape(Document doc, OpenXmlElement el) : base(doc, el) { }

        // Width in points, from the picture's extent (EMU).
        public double Width => (El.Descendants<DocumentFormat.OpenXml.Drawing.Wordprocessing.Extent>().FirstOrDefault()?.Cx?.Value ?? 0) / 12700.0;
    }
}
