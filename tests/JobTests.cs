/*
 * Tests the paper-mixing program end to end and piece by piece, on both its Aspose.Words path
 * (DeThi, DapAn) and its Word-automation path (TestPro2025_Lite.DeThi and DapAn); the form's
 * chkDungWord box picks the path. The form tests put a bank path and paper codes into frmMain and
 * press the mix button. They then read the papers and DapAn answer files written into the bank's
 * folder. The unit tests take parsed papers from Common.ReadBoth, using the first entry as the
 * Aspose paper and the second as the Word one, and check parsing, shuffling, printing and the
 * answer tables. The helpers turn papers into comparable values: KeysOf reads keys back from
 * printed text, Keys and Snapshot read the parsed objects, and BoldTexts and AssertPaper inspect a
 * saved .docx.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Packaging;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Word = Microsoft.Office.Interop.Word;

namespace AsposeApp.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Folder under the test run's base directory that holds the table and header templates
        /// loaded by the InDe and InDeThi tests.
        /// </summary>
        private static readonly string Templates = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates");

        /// <summary>
        /// Finds btnTronDe by name and presses it inside Common.Messages, returning the string that
        /// call yields; the tests search that string for the form's expected message text.
        /// </summary>
        private static string Click(frmMain form) => Common.Messages(() => ((Button)form.Controls["btnTronDe"]).PerformClick());

        // The letter before the option that the data bank holds as right, question by question in Part I of a paper.
        private static string[] KeysOf(string paper)
        {
            string[] right = { "Hà Nội", "Quang hợp là", "Hình chữ nhật ", "Phương án thứ ba" };
            int start = paper.IndexOf("PHẦN I.");
            return Regex.Split(paper.Substring(start, paper.IndexOf("PHẦN II.") - start), @"Câu \d+\.").Skip(1).Select(q =>
                Regex.Matches(q.Substring(0, right.Max(o => q.IndexOf(o))), @"([ABCD])\.\a").Cast<Match>().Last().Groups[1].Value).ToArray();
        }

        private static string[] Keys(dynamic part)
        {
            var keys = new List<string>();
            // One DapAn string per question, in the part's current order, so the list follows any
            // reordering done by TronDe.
            foreach (var q in part.DSCauHoi) keys.Add((string)q.DapAn);
            return keys.ToArray();
        }

        private static string Snapshot(dynamic de)
        {
            var texts = new List<string>();
            foreach (var q in de.P1.DSCauHoi) { texts.Add(Common.Text(q.CauDan.Data)); foreach (var pa in q.DSTraLoi) texts.Add(Common.Text(pa.Data)); }
            foreach (var q in de.P2.DSCauHoi) { texts.Add(Common.Text(q.CauDan.Data)); foreach (var pa in q.DSTraLoi) texts.Add(Common.Text(pa.Data)); }
            foreach (var q in de.P3.DSCauHoi) texts.Add(Common.Text(q.CauDan.Data));
            return string.Join("|", texts);
        }

        private static IEnumerable<string> BoldTexts(string docx)
        {
            // ToList runs inside the using block so the runs are read before the package closes.
            // Only the presence of a Bold element is tested, and each run is a separate item, so
            // Assert.Contains matches a phrase only when it forms one whole run.
            using (var doc = WordprocessingDocument.Open(docx, false))
                return doc.MainDocumentPart.Document.Descendants<W.Run>().Where(r => r.RunProperties?.Bold != null).Select(r => r.InnerText).ToList();
        }

        // The titles of a paper of the common bank, unshuffled, and its question tables: short options share one row,
        // middle ones go two to a row, long ones one to a row.
        private static Aspose.Words.NodeCollection<Aspose.Words.Tables.Table> AssertPaper(string path, string part1Title)
        {
            var doc = new Aspose.Words.Document(path);
            Assert.Contains(part1Title, doc.Range.Text);
            // The counts in the Part II and Part III titles read 1 to 2 because the three-part
            // bank has two questions in each of those parts.
            Assert.Contains("PHẦN II. Câu trắc nghiệm đúng sai. Thí sinh trả lời từ câu 1 đến câu 2. Trong mỗi ý a), b), c), d) ở mỗi câu", doc.Range.Text);
            Assert.Contains("PHẦN III. Câu trắc nghiệm trả lời ngắn. Thí sinh trả lời từ câu 1 đến câu 2.", doc.Range.Text);
            // The Part II instruction must be a bold run of its own.
            Assert.Contains("Trong mỗi ý a), b), c), d)", BoldTexts(path));
            var tables = doc.FirstSection.Body.Tables;
            Assert.Equal(new[] { 2, 3, 5, 2, 2, 1, 1 }, tables.Select(t => t.Rows.Count));
            return tables;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Start_TronDe_WritesPapersAndAnswerTablesBesideTheBank(bool word)
        {
            // Papers and answer files are written into the bank's folder, dir.
            var bank = Common.DataFile("nhch.docx");
            var dir = Path.GetDirectoryName(bank);
            using (var form = new frmMain())
            {
                form.Show();
                Assert.Equal(Globalsettings.AppTitle, form.Text);
                using (var loading = new frmLoading())
                    Assert.NotNull(((PictureBox)loading.Controls["picLoading"]).Image);
                form.Controls["txtFileNHCH"].Text = bank;
                // Two codes are entered, so two papers are expected and the message reads "2 đề".
                form.Controls["txtDSMaDe"].Text = "101, 102";
                ((CheckBox)form.Controls["chkDungWord"]).Checked = word;
                Assert.Contains("Đã trộn xong 2 đề", Click(form));
            }
            // DapAn.docx is written only on the Aspose path.
            Assert.Equal(!word, File.Exists(Path.Combine(dir, "DapAn.docx")));
            using (var book = new XLWorkbook(Path.Combine(dir, "DapAn.xlsx")))
                foreach (var (code, col) in new[] { ("101", 2), ("102", 3) })
                {
                    var sheet = book.Worksheet(1);
                    // Row 3 holds each paper's code, with 101 in column 2 and 102 in column 3.
                    Assert.Equal(code, sheet.Cell(3, col).GetString());
                    var paper = new Aspose.Words.Document(Path.Combine(dir, code + ".docx")).Range.Text;
                    Assert.Equal(KeysOf(paper), Enumerable.Range(4, 4).Select(r => sheet.Cell(r, col).GetString()));
                    // Match.Value is "" when nothing matches, so the code line must be absent on
                    // the Word path and present on the Aspose path.
                    Assert.Equal(word ? "" : "Mã đề thi: " + code, Regex.Match(paper, "Mã đề thi: " + code).Value);
                }
        }

        [Fact]
        public void Start_TronDe_TellsAnEmptyBankFieldAndABadBank_AndWritesNothing()
        {
            var bank = Common.Bank("1.1", "Câu?", "", "a", "", "b", "", "c", "", "d", "", "E");
            using (var form = new frmMain())
            {
                form.Show();
                // With the bank field still empty, the click asks for a bank file.
                Assert.Contains("Hãy chọn file ngân hàng câu hỏi", Click(form));
                form.Controls["txtFileNHCH"].Text = bank;
                Assert.Contains("mã lỗi 4", Click(form));
                ((CheckBox)form.Controls["chkDungWord"]).Checked = true;
                // The Word path rejects the same bank with the same code.
                Assert.Contains("mã lỗi 4", Click(form));
            }
            // Only one file remains in the bank's folder, so neither run wrote a paper or an
            // answer table.
            Assert.Single(Directory.GetFiles(Path.GetDirectoryName(bank)));
        }

        [Fact]
        public void ValidateAndStoreQB_StoresTheKeysOfAllThreeParts()
        {
            foreach (var (de, code, messages) in Common.ReadBoth(Common.Bank(Common.Bank3Parts)))
            {
                // A code of 0 with no messages means the bank was accepted.
                Assert.Equal(0, code);
                Assert.Equal("", messages);
                Assert.Equal(new[] { "A", "C", "B" }, Keys(de.P1));
                // Part II keys hold one D or S per statement, and Part III keys hold the answer
                // text.
                Assert.Equal(new[] { "DSSD", "SDDS" }, Keys(de.P2));
                Assert.Equal(new[] { "1.5", "-2" }, Keys(de.P3));
                Assert.False(de.P1.DSCauHoi[1].DuocPhepDaoY);
                Assert.Equal(new[] { "D", "S", "S", "D" }, (string[])de.P2.DSCauHoi[0].DapAnCacY);
                Assert.StartsWith("Huế đúng", Common.Text(de.P1.DSCauHoi[0].DSTraLoi[0].Data));
            }
            // The data bank's picture, 60 points wide, in a Part 1 option and in a Part 2 statement counts in their widths.
            foreach (var (de, _, _) in Common.ReadBoth(Common.DataFile("nhch.docx")))
                foreach (var pa in new[] { de.P1.DSCauHoi[1].DSTraLoi[3], de.P2.DSCauHoi[0].DSTraLoi[0] })
                    Assert.Equal(Common.Text(pa.Data).Length * 6 + 60, (int)pa.DoDaiNoiDung);
        }

        [Fact]
        public void TronDe_KeepsEveryKeyWithItsOption_AndAStarredQuestionsOrder()
        {
            foreach (var (de, _, _) in Common.ReadBoth(Common.Bank(Common.Bank3Parts)))
            {
                var orders = new HashSet<string>();
                var firstQuestions = new HashSet<string>();
                // TronDe acts on the same object each run, so every shuffle starts from the
                // previous order.
                for (int run = 0; run < 20; run++)
                {
                    Assert.Equal("", (string)de.TronDe());
                    orders.Add(Snapshot(de));
                    firstQuestions.Add(Common.Text(de.P1.DSCauHoi[0].CauDan.Data) + Common.Text(de.P2.DSCauHoi[0].CauDan.Data) + Common.Text(de.P3.DSCauHoi[0].CauDan.Data));
                    foreach (var q in de.P1.DSCauHoi)
                    {
                        // The key letter minus 'A' gives the option index ('C' gives 2), and the
                        // option it points to must be the one containing "đúng".
                        Assert.Contains("đúng", Common.Text(q.DSTraLoi[((string)q.DapAn)[0] - 'A'].Data));
                        if (!q.DuocPhepDaoY) Assert.StartsWith("Phương án một", Common.Text(q.DSTraLoi[0].Data));
                    }
                    foreach (var q in de.P2.DSCauHoi)
                        for (int i = 0; i < 4; i++)
                            Assert.Equal(((string)q.DapAn)[i] == 'D', Common.Text(q.DSTraLoi[i].Data).Contains("(D)"));
                }
                // Over 20 random runs, more than 10 distinct orders and more than 3 distinct
                // first-question triples show that questions and options really move. These bounds
                // are likely but not certain.
                Assert.True(orders.Count > 10);
                Assert.True(firstQuestions.Count > 3);
            }
        }

        [Fact]
        public void TronDe_WithItsSwitchesOff_KeepsTheOrder()
        {
            foreach (var (de, _, _) in Common.ReadBoth(Common.Bank(Common.Bank3Parts)))
            {
                string before = Snapshot(de);
                // With all five arguments false, TronDe still returns "" and the snapshot must
                // stay the same.
                Assert.Equal("", (string)de.TronDe(false, false, false, false, false));
                Assert.Equal(before, Snapshot(de));
            }
        }

        [Fact]
        public void InDe_WritesTitlesLabelsLayoutsCodeAndPageCount()
        {
            var de = (DeThi)Common.ReadBoth(Common.Bank(Common.Bank3Parts))[0].De;
            // The static table template must be set before InDe prints.
            DeThi.docTableTemplate = new Aspose.Words.Document(Path.Combine(Templates, "TableTemplate.docx"));
            var paper = new Aspose.Words.Document(Path.Combine(Templates, "DeThiHeaderTemplate.docx"));
            de.InDe(paper);
            var path = Path.Combine(Common.NewDir(), "101.docx");
            paper.Save(path);

            // This title has a space before the period after "câu 3", unlike the Word title at the
            // later test.
            var tables = AssertPaper(path, "PHẦN I. Câu trắc nghiệm nhiều phương án lựa chọn. Thí sinh trả lời từ câu 1 đến câu 3 .");
            var text = new Aspose.Words.Document(path).Range.Text;
            Assert.Contains("Mã đề thi: 101", text);
            // The page count is written with two digits.
            Assert.Contains("(Đề thi có 01 trang)", text);
            Assert.Equal(new[] { "Câu 1.", "Câu 2.", "Câu 3.", "Câu 1.", "Câu 2.", "Câu 1.", "Câu 2." }, tables.Select(t => t.FirstRow.Cells[0].Range.Text.TrimEnd('\a')));
            Assert.StartsWith("Huế đúng", tables[0].Rows[1].Cells[1].Range.Text);
            // Row 1 of the first question's table holds its single row of four options.
            Assert.Equal(new double[] { 60, 80, 33, 80, 33, 80, 33, 80 }, tables[0].Rows[1].Cells.Select(c => c.CellFormat.Width));
            // The second question's option rows hold two options each, in wider 194-point cells.
            Assert.Equal(new double[] { 60, 194, 33, 194 }, tables[1].Rows[2].Cells.Select(c => c.CellFormat.Width));
        }

        [Fact]
        public void InDeThi_WritesTheTitlesWithTheirCountsAndBoldParts()
        {
            var de = (TestPro2025_Lite.DeThi)Common.ReadBoth(Common.Bank(Common.Bank3Parts))[1].De;
            var word = new Word.Application();
            var template = word.Documents.Open(Path.Combine(Templates, "TableTemplate.docx"));
            // Word collections start at 1, so template tables 1 to 4 fill the four static slots,
            // and they must be set before printing.
            TestPro2025_Lite.DeThi.tbl4PATren1Dong = template.Tables[1];
            TestPro2025_Lite.DeThi.tbl4PATren2Dong = template.Tables[2];
            TestPro2025_Lite.DeThi.tbl4PATren4Dong = template.Tables[3];
            TestPro2025_Lite.DeThi.tblCaCauTren1Dong = template.Tables[4];
            var paper = word.Documents.Add();
            // SetColsWidth must succeed on the new document before InDeThi is called.
            Assert.True(TestPro2025_Lite.DeThi.SetColsWidth(paper));
            Assert.Equal("", de.InDeThi(paper));
            var path = Path.Combine(Common.NewDir(), "101.docx");
            paper.SaveAs2(path);

            var tables = AssertPaper(path, "PHẦN I. Câu trắc nghiệm nhiều phương án lựa chọn. Thí sinh trả lời từ câu 1 đến câu 3. Mỗi câu hỏi");
            var bold = BoldTexts(path);
            foreach (var part in new[] { "PHẦN I. Câu trắc nghiệm nhiều phương án lựa chọn.", "PHẦN II. Câu trắc nghiệm đúng sai.", "Trong mỗi ý a), b), c), d)", "PHẦN III. Câu trắc nghiệm trả lời ngắn." })
                Assert.Contains(part, bold);
            Assert.DoesNotContain(" Thí sinh trả lời từ câu 1 đến câu 3. Mỗi câu hỏi thí sinh chỉ chọn một phương án.", bold);
            // Unshuffled, row 2 of the second question holds its third option.
            Assert.StartsWith("Phương án ba đúng", tables[1].Rows[2].Cells[1].Range.Text);
        }

        [Fact]
        public void AnswerTables_HoldCountsCodesAndKeys()
        {
            var read = Common.ReadBoth(Common.Bank(Common.Bank3Parts));
            var dir = Common.NewDir();
            var aspose = new DapAn();
            var word = new TestPro2025_Lite.DapAn();
            // Each DapAn loads from the paper parsed on its own path.
            aspose.NapDapAn(read[0].De);
            word.NapDapAn(read[1].De);
            Assert.True(aspose.ExportBangDapAnToExcel(Path.Combine(dir, "a.xlsx")));
            Assert.True(word.ExportBangDapAn(Path.Combine(dir, "w.xlsx")));
            // Only the Aspose DapAn writes the Word-format table.
            Assert.True(aspose.ExportBangDapAnToWord(Path.Combine(dir, "a.docx")));

            var keys = new[] { "A", "C", "B", "DSSD", "SDDS", "1.5", "-2" };
            foreach (var file in new[] { "a.xlsx", "w.xlsx" })
                using (var book = new XLWorkbook(Path.Combine(dir, file)))
                {
                    var sheet = book.Worksheet(1);
                    // Row 2, columns 2 to 4, holds the part counts 3, 2 and 2, and row 3 column 2
                    // holds code 101, all stored as numbers.
                    Assert.Equal(new object[] { 3.0, 2.0, 2.0, 101.0 }, new[] { sheet.Cell(2, 2), sheet.Cell(2, 3), sheet.Cell(2, 4), sheet.Cell(3, 2) }.Select(c => c.Value));
                    Assert.Equal(keys, Enumerable.Range(4, 7).Select(r => sheet.Cell(r, 2).GetString()));
                    // Rows 4 to 10 hold the seven keys, and the question number in column 1
                    // restarts at 1 in each part.
                    Assert.Equal(new[] { 1, 2, 3, 1, 2, 1, 2 }, Enumerable.Range(4, 7).Select(r => sheet.Cell(r, 1).GetValue<int>()));
                    // The key "1.5" is stored as text, not as a number.
                    Assert.Equal(XLDataType.Text, sheet.Cell(9, 2).DataType);
                    // The thin bottom border ends at row 10, the last key row, and row 11 has
                    // none.
                    Assert.Equal(XLBorderStyleValues.Thin, sheet.Cell(10, 2).Style.Border.BottomBorder);
                    Assert.Equal(XLBorderStyleValues.None, sheet.Cell(11, 2).Style.Border.BottomBorder);
                    Assert.Equal(Color.DarkGray.ToArgb(), sheet.Cell(3, 2).Style.Fill.BackgroundColor.Color.ToArgb());
                    // Row 7, the first Part II question, is shaded light yellow, and row 9, the
                    // first Part III question, is not.
                    Assert.Equal(Color.LightYellow.ToArgb(), sheet.Cell(7, 1).Style.Fill.BackgroundColor.Color.ToArgb());
                    Assert.NotEqual(Color.LightYellow.ToArgb(), sheet.Cell(9, 1).Style.Fill.BackgroundColor.Color.ToArgb());
                }

            // Aspose rows count from 0, so every row is one less than in the sheet: counts in row
            // 1, the code in row 2 and keys in rows 3 to 9.
            var table = new Aspose.Words.Document(Path.Combine(dir, "a.docx")).FirstSection.Body.Tables[0];
            string Cell(int row, int col) => table.Rows[row].Cells[col].Range.Text.TrimEnd('\a');
            Assert.Equal(new[] { "3", "2", "2", "101" }, new[] { Cell(1, 1), Cell(1, 2), Cell(1, 3), Cell(2, 1) });
            Assert.Equal(keys, Enumerable.Range(3, 7).Select(r => Cell(r, 1)));
            Assert.Equal(new[] { "1", "2", "3", "1", "2", "1", "2" }, Enumerable.Range(3, 7).Select(r => Cell(r, 0)));
            // The key cell of the first Part II question is shaded light yellow.
            Assert.Equal(Color.LightYellow.ToArgb(), table.Rows[6].Cells[1].CellFormat.Shading.BackgroundPatternColor.ToArgb());
        }
    }
}
