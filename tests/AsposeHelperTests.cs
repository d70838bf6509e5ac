/*
 * Checks AsposeHelper's table copying, saving, appending and inserting, then its cell writing and
 * copying and the page width. Results are judged by row counts and range texts, in which every
 * cell and every row ends with \a. Each result file goes to a fresh temporary folder from
 * Common.NewDir, and the template is read from the Templates folder beside the test assembly.
 */
using System;
using System.IO;
using System.Linq;
using Aspose.Words;
using Xunit;

namespace AsposeApp.Tests
{
    // AsposeHelper's table and cell calls that the program does not use itself.
    public class AsposeHelperTests
    {
        private static readonly string Template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates", "TableTemplate.docx");

        [Fact]
        public void TableCalls_CopySaveAppendAndInsertTables()
        {
            var dir = Common.NewDir();
            string File(string name) => Path.Combine(dir, name);

            AsposeHelper.SaveTableToNewFile(3, Template, File("t3.docx"));
            var saved = new Document(File("t3.docx")).FirstSection.Body.Tables;
            Assert.Single(saved);
            // The saved file holds only the template's table at index 3, whose first cell text is
            // Câu 1. followed by its end mark.
            Assert.StartsWith("Câu 1.\a", saved[0].Range.Text);

            var template = new Document(Template);
            // Index 4 is past the template's tables, so it gives null, as -1 does with the
            // overload that takes a path.
            Assert.Null(AsposeHelper.CopyTableFromDocument(4, template));
            Assert.Null(AsposeHelper.CopyTableFromDocument(-1, Template));
            // Index 2 gives a table of 5 rows; later in this test, indexes 1 and 3 give tables of
            // 3 rows and 1 row.
            var copy = AsposeHelper.CopyTableFromDocument(2, Template);
            Assert.Equal(5, copy.Rows.Count);
            AsposeHelper.SaveTableToNewFile(copy, File("copy.docx"));
            AsposeHelper.AppendTableToDocument(AsposeHelper.CopyTableFromDocument(3, template), File("copy.docx"));
            // The saved copy stays first and the appended table follows it, so the file holds
            // tables of 5 rows, then 1 row.
            Assert.Equal(new[] { 5, 1 }, new Document(File("copy.docx")).FirstSection.Body.Tables.Select(t => t.Rows.Count));

            var doc = new Document();
            AsposeHelper.SaveTableToNewFile(AsposeHelper.CopyTableFromDocument(1, template), doc);
            AsposeHelper.AppendTableToDocument(AsposeHelper.GetTableByIndex(template, 0), doc);
            AsposeHelper.InsertAsposeTableIntoDocument(doc, AsposeHelper.CreateTable(doc, 1, 3));
            // Tables keep the order of the calls: the copy at index 1 (3 rows), the template's
            // table at index 0 (2 rows), then the new table of 1 row by 3 cells.
            Assert.Equal(new[] { 3, 2, 1 }, doc.FirstSection.Body.Tables.Select(t => t.Rows.Count));
            Assert.Equal(3, AsposeHelper.GetTableByIndex(doc, 2).FirstRow.Cells.Count);
            Assert.Null(AsposeHelper.GetTableByIndex(new Document(), 0));

            AsposeHelper.InsertAsposeTableIntoDocument(File("new.docx"), AsposeHelper.CreateTable(doc, 2, 2));
            // The new 2 by 2 table is written empty, so its four cell marks and two row marks give
            // six \a.
            Assert.Equal("\a\a\a\a\a\a", new Document(File("new.docx")).FirstSection.Body.Tables[0].Range.Text);
        }

        [Fact]
        public void CellCalls_SetCopyAndCarryCellContent()
        {
            var doc = new Document();
            var table = AsposeHelper.CreateTable(doc, 2, 2);
            doc.FirstSection.Body.AppendChild(table);
            // The second value is added after Một rather than replacing it, and the run then goes
            // after both.
            AsposeHelper.SetCellValue(table, 0, 0, "Một");
            AsposeHelper.SetCellValue(table, 0, 0, " hai");
            AsposeHelper.InsertRunIntoCell(table, 0, 0, " ba");
            Assert.Equal("Một hai ba\a", table.Rows[0].Cells[0].Range.Text);

            AsposeHelper.CopyCellContent_old(table.Rows[0].Cells[0], table.Rows[0].Cells[1]);
            Assert.Equal("Một hai ba\a", table.Rows[0].Cells[1].Range.Text);
            var loose = AsposeHelper.CreateTable(doc, 1, 1);
            // The target cell belongs to a table that was never put into the document, and the
            // copy leaves that cell empty.
            AsposeHelper.CopyCellContent_old(table.Rows[0].Cells[0], loose.FirstRow.Cells[0]);
            Assert.Equal("\a", loose.FirstRow.Cells[0].Range.Text);

            // Reading a cell as bytes and writing those bytes to another cell carries the text
            // over unchanged.
            AsposeHelper.CopyContentFromBytesArrayToCell(table.Rows[1].Cells[0], AsposeHelper.GetCellContentAsBytesArray(table.Rows[0].Cells[0]));
            Assert.Equal("Một hai ba\a", table.Rows[1].Cells[0].Range.Text);

            var source = new Document(Template).FirstSection.Body.Tables[2];
            // The copy becomes the document's second table, after the one made above, with the
            // same text in every row as the source.
            AsposeHelper.CopyTableContent(source, new DocumentBuilder(doc));
            Assert.Equal(source.Rows.Select(r => r.Range.Text), doc.FirstSection.Body.Tables[1].Rows.Select(r => r.Range.Text));

            Assert.Equal(612, AsposeHelper.GetDocumentWidth(doc));
            // The last argument makes the comparison to one decimal place.
            Assert.Equal(595.3, AsposeHelper.GetDocumentWidth(new Document(Template)), 1);
        }
    }
}
