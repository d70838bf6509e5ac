/*
 * Feeds faulty question banks to both readers, the Aspose.Words DeThi and the Word-based one in
 * TestPro2025_Lite, and checks that each returns the expected code and shows the expected message.
 * Banks are built cell by cell with Common.Bank, so only the table contents differ between cases.
 * The last test loads 25 answer sets into both answer tables and checks that the Excel exports
 * refuse a file that already exists and that the Word export writes nothing.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace AsposeApp.Tests
{
    public class ErrorTests
    {
        /// <summary>
        /// One valid Part 1 question over six two-column rows: the code and stem, then each of the
        /// four options and the answer A in the second column, each under an empty first cell.
        /// </summary>
        private static readonly string[] GoodP1 = { "1.1", "Câu?", "", "a", "", "b", "", "c", "", "d", "", "A" };

        /// <summary>
        /// Each row gives the expected code, a text the messages must contain, the column count and
        /// the cells row by row. An empty expected text is contained in any message, so for code 3
        /// only the code is checked.
        /// </summary>
        public static IEnumerable<object[]> BadBanks => new[]
        {
            new object[] { 2, "Bảng chứa câu hỏi phải có 2 cột", 3, new[] { "1.1", "Câu?", "" } },
            new object[] { 3, "", 2, new[] { "1.1", "Câu?", "", "a", "", "b" } },
            new object[] { 3, "Có lỗi ở câu đầu tiên, Phần 3, Thiếu đáp án", 2, new[] { "3.1", "Tính?" } },
            new object[] { 4, "Có lỗi ở câu số 2, Phần 1, đáp án phải là A, B, C, hoặc D", 2, GoodP1.Concat(new[] { "1.2", "Câu?", "", "a", "", "b", "", "c", "", "d", "", "AB" }).ToArray() },
            new object[] { 4, "Có lỗi ở câu đầu tiên, Phần 1", 2, new[] { "1.1", "Câu?", "", "a", "", "b", "", "c", "", "d", "", "*" } },
            new object[] { 4, "Phần 2, đáp án chỉ chứa các ký tự D, đ, Đ hoặc S", 2, new[] { "2.1", "Câu?", "", "a", "", "b", "", "c", "", "d", "", "DXSD" } },
            new object[] { 5, "Phần 2, số lượng đáp án chưa đủ 4", 2, new[] { "2.1", "Câu?", "", "a", "", "b", "", "c", "", "d", "", "DSD" } },
            new object[] { 5, "Phần 3, đáp án chỉ chứa các ký tự số và không vượt quá 4 ký tự", 2, new[] { "3.1", "Tính?", "", "12345" } },
            new object[] { 6, "Có lỗi ở câu đầu tiên, Phần 3, Thiếu đáp án", 2, new[] { "3.1", "Tính?", "", "x" } },
        };

        [Theory]
        [MemberData(nameof(BadBanks))]
        public void ValidateAndStoreQB_ReturnsTheCodeOfABadBank_WithItsMessage(int code, string message, int columns, string[] cells)
        {
            // The bank must fail in the same way in both readers.
            foreach (var (_, got, messages) in Common.ReadBoth(Common.Bank(columns, cells)))
            {
                Assert.Equal(code, got);
                Assert.Contains(message, messages);
            }
        }

        [Fact]
        public void ValidateAndStoreQB_RefusesADocumentWithoutOneTable_AnUnknownRow_AndStopsQuietlyAtAPart3RowWithoutAStem()
        {
            var blank = Path.Combine(Common.NewDir(), "trong.docx");
            new Aspose.Words.Document().Save(blank);
            // A document with no table gives code 1 from both readers.
            Assert.All(Common.ReadBoth(blank), r => Assert.Equal(1, r.Code));

            // After the Part 1 question, a 3.1 row with an empty stem ends the reading with code 0
            // and no message. The 3.2 question below it is therefore not stored either.
            foreach (var (de, code, messages) in Common.ReadBoth(Common.Bank(GoodP1.Concat(new[] { "3.1", "", "", "", "3.2", "Tính?", "", "1" }).ToArray())))
            {
                Assert.Equal(0, code);
                Assert.Equal("", messages);
                Assert.Equal(1, de.P1.DSCauHoi.Count);
                Assert.Equal(0, de.P3.DSCauHoi.Count);
            }
            var unknown = Common.ReadBoth(Common.Bank(GoodP1.Concat(new[] { "4.1", "Không rõ" }).ToArray()));
            Assert.All(unknown, r => Assert.Equal(100, r.Code));
            // Row 7 is the one after the six rows of GoodP1. Only the first reader's messages,
            // those of the Aspose.Words reader, are checked for it.
            Assert.Contains("Có lỗi ở dòng số 7, Câu dẫn: Không rõ", unknown[0].Messages);
        }

        [Fact]
        public void AnswerTableExports_RefuseAFileThatExists_AndTheWordTableMoreThan24Codes()
        {
            // Each reader gets its own bank, built from GoodP1 by a separate ReadBoth call.
            var de = (DeThi)Common.ReadBoth(Common.Bank(GoodP1))[0].De;
            var word = (TestPro2025_Lite.DeThi)Common.ReadBoth(Common.Bank(GoodP1))[1].De;
            var aspose = new DapAn();
            var lite = new TestPro2025_Lite.DapAn();
            // Loads each exam's answers 25 times, which is more than the 24 codes the test's name
            // gives as the Word table's limit.
            for (int i = 0; i < 25; i++)
            {
                aspose.NapDapAn(de);
                lite.NapDapAn(word);
            }
            var dir = Common.NewDir();
            var existing = Path.Combine(dir, "DapAn.xlsx");
            File.WriteAllText(existing, "");
            // Both Excel exports return false for the file that already exists, and its length
            // stays 0.
            Assert.False(aspose.ExportBangDapAnToExcel(existing));
            Assert.False(lite.ExportBangDapAn(existing));
            Assert.Equal(0, new FileInfo(existing).Length);
            // The Word export refuses the 25 codes and writes no file.
            Assert.False(aspose.ExportBangDapAnToWord(Path.Combine(dir, "DapAn.docx")));
            Assert.False(File.Exists(Path.Combine(dir, "DapAn.docx")));
        }
    }
}
