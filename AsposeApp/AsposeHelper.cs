using System;
using System.IO;
using System.Linq;
using Aspose.Words;
using Aspose.Words.Tables;

namespace AsposeApp
{
    public class AsposeHelper
    {
        public static string AsposeKey = "";


        /// <summary>
        /// Call once before building documents; the licence applies to Aspose.Words for the rest of
        /// the process.
        /// </summary>
        public static void RegisterAsposeKey()
        {
            try
            {
                // An empty key makes the Base64 decode yield no bytes, and any failure in decoding
                // or SetLicense is swallowed by the empty catch, so the program keeps running with
                // whatever licence state Aspose already had.
                Stream licenseStream = new MemoryStream(Convert.FromBase64String(AsposeKey));
                License asposeLicense = new License();
                asposeLicense.SetLicense(licenseStream);
            }
            catch { }

        }

        /// <summary>
        /// Tạo bảng có số rows và columns cho trước
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="rows"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static Table CreateTable(Document doc, int rows, int columns)
        {
            // The table is created owned by doc but not inserted; the caller must append it, and
            // the cells have no paragraphs until Aspose or the caller adds them.
            var table = new Table(doc);
            for (int rowIdx = 0; rowIdx < rows; rowIdx++)
            {
                var row = new Row(doc);
                for (int columnIdx = 0; columnIdx < columns; columnIdx++)
                {
                    Cell cell = new Cell(doc);
                    row.AppendChild(cell);
                }
                table.AppendChild(row);
            }

            return table;
        }

        /// <summary>
        /// Lưu các bảng vào files mới
        /// </summary>
        /// <param name="tableIndex">vị trí bảng trong tài liệu</param>
        /// <param name="srcDoc">file nguồn</param>
        /// <param name="newFile">file đích</param>
        public static void SaveTableToNewFile(int tableIndex, string srcDoc, string newFile)
        {
            Document doc = new Document(srcDoc);

            // Index counts every table in the document, nested ones included, in document order;
            // an index out of range throws here instead of returning null.
            var table = (Table)doc.GetChildNodes(NodeType.Table, true)[tableIndex];
            // Rows are cloned into a fresh table, so table-level properties of the source are not
            // carried over, only row and cell content.
            Table newTable = new Table(doc);

            foreach (Row row in table.Rows)
            {
                Row cloneRow = (Row)row.Clone(true); // Sao chép hàng
                newTable.AppendChild(cloneRow); // Thêm hàng vào bảng mới
            }

            #region Thêm bảng vào new document
            Document newDoc = new Document();
            // ImportNode is required because newTable belongs to doc; appending a node from
            // another document directly would throw.
            Node importNode = newDoc.ImportNode(newTable, true);
            newDoc.FirstSection.Body.AppendChild(importNode);
            #endregion

            // Lưu tài liệu mới
            newDoc.Save(newFile);
        }

        /// <summary>
        /// Sao chép bảng và + lưu lại với file mới
        /// </summary>
        /// <param name="table"></param>
        /// <param name="newFile"></param>
        public static void SaveTableToNewFile(Table table, string newFile)
        {
            #region Thêm bảng vào new document
            Document newDoc = new Document();
            // The table may come from any document; importing makes a deep copy owned by newDoc,
            // leaving the source table untouched.
            Node importNode = newDoc.ImportNode(table, true);
            newDoc.FirstSection.Body.AppendChild(importNode);
            #endregion

            // Lưu tài liệu mới
            newDoc.Save(newFile);
        }

        /// <summary>
        /// Sao chép bảng và + lưu lại với file mới
        /// </summary>
        /// <param name="table"></param>
        /// <param name="newDoc"></param>
        public static void SaveTableToNewFile(Table table, Document newDoc)
        {
            #region Thêm bảng vào new document
            // The caller owns newDoc and must save it; nothing is written to disk here.
            Node importNode = newDoc.ImportNode(table, true);
            newDoc.FirstSection.Body.AppendChild(importNode);
            #endregion
        }



        /// <summary>
        /// Sao chép bảng trong tài liệu nguồn
        /// </summary>
        /// <param name="tableIndex"></param>
        /// <param name="srcDoc"></param>
        /// <returns> null nếu chỉ mục bảng k hợp lệ</returns>
        public static Table CopyTableFromDocument(int tableIndex, string srcDoc)
        {
            Document doc = new Document(srcDoc);
            var tables = doc.GetChildNodes(NodeType.Table, true);
            // Unlike the tableIndex overload of SaveTableToNewFile, this one checks the range and
            // returns null for negative or too-large indexes.
            if (tableIndex < 0 || tableIndex >= tables.Count) return null; //Chỉ mục bảng k hợp lệ

            var table = (Table)tables[tableIndex];


            // The returned table is owned by the loaded document but has no parent, so callers
            // must import it before adding it to another document.
            Table newTable = new Table(doc);

            foreach (Row row in table.Rows)
            {
                Row cloneRow = (Row)row.Clone(true); // Sao chép hàng
                newTable.AppendChild(cloneRow); // Thêm hàng vào bảng mới
            }

            return newTable;

        }

        /// <summary>
        /// Sao chép bảng trong tài liệu nguồn
        /// </summary>
        /// <param name="tableIndex"></param>
        /// <param name="srcDoc"></param>
        /// <returns> null nếu chỉ mục bảng k hợp lệ</returns>
        public static Table CopyTableFromDocument(int tableIndex, Document srcDoc)
        {
            var tables = srcDoc.GetChildNodes(NodeType.Table, true);
            if (tableIndex < 0 || tableIndex >= tables.Count) return null; //Chỉ mục bảng k hợp lệ

            var sourceTable = (Table)tables[tableIndex];
            // Same rows-only copy as above; the result belongs to srcDoc, so it can be appended to
            // srcDoc directly but must be imported into any other document.
            Table newTable = new Table(srcDoc);

            foreach (Row row in sourceTable.Rows)
            {
                Row cloneRow = (Row)row.Clone(true); // Sao chép hàng
                newTable.AppendChild(cloneRow); // Thêm hàng vào bảng mới
            }

            return newTable;

        }

        /// <summary>
        /// Chèn bảng vào cuối tài liệu
        /// </summary>
        /// <param name="table">bảng cần thêm</param>
        /// <param name="doc">tài liệu đích</param>
        public static void AppendTableToDocument(Table table, Document doc)
        {
            // Đảm bảo tài liệu có ít nhất một section
            Body body = doc.FirstSection.Body;
            if (body == null)
            {
                body = new Body(doc);
                doc.FirstSection.AppendChild(body);
            }

            // The table goes to the end of the last section, while the body check above only
            // covers the first section; in a single-section document these are the same.
            Section targetSection = doc.LastSection;

            Node importedTable = doc.ImportNode(table, true);
            targetSection.Body.AppendChild(importedTable);
        }

        /// <summary>
        /// Chèn bảng vào cuối tài liệu và lưu lại
        /// </summary>
        /// <param name="table">bảng cần thêm</param>
        /// <param name="targetDoc">url file nguồn</param>
        public static void AppendTableToDocument(Table table, string targetDoc)
        {
            // Tải tài liệu gốc
            Document doc = new Document(targetDoc);

            // Đảm bảo tài liệu có ít nhất một section
            Body body = doc.FirstSection.Body;
            // A document loaded from a file normally has a body, so this branch matters only for
            // sections stripped of their body.
            if (body == null)
            {
                body = new Body(doc);
                doc.FirstSection.AppendChild(body);
            }

            Section targetSection = doc.LastSection;

            Node importedTable = doc.ImportNode(table, true);
            targetSection.Body.AppendChild(importedTable);

            // Overwrites the file it was loaded from.
            doc.Save(targetDoc);
        }

        /// <summary>
        /// Thay thế chuỗi
        /// </summary>
        /// <param name="findText"></param>
        /// <param name="replaceText"></param>
        /// <param name="doc"></param>
        /// <param name="matchCase"></param>
        /// <param name="isMatchWholeWord"></param>
        public static void ReplaceText(string findText, string replaceText, Document doc, bool matchCase = false, bool isMatchWholeWord = false)
        {
            // Both flags default to false, so by default matches ignore case and may fall inside
            // longer words.
            doc.Range.Replace(findText, replaceText, matchCase, isMatchWholeWord);

        }

        /// <summary>
        /// Thêm bảng vào file
        /// </summary>
        /// <param name="outputFilePath"></param>
        /// <param name="asposeTable"> bảng cần thêm</param>
        public static void InsertAsposeTableIntoDocument(string outputFilePath, Table asposeTable)
        {
            // Tạo một tài liệu mới
            Document doc = new Document();

            // Sử dụng DocumentBuilder để chèn bảng
            DocumentBuilder builder = new DocumentBuilder(doc);

            // Chèn bảng Aspose.Words vào tài liệu
            // The table belongs to another document, so a copy is imported.
            builder.InsertNode(doc.ImportNode(asposeTable, true));

            // Lưu tài liệu
            doc.Save(outputFilePath);

        }

        /// <summary>
        /// Thêm bảng vào file
        /// </summary>
        /// <param name="docTarget"></param>
        /// <param name="asposeTable"> bảng cần thêm</param>
        public static void InsertAsposeTableIntoDocument(Document docTarget, Table asposeTable)
        {
            // Sử dụng DocumentBuilder để chèn bảng
            DocumentBuilder builder = new DocumentBuilder(docTarget);

            // Chèn bảng Aspose.Words vào tài liệu
            builder.InsertNode(asposeTable);
        }

        public static void InsertDocFile(string srcFile, Document doc)
        {
            Document srcDoc = new Document(srcFile);
            DocumentBuilder builder = new DocumentBuilder(doc);

            // Only the first section's body is copied; content in later sections of srcFile is
            // ignored. The builder above is never used.
            foreach (var node in srcDoc.FirstSection.Body.ChildNodes)
            {
                // KeepSourceFormatting copies source styles under new names when they clash, so
                // the inserted text keeps its look.
                var importedNode = doc.ImportNode(node, true, ImportFormatMode.KeepSourceFormatting);
                doc.FirstSection.Body.AppendChild(importedNode);
            }

        }

        //Thêm bảng trong 1 file Aspose.Document xác định vào 1 file Document khác
        public static void InsertAsposeTableIntoAnotherDocument(Document destinationDocument, Table sourceTable)
        {
            // Sao chép bảng nguồn bằng cách sử dụng Clone
            Table sourceTableClone = (Table)destinationDocument.ImportNode(sourceTable, true);
            // Thêm bảng đã sao chép vào tài liệu đích
            destinationDocument.FirstSection.Body.AppendChild(sourceTableClone);
        }

        /// <summary>
        /// Copy nội dung trong cell dành cho doc cùng 1 file (nếu cell con thì k cần)
        /// </summary>
        /// <param name="cell"></param>
        /// <returns></returns>
        public static byte[] GetCellContentAsBytesArray(Cell cell)
        {
            // Tạo một tài liệu mới (hoặc sử dụng tài liệu hiện có)
            Document doc = new Document();

            // Tạo một NodeImporter
            NodeImporter importer = new NodeImporter(cell.Document, doc, ImportFormatMode.KeepSourceFormatting);

            // The cell's content, not the cell itself, is imported into the body; the saved bytes
            // hold that content.
            foreach (Node node in cell.ChildNodes)
                doc.FirstSection.Body.AppendChild(importer.ImportNode(node, true));

            // Chuyển đổi nội dung ô Excel thành mảng bytes
            using (MemoryStream ms = new MemoryStream())
            {
                // Docx is the serialised form so CopyContentFromBytesArrayToCell can reload it
                // with the Document stream constructor.
                doc.Save(ms, SaveFormat.Docx);
                byte[] bytes = ms.ToArray();
                ms.Close();
                return bytes;
            }

        }

        /// <summary>
        /// Đổ nội dung lời giải trở lại cell chỉ dành riêng cho loại cell attach vào doc riêng biệt
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="contentBytes"></param>
        public static void CopyContentFromBytesArrayToCell(Cell cell, byte[] contentBytes)
        {
            // Tạo một tài liệu mới từ mảng bytes
            Document doc = new Document(new MemoryStream(contentBytes));

            // Xóa nội dung hiện tại của ô Excel
            cell.RemoveAllChildren();

            // Tạo một NodeImporter
            NodeImporter importer = new NodeImporter(doc, cell.Document, ImportFormatMode.KeepSourceFormatting);

            // Every body node of the byte document goes into the cell, which pairs with
            // GetCellContentAsBytesArray placing the cell's content in the body.
            foreach (Node node in doc.FirstSection.Body.ChildNodes)
                cell.AppendChild(importer.ImportNode(node, true));

        }

        /// <summary>
        /// Lấy bảng trong 1 file Aspose.Words, chỉ bảng gốc k phải bảng clone mới
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="idxTable">index của table cần lấy</param>
        /// <returns>null nếu k tồn tại bảng trong file</returns>
        public static Table GetTableByIndex(Document doc, int idxTable)
        {
            NodeCollection tables = doc.GetChildNodes(NodeType.Table, true);
            // Only emptiness is checked; a non-empty collection with idxTable out of range still
            // throws.
            if (tables.Count > 0)
            {
                return (Table)tables[idxTable];
            }
            else
            {
                return null;
            }
        }

        //Sao chép hẳn 1 table source theo row, không sử dụng được clone ()
        public static void CopyTableContent(Table sourceTable, DocumentBuilder builder)
        {
            // The rows go, in their order, into a new table at the builder's position.
            Table newTable = (Table)builder.InsertNode(new Table(builder.Document));
            foreach (Row row in sourceTable.Rows)
            {
                Row newRow = new Row(builder.Document);
                newTable.AppendChild(newRow);

                foreach (Cell cell in row.Cells)
                {
                    var newCell = new Cell(builder.Document);
                    newRow.AppendChild(newCell);

                    foreach (Node childNode in cell.GetChildNodes(NodeType.Any, false))
                    {
                        // Imported, so sourceTable may come from another document.
                        Node newNode = builder.Document.ImportNode(childNode, true);
                        newCell.AppendChild(newNode);
                    }
                }
            }
        }

        /// <summary>
        /// hàm dựng sao chép nội dung ô nguồn vô ô đích priv
        /// </summary>
        /// <param name="sourceCell"></param>
        /// <param name="targetCell"></param>
        public static void CopyCellContent_old(Cell sourceCell, Cell targetCell)
        {
            // Cells not yet placed in a document yield null and the copy is skipped with a console
            // message; existing target content is kept and appended to.
            Document sourceDocument = (Document)sourceCell.GetAncestor(NodeType.Document);
            Document targetDocument = (Document)targetCell.GetAncestor(NodeType.Document);

            if (sourceDocument == null || targetDocument == null)
            {
                Console.WriteLine("Lỗi: Không thể tìm thấy tài liệu cho ô nguồn hoặc ô đích.");
                return;
            }

            NodeImporter importer = new NodeImporter(sourceDocument, targetDocument, ImportFormatMode.KeepSourceFormatting);

            foreach (Node childNode in sourceCell.GetChildNodes(NodeType.Any, false))
            {
                Node importedNode = importer.ImportNode(childNode, true);
                targetCell.AppendChild(importedNode);
            }
        }

        public static void CopyCellContent(Cell srcCell, Cell destCell)
        {
            // Clear any content for the destination cell.
            destCell.RemoveAllChildren();

            // Edit the content for the destination cell.
            Node[] srcNodes = srcCell.ChildNodes.ToArray();
            foreach (Node srcNode in srcNodes)
            {
                // The node is cloned and then imported, which copies it again; import handles the
                // case where destCell belongs to another document.
                Node newNode = srcNode.Clone(true);
                destCell.AppendChild(destCell.Document.ImportNode(newNode, true));
            }
        }
        /// <summary>
        /// Dùng hàm sđc GetContentViewWidth
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static double GetDocumentWidth(Document doc)
        {
            return doc.FirstSection.PageSetup.PageWidth;
        }

        /// <summary>
        /// Lấy ra độ dài khung trang, phục vụ tính toán autofit cho các bảng
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static double GetContentViewWidth(Document doc)
        {
            // Printable width in points: for example a page of 595.3 with 72-point margins gives
            // 451.3.
            return doc.FirstSection.PageSetup.PageWidth -
                 doc.FirstSection.PageSetup.LeftMargin -
                 doc.FirstSection.PageSetup.RightMargin;
        }


        /// <summary>
        /// Set nội dung văn bản cho 1 cell
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="text">nội dung văn bản cần set</param>
        public static void SetCellText(Cell cell, string text)
        {
            // Throws when the cell has no paragraph or its first paragraph has no run; only the
            // first run changes, so text in other runs remains.
            cell.FirstParagraph.Runs[0].Text = text;
        }


        /// <summary>
        /// Thêm nội dung vào đoạn đầu tiên của cell
        /// </summary>
        /// <param name="table"></param>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        /// <param name="value">Giá trị cần set cho cell</param>
        public static void SetCellValue(Table table, int rowIndex, int colIndex, string value)
        {
            Cell cell = table.Rows[rowIndex].Cells[colIndex];

            // An empty cell gets a paragraph so the run can be appended; the value is added after
            // any existing text, not in place of it.
            if (cell.FirstParagraph == null)
            {
                cell.Paragraphs.Add(new Paragraph(cell.Document));
            }

            Run run = new Run(cell.Document, value);

            cell.FirstParagraph.AppendChild(run);
        }



        /// <summary>
        /// Viết chữ vào document có 2 tham số
        /// </summary>
        /// <param name="builder">đối tượng builder</param>
        /// <param name="text">chuỗi cần viết</param>
        /// <param name="writeline">=true viết dòng</param>
        public static void WriteText(DocumentBuilder builder, string text, bool writeline = false)
        {
            if (writeline) builder.Writeln(text);
            else builder.Write(text);
        }


        /// <summary>
        /// Chèn Run mới với table cell defined, 
        /// </summary>
        /// <param name="table"></param>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        /// <param name="text">Văn bản chuỗi viết mới</param>
        public static void InsertRunIntoCell(Table table, int rowIndex, int colIndex, string text)
        {
            Cell cell = table.Rows[rowIndex].Cells[colIndex];
            Run run = new Run(cell.Document, text);
            // Unlike SetCellValue there is no empty-cell guard, so a cell with no paragraph throws
            // here.
            cell.FirstParagraph.AppendChild(run);
        }

        /// <summary>
        /// Viết chữ in đậm vào document có 2 tham số
        /// </summary>
        /// <param name="builder">đối tượng builder</param>
        /// <param name="text">chuỗi cần viết</param>
        /// <param name="writeline">=true viết dòng</param>
        public static void WriteTextWithBold(DocumentBuilder builder, string text, bool writeline = false)
        {
            // Bold is switched off afterwards rather than restored, so a builder that was already
            // bold ends up non-bold.
            builder.Font.Bold = true;
            if (writeline) builder.Writeln(text);
            else builder.Write(text);
            builder.Font.Bold = false;
        }










    }
}
