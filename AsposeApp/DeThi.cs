/*
 * Loads a question bank from a Word table into three question lists, shuffles them, and writes an
 * exam into a target Aspose.Words document. ValidateAndStoreQB walks the bank table's rows,
 * classifies each block by the prefix of its first cell, and fills P1, P2 and P3. TronDe then
 * shuffles each part, and InDe writes the part headings and one table per question. Column widths
 * and the four layout tables are static fields shared by every instance and are filled by
 * SetColsWidth and InDe, so docTableTemplate must hold at least four tables before InDe runs. The
 * layout of each option question is picked by comparing an estimated content length with those
 * widths.
 */
using System;
using System.Linq;
using System.IO;
using Aspose.Words;
using Aspose.Words.Tables;
using System.Windows.Forms;
using Aspose.Words.Drawing;
namespace AsposeApp
{
    /// <summary>
    /// Holds the three parts of one exam; the title, width and layout table fields are static, so
    /// every instance shares them.
    /// </summary>
    public class DeThi
    {
        #region public property
        public static string TitleP1 = "<#PHẦN I. Câu trắc nghiệm nhiều phương án lựa chọn.> Thí sinh trả lời từ câu 1 đến câu <#P1_ToCau>. Mỗi câu hỏi thí sinh chỉ chọn một phương án.";
        public static string TitleP2 = "<#PHẦN II. Câu trắc nghiệm đúng sai.> Thí sinh trả lời từ câu 1 đến câu <#P2_ToCau>. <#Trong mỗi ý a), b), c), d)> ở mỗi câu, thí sinh chọn đúng hoặc sai.";
        public static string TitleP3 = "<#PHẦN III. Câu trắc nghiệm trả lời ngắn.> Thí sinh trả lời từ câu 1 đến câu <#P3_ToCau>.";
        /// <summary>
        /// Font size given to the builder before each part heading in InDe.
        /// </summary>
        public static int TitleFontSize = 13;
        public DeThi()
        {

        }

        /// <summary>
        /// Question lists per part: ValidateAndStoreQB clears and refills them, TronDe shuffles
        /// them, and InDe prints them in list order.
        /// </summary>
        public Phan1 P1 = new Phan1();
        public Phan2 P2 = new Phan2();
        public Phan3 P3 = new Phan3();
        /// <summary>
        /// Written into the document in place of the &lt;#MaDe&gt; marker at the end of InDe.
        /// </summary>
        public string MaDeThi;

        #endregion

        #region static property

        /// <summary>
        /// Width of the label column that holds "Câu n."; SetColsWidth subtracts it from the page
        /// content width to get rightColWidth, and the Helper width setters also receive it.
        /// </summary>
        public static int leftColWidth = 60;
        /// <summary>
        /// Width of one option-label column; three are subtracted for the one-row layout and one
        /// for the two-per-row layout.
        /// </summary>
        public static int ABCDColWidth = 33;
        public static int LeftColFontSize = 12;
        public static string LeftColFontName = "Times New Roman";
        public static bool QuestionLabelBold = true;

        #endregion

        #region private property

        public string errMsg;
        /// <summary>
        /// Derived widths, set by SetColsWidth; InDe_Phan1 and InDe_Phan2 compare them with each
        /// question's GetDoDaiMax to pick a layout.
        /// </summary>
        public static int PageContentWidth;
        public static int rightColWidth;
        public static int ColWidth4PhuongAn1Dong;
        public static int ColWidth2PhuongAn1Dong;
        public static int ColWidthCaCau1Dong;
        public static Document docDeThiHeaderTemplate;
        public static Document docDeThiFooterTemplate;

        /// <summary>
        /// Source of the layout tables; InDe copies its tables at index 0 to 3, so it must be
        /// loaded with at least four tables first.
        /// </summary>
        public static Document docTableTemplate;
        /// <summary>
        /// Working tables that are refilled for every question and handed to
        /// AsposeHelper.InsertAsposeTableIntoAnotherDocument; the same object is reused across
        /// questions and parts.
        /// </summary>
        public static Table tbl4PATren1Dong;
        public static Table tbl4PATren2Dong;
        public static Table tbl4PATren4Dong;
        public static Table tblCaCauTren1Dong;
        #endregion
        #region SetColParams

        public static bool SetColsWidth(Document docToWriteDeThi)
        {
            try
            {
                // Example with a content width of 480 and the defaults 60 and 33: the right column
                // is 420, the four-per-row width is (420-99)/4 = 80 by integer division, the
                // two-per-row width is (420-33)/2 = 193, and the whole-question width is 420.
                PageContentWidth = (int)AsposeHelper.GetContentViewWidth(docToWriteDeThi);
                rightColWidth = PageContentWidth - leftColWidth;

                ColWidth4PhuongAn1Dong = (rightColWidth - ABCDColWidth * 3) / 4;
                ColWidth2PhuongAn1Dong = (rightColWidth - ABCDColWidth) / 2;
                ColWidthCaCau1Dong = rightColWidth;
                return true;
            }
            catch
            {
                // If reading the width throws, none of the derived widths are updated and false is
                // returned.
                MessageBox.Show("Bạn chưa đăng ký bản quyền hoặc máy tính chưa kết nối Internet hoặc máy chủ đang bảo trì!\n\nHãy đăng ký bản quyền hoặc kiểm tra đường truyền mạng!.\n\nLiên hệ tác giả theo SĐT/Zalo: 0900.000000", "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return false;
            }
        }
        /// <summary>
        /// Set các tham số này trước khi Export
        /// </summary>
        public void SetParams(int _PageContentWidth, int _leftColWidth, int _rightColWidth, int _LeftColFontSize, string _LeftColFontName, bool _QuestionLabelBold)
        {
            // These are static fields, so the values reach every DeThi instance. InDe calls
            // SetColsWidth, which recomputes PageContentWidth and rightColWidth from the document,
            // so the two widths given here are replaced when printing starts, while the other
            // values are kept.
            PageContentWidth = _PageContentWidth;
            leftColWidth = _leftColWidth;
            rightColWidth = _rightColWidth;
            LeftColFontSize = _LeftColFontSize;
            LeftColFontName = _LeftColFontName;
            QuestionLabelBold = _QuestionLabelBold;

        }
        /// <summary>
        /// Set các tham số này trước khi Export.
        /// </summary>
        public static void SetTitleParts(string part1Title, string part2Title, string part3Title)
        {
            TitleP1 = part1Title;
            TitleP2 = part2Title;
            TitleP3 = part3Title;
        }
        #endregion

        #region load

        public string[] GetDSMaDeFromText(string S)
        {
            // Splits on commas without trimming, so "101,102" gives "101" and "102", while "101,
            // 102" gives "101" and " 102".
            return S.Split(',');
        }

        public void ClearNHCH()
        {
            // Called at the start of ValidateAndStoreQB, so a new load never appends to questions
            // from an earlier one.
            this.P1.DSCauHoi.Clear();
            this.P2.DSCauHoi.Clear();
            this.P3.DSCauHoi.Clear();
        }

        #endregion

        #region QB_VALIDATOR
        public int ValidateAndStoreQB(Document doc)
        {
            try
            {
                // Returns 1 without showing a message.
                if (doc.FirstSection.Body.Tables.Count != 1)
                {
                    return 1;
                }
                Table tbl = doc.FirstSection.Body.Tables[0];
                if (tbl.FirstRow.Cells.Count != 2)
                {
                    MessageBox.Show("File ngân hàng câu hỏi không đúng định dạng. Bảng chứa câu hỏi phải có 2 cột!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return 2;
                }

                const string pattern_p1 = "1.";
                const string pattern_p2 = "2.";
                const string pattern_p3 = "3.";

                int n_p1 = 0;
                int n_p2 = 0;
                int n_p3 = 0;


                int count = tbl.Rows.Count;
                ClearNHCH();

                for (int i = 0; i < count;)
                {
                    string r = tbl.Rows[i].Cells[1].Range.Text.Trim().Replace("\r", string.Empty).Replace("\u0007", string.Empty);

                    string stt1 = tbl.Rows[i].Cells[0].Range.Text.Trim().Replace("\r", string.Empty).Replace("\u0007", string.Empty);

                    // This is a prefix match on the label, so labels like "1.1" or "1.12" all go
                    // to part I; the branches are tried in the order 1., 2., 3.
                    if (stt1.StartsWith(pattern_p1))
                    {
                        if (i + 5 >= tbl.Rows.Count)
                        {
                            return 3;
                        }
                        string da = tbl.Rows[i + 5].Cells[1].Range.Text.Replace("\r", string.Empty).Replace("\u0007", string.Empty).Trim();

                        // The key must pass Helper.CheckString against A, B, C, D and '*', and it
                        // must leave exactly one letter once '*' is removed. For example, "B*"
                        // gives "B", while "AB" or a lone "*" fails with code 4.
                        if (!Helper.CheckString(da, "ABCD*") || da.Replace("*", "").Length != 1)
                        {
                            // n_p1 counts accepted questions, so the failing question's number is
                            // n_p1 + 1.
                            if (n_p1 == 0)
                                MessageBox.Show("Có lỗi ở câu đầu tiên, Phần 1, đáp án phải là A, B, C, hoặc D!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            if (n_p1 > 0)
                                MessageBox.Show("Có lỗi ở câu số " + (n_p1 + 1).ToString() + ", Phần 1, đáp án phải là A, B, C, hoặc D!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return 4;
                        }
                        n_p1++;
                        CauHoiPhan1 ch = new CauHoiPhan1();
                        ch.CauDan.Data = tbl.Rows[i].Cells[1];
                        for (int j = 0; j < ch.DSTraLoi.Length; j++)
                        {
                            // Each option keeps a reference to its bank cell, and DoDaiNoiDung
                            // stores its length estimate for the layout choice.
                            ch.DSTraLoi[j].Data = tbl.Rows[i + j + 1].Cells[1];
                            //Do dai noi dung cua moi phuong an.
                            if (ch.DSTraLoi[j].Data.GetChildNodes(NodeType.Shape, true).Count > 0)
                            {
                                Shape shape = (Shape)ch.DSTraLoi[j].Data.GetChild(NodeType.Shape, 0, true);
                                // Estimated option width is 6 units per character of cell text,
                                // plus the width of the first shape in the cell. For example,
                                // 20 characters and a 100-wide image give
                                // 20*6+100 = 220. The layout step compares this value with the
                                // computed column widths.
                                ch.DSTraLoi[j].DoDaiNoiDung = ch.DSTraLoi[j].Data.Range.Text.Length * 6 + (int)(shape.Width);
                            }
                            else ch.DSTraLoi[j].DoDaiNoiDung = ch.DSTraLoi[j].Data.Range.Text.Length * 6;
                        }
                        // A '*' in the key fixes the option order for this question: DuocPhepDaoY
                        // becomes false and the star is dropped from DapAn, so "C*" stores "C".
                        if (da.Contains("*"))
                        {
                            ch.DapAn = da.Replace("*", "");
                            ch.DuocPhepDaoY = false;
                        }
                        else
                        {
                            ch.DapAn = da;
                            ch.DuocPhepDaoY = true;
                        }
                        P1.DSCauHoi.Add(ch);
                        i += 6;
                    }
                    else if (stt1.StartsWith(pattern_p2))
                    {
                        // Part II uses the same six-row block as part I: a stem, four statements
                        // and a key row.
                        if (i + 5 >= tbl.Rows.Count)
                        {
                            return 3;
                        }
                        string da = tbl.Rows[i + 5].Cells[1].Range.Text.Replace("\r", string.Empty).Replace("\u0007", string.Empty).Trim();

                        // The letters đ and Đ are folded to D before any check, so "ĐSSđ" becomes
                        // "DSSD". The key must then be exactly 4 characters, one per statement,
                        // each passing Helper.CheckString against D and S.
                        da = da.Replace("đ", "D").Replace("Đ", "D");
                        if (da.Length != 4)
                        {
                            if (n_p2 == 0)
                                MessageBox.Show("Có lỗi ở câu đầu tiên, Phần 2, số lượng đáp án chưa đủ 4!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            if (n_p2 > 0)
                                MessageBox.Show("Có lỗi ở câu số " + (n_p2 + 1).ToString() + ", Phần 2, số lượng đáp án chưa đủ 4!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return 5;
                        }
                        if (!Helper.CheckString(da, "DS"))
                        {

                            if (n_p2 == 0)
                                MessageBox.Show("Có lỗi ở câu đầu tiên, Phần 2, đáp án chỉ chứa các ký tự D, đ, Đ hoặc S!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            if (n_p2 > 0)
                                MessageBox.Show("Có lỗi ở câu số " + (n_p2 + 1).ToString() + ", Phần 2, chỉ chứa các ký tự D hoặc S!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return 4;
                        }
                        n_p2++;

                        CauHoiPhan2 ch = new CauHoiPhan2();
                        ch.CauDan.Data = tbl.Rows[i].Cells[1];
                        for (int j = 0; j < ch.DSTraLoi.Length; j++)
                        {
                            ch.DSTraLoi[j].Data = tbl.Rows[i + j + 1].Cells[1];
                            //Do dai noi dung cua moi phuong an.
                            if (ch.DSTraLoi[j].Data.GetChildNodes(NodeType.Shape, true).Count > 0)
                            {
                                Shape shape = (Shape)ch.DSTraLoi[j].Data.GetChild(NodeType.Shape, 0, true);
                                ch.DSTraLoi[j].DoDaiNoiDung = ch.DSTraLoi[j].Data.Range.Text.Length * 6 + (int)(shape.Width);
                            }
                            else ch.DSTraLoi[j].DoDaiNoiDung = ch.DSTraLoi[j].Data.Range.Text.Length * 6;
                        }
                        ch.DapAn = da;
                        // DapAn keeps the whole string, while DapAnCacY receives it split by
                        // Helper.StringToArray.
                        ch.DapAnCacY = Helper.StringToArray(da);

                        P2.DSCauHoi.Add(ch);
                        i += 6;
                    }
                    else if (stt1.StartsWith(pattern_p3))
                    {
                        // A part III block is two rows, a stem and an answer; a missing answer row
                        // returns 3 with a message.
                        if (i + 1 >= tbl.Rows.Count)
                        {
                            if (n_p3 == 0)
                                MessageBox.Show("Có lỗi ở câu đầu tiên, Phần 3, Thiếu đáp án!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            if (n_p3 > 0)
                                MessageBox.Show("Có lỗi ở câu số " + (n_p3 + 1).ToString() + ", Phần 3, Thiếu đáp án!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            return 3;
                        }

                        string da = tbl.Rows[i + 1].Cells[1].Range.Text.Replace("\r", string.Empty).Replace("\u0007", string.Empty).Trim();

                        // Commas are turned into points first, so "-1,5" becomes "-1.5" (length 4,
                        // accepted) and "12,25" becomes "12.25" (length 5, code 5).
                        da = da.Replace(",", ".");
                        if (da.Length > 4 || da.Length == 0)
                        {
                            // An empty stem ends reading with code 0, as an empty row does. The
                            // questions read so far are kept, and no message is shown.
                            if (r == "")
                                return 0;

                            if (n_p3 == 0)
                                MessageBox.Show("Có lỗi ở câu đầu tiên, Phần 3, đáp án chỉ chứa các ký tự số và không vượt quá 4 ký tự!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            if (n_p3 > 0)
                                MessageBox.Show("Có lỗi ở câu số " + (n_p3 + 1).ToString() + ", Phần 3, đáp án chỉ chứa các ký tự số và không vượt quá 4 ký tự!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return 5;
                        }
                        // Characters are checked against the digits, '-' and '.'; the same
                        // empty-stem rule as above returns 0 before any message.
                        if (!Helper.CheckString(da, "-.0123456789"))
                        {
                            if (r == "")
                                return 0;

                            if (n_p3 == 0)
                                MessageBox.Show("Có lỗi ở câu đầu tiên, Phần 3, Thiếu đáp án!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            if (n_p3 > 0)
                                MessageBox.Show("Có lỗi ở câu số " + (n_p3 + 1).ToString() + ", Phần 3, Thiếu đáp án!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return 6;
                        }
                        n_p3++;
                        CauHoiPhan3 ch = new CauHoiPhan3();
                        ch.CauDan.Data = tbl.Rows[i].Cells[1];
                        ch.DapAn = da;
                        P3.DSCauHoi.Add(ch);
                        i += 2;
                    }
                    else
                    {
                        // A label that matches no part ends reading. With an empty stem, the row
                        // is taken as the table's end and the method returns 0, so later rows are
                        // ignored. With stem text, the row is reported by its 1-based number and
                        // the method returns 100.
                        if (r != "")
                        {
                            MessageBox.Show("Có lỗi ở dòng số " + (i + 1).ToString() + ", Câu dẫn: " + r, "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return 100;
                        }
                        return 0;
                    }
                    // Lets the Windows Forms message loop run between blocks, so the window stays
                    // responsive while large tables load.
                    Application.DoEvents();
                }
            }
            catch (Exception)
            {
                // Any exception returns 100 without showing a message.
                return 100;
            }
            return 0;
        }
        #endregion

        #region NHCH_VALIDATOR

        public bool ImportNHCHFromWord(Document doc)
        {
            return true;
        }

        #endregion

        #region Export de ra excel
        public void ExportDapAnToExcel()
        {
        }
        #endregion

        #region Trộn Đề
        /// <summary>
        /// Sets each part's flags right before its DaoCau call, in the order I, II, III; part III
        /// gets only the question-order flag. Returns an empty string on success or the exception
        /// message on failure, so callers test for an empty result. If a later part throws, the
        /// earlier parts stay shuffled.
        /// </summary>
        public string TronDe(bool ChoPhepDaoCauP1 = true, bool ChoPhepDaoCauP2 = true, bool ChoPhepDaoCauP3 = true, bool ChoPhepDaoPAP1 = true, bool ChoPhepDaoPAP2 = true)
        {
            try
            {
                P1.ChoPhepDaoCau = ChoPhepDaoCauP1;
                P1.ChoPhepDaoY = ChoPhepDaoPAP1;
                P1.DaoCau();

                P2.ChoPhepDaoCau = ChoPhepDaoCauP2;
                P2.ChoPhepDaoY = ChoPhepDaoPAP2;
                P2.DaoCau();

                P3.ChoPhepDaoCau = ChoPhepDaoCauP3;
                P3.DaoCau();
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        #endregion

        #region InDe

        public void InDe(Document doc)
        {
            // The widths must be computed before the templates are sized and before InDe_Phan1 and
            // InDe_Phan2 compare lengths against them.
            SetColsWidth(doc);
            {
                #region Tạo các bảng tablecopy từ template
                // Indices 0 to 3 of docTableTemplate map to the one-row, two-row, four-row and
                // whole-question layouts; the copies are kept in static fields and reused for
                // every question.
                tbl4PATren1Dong = AsposeHelper.CopyTableFromDocument(0, docTableTemplate);
                tbl4PATren2Dong = AsposeHelper.CopyTableFromDocument(1, docTableTemplate);
                tbl4PATren4Dong = AsposeHelper.CopyTableFromDocument(2, docTableTemplate);
                tblCaCauTren1Dong = AsposeHelper.CopyTableFromDocument(3, docTableTemplate);

                // Each layout table is sized from the page content width and the left column
                // width.
                Helper.SetWidthFor4Cau1Dong(PageContentWidth, tbl4PATren1Dong, leftColWidth);
                Helper.SetWidthFor4Cau2Dong(PageContentWidth, tbl4PATren2Dong, leftColWidth);
                Helper.SetWidthFor4Cau4Dong(PageContentWidth, tbl4PATren4Dong, leftColWidth);
                Helper.SetWidthForCaCau1Dong(PageContentWidth, tblCaCauTren1Dong, leftColWidth);

                #endregion

                #region Viết phần chung đé thi.

                DocumentBuilder builder = new DocumentBuilder(doc);
                // Writing starts at the document end, so any content already in doc stays ahead of
                // the exam.
                builder.MoveToDocumentEnd();

                builder.ParagraphFormat.SpaceBefore = 0;
              
                AsposeHelper.WriteText(builder, "", true);

                if ((P2.DSCauHoi.Count > 0) || (P3.DSCauHoi.Count > 0))
                {
                    builder.ParagraphFormat.LineSpacing = 14;
                    builder.ParagraphFormat.SpaceBefore = 0;
                    builder.Font.Size = TitleFontSize;

                    AsposeHelper.WriteTextWithBold(builder, "PHẦN I. Câu trắc nghiệm nhiều phương án lựa chọn. ");
                    AsposeHelper.WriteText(builder, "Thí sinh trả lời từ câu 1 đến câu " + P1.DSCauHoi.Count.ToString() + " . Mỗi câu hỏi thí sinh chỉ chọn một phương án.");
                    builder.ParagraphFormat.SpaceAfter = 6;
                }
                this.InDe_Phan1(doc);

                if ((P2.DSCauHoi.Count > 0))
                {
                    // The part methods insert tables through AsposeHelper rather than through this
                    // builder, so the builder is moved back to the end before each heading.
                    builder.MoveToDocumentEnd();


                    builder.ParagraphFormat.LineSpacing = 14;
                  

                    // A SpaceBefore of 6 separates this heading from the previous part, unlike the
                    // 0 used before part I.
                    builder.ParagraphFormat.SpaceBefore = 6;
                    builder.Font.Size = TitleFontSize;

                   

                    AsposeHelper.WriteTextWithBold(builder, "PHẦN II. Câu trắc nghiệm đúng sai. ");
                    AsposeHelper.WriteText(builder, "Thí sinh trả lời từ câu 1 đến câu " + P2.DSCauHoi.Count.ToString() + ". ");
                    AsposeHelper.WriteTextWithBold(builder, "Trong mỗi ý a), b), c), d)");
                    AsposeHelper.WriteText(builder, " ở mỗi câu, thí sinh chọn đúng hoặc sai.");
                    builder.ParagraphFormat.SpaceAfter = 6;

                    this.InDe_Phan2(doc);
                }

                if ((P3.DSCauHoi.Count > 0))
                {
                    builder.MoveToDocumentEnd();


                    builder.ParagraphFormat.LineSpacing = 14;
                    builder.Font.Size = TitleFontSize;
                    builder.ParagraphFormat.SpaceBefore = 6;

                    AsposeHelper.WriteTextWithBold(builder, "PHẦN III. Câu trắc nghiệm trả lời ngắn. ");
                    AsposeHelper.WriteText(builder, "Thí sinh trả lời từ câu 1 đến câu " + P3.DSCauHoi.Count + ".");
                    builder.ParagraphFormat.SpaceAfter = 6;
                    this.InDe_Phan3(doc);
                }

                // Placeholders are filled last, after every part is written, so PageCount covers
                // the whole document; the "00" format prints 3 pages as "03".
                AsposeHelper.ReplaceText("<#MaDe>", MaDeThi, doc);
                AsposeHelper.ReplaceText("<#SoTrang>", doc.PageCount.ToString("00"), doc);
                #endregion
            }
        }

        /// <summary>
        /// For each question, the largest option estimate picks a layout: below
        /// ColWidth4PhuongAn1Dong all four options share one row, below ColWidth2PhuongAn1Dong two
        /// go per row, and otherwise one goes per row. With the widths 80 and 193 from above, 75
        /// gives one row, 150 two rows and 200 four rows; an equal value falls to the next, wider
        /// layout.
        /// </summary>
        public void InDe_Phan1(Document doc)
        {

            // Labels use the list position, so after TronDe the printed numbers follow the
            // shuffled order and restart at 1 in each part.
            for (int i = 0; i < P1.DSCauHoi.Count; i++)
            {
                if (P1.DSCauHoi[i].GetDoDaiMax() < ColWidth4PhuongAn1Dong)
                {
                    //Nếu cả 4 phương án đều đủ ngắn, (Thể hiện trên 1 dòng).
                    AsposeHelper.SetCellText(tbl4PATren1Dong.Rows[0].Cells[0], "Câu " + (i + 1).ToString() + ".");
                    // In the one-row table, the label and stem share row 0, and the options go to
                    // cells 1, 3, 5 and 7 of row 1.
                    AsposeHelper.CopyCellContent(P1.DSCauHoi[i].CauDan.Data, tbl4PATren1Dong.Rows[0].Cells[1]);
                    AsposeHelper.CopyCellContent(P1.DSCauHoi[i].DSTraLoi[0].Data, tbl4PATren1Dong.Rows[1].Cells[1]);
                    AsposeHelper.CopyCellContent(P1.DSCauHoi[i].DSTraLoi[1].Data, tbl4PATren1Dong.Rows[1].Cells[3]);
                    AsposeHelper.CopyCellContent(P1.DSCauHoi[i].DSTraLoi[2].Data, tbl4PATren1Dong.Rows[1].Cells[5]);
                    AsposeHelper.CopyCellContent(P1.DSCauHoi[i].DSTraLoi[3].Data, tbl4PATren1Dong.Rows[1].Cells[7]);
                    // The same table object is refilled for the next question, so its cells are
                    // overwritten on each pass.
                    AsposeHelper.InsertAsposeTableIntoAnotherDocument(doc, tbl4PATren1Dong);
                }
                else if (P1.DSCauHoi[i].GetDoDaiMax() < ColWidth2PhuongAn1Dong)
                {
                    //Nếu cả 4 phương án vừa đủ dài  1 dòng (Hiển thị trên 2 dòng nhưng mỗi dòng 2 phương án A  &B và C &D).
                    AsposeHelper.SetCellText(tbl4PATren2Dong.Rows[0].Cells[0], "Câu " + (i + 1).ToString() + ".");
                    AsposeHelper.CopyCellContent(P1.DSCauHoi[i].CauDan.Data, tbl4PATren2Dong.Rows[0].Cells[1]);
                    AsposeHelper.CopyCellContent(P1.DSCauHoi[i].DSTraLoi[0].Data, tbl4PATren2Dong.Rows[1].Cells[1]);
                    AsposeHelper.CopyCellContent(P1.DSCauHoi[i].DSTraLoi[1].Data, tbl4PATren2Dong.Rows[1].Cells[3]);
                    // Options C and D move to row 2, into the same cells 1 and 3 that A and B use
                    // in row 1.
                    AsposeHelper.CopyCellContent(P1.DSCauHoi[i].DSTraLoi[2].Data, tbl4PATren2Dong.Rows[2].Cells[1]);
                    AsposeHelper.CopyCellContent(P1.DSCauHoi[i].DSTraLoi[3].Data, tbl4PATren2Dong.Rows[2].Cells[3]);
                    AsposeHelper.InsertAsposeTableIntoAnotherDocument(doc, tbl4PATren2Dong);
                }
                else
                {
                    //Hiển thị trên 4 dòng. (Mỗi dòng 1 phương án)
                    AsposeHelper.SetCellText(tbl4PATren4Dong.Rows[0].Cells[0], "Câu " + (i + 1).ToString() + ".");
                    AsposeHelper.CopyCellContent(P1.DSCauHoi[i].CauDan.Data, tbl4PATren4Dong.Rows[0].Cells[1]);
                    // Rows 1 to 4 each carry one option in cell 1.
                    AsposeHelper.CopyCellContent(P1.DSCauHoi[i].DSTraLoi[0].Data, tbl4PATren4Dong.Rows[1].Cells[1]);
                    AsposeHelper.CopyCellContent(P1.DSCauHoi[i].DSTraLoi[1].Data, tbl4PATren4Dong.Rows[2].Cells[1]);
                    AsposeHelper.CopyCellContent(P1.DSCauHoi[i].DSTraLoi[2].Data, tbl4PATren4Dong.Rows[3].Cells[1]);
                    AsposeHelper.CopyCellContent(P1.DSCauHoi[i].DSTraLoi[3].Data, tbl4PATren4Dong.Rows[4].Cells[1]);
                    AsposeHelper.InsertAsposeTableIntoAnotherDocument(doc, tbl4PATren4Dong);
                }
            }
        }

        /// <summary>
        /// Uses the same three-way layout choice and the same shared tables as InDe_Phan1, with the
        /// four statements in the option positions; when the list is empty, nothing is written.
        /// </summary>
        public void InDe_Phan2(Document doc)
        {
            if (P2.DSCauHoi.Count > 0)
            {
                int DoDaiMax;
                for (int i = 0; i < P2.DSCauHoi.Count; i++)
                {
                    DoDaiMax = P2.DSCauHoi[i].GetDoDaiMax();
                    if (DoDaiMax < ColWidth4PhuongAn1Dong)
                    {
                        //Nếu cả 4 phương án đều đủ ngắn, (Thể hiện trên 1 dòng).
                        AsposeHelper.SetCellText(tbl4PATren1Dong.Rows[0].Cells[0], "Câu " + (i + 1).ToString() + ".");
                        AsposeHelper.CopyCellContent(P2.DSCauHoi[i].CauDan.Data, tbl4PATren1Dong.Rows[0].Cells[1]);
                        AsposeHelper.CopyCellContent(P2.DSCauHoi[i].DSTraLoi[0].Data, tbl4PATren1Dong.Rows[1].Cells[1]);
                        AsposeHelper.CopyCellContent(P2.DSCauHoi[i].DSTraLoi[1].Data, tbl4PATren1Dong.Rows[1].Cells[3]);
                        AsposeHelper.CopyCellContent(P2.DSCauHoi[i].DSTraLoi[2].Data, tbl4PATren1Dong.Rows[1].Cells[5]);
                        AsposeHelper.CopyCellContent(P2.DSCauHoi[i].DSTraLoi[3].Data, tbl4PATren1Dong.Rows[1].Cells[7]);
                        AsposeHelper.InsertAsposeTableIntoAnotherDocument(doc, tbl4PATren1Dong);
                    }
                    else if (DoDaiMax < ColWidth2PhuongAn1Dong)
                    {
                        //Nếu cả 4 phương án vừa đủ dài  1 dòng (Hiển thị trên 2 dòng nhưng mỗi dòng 2 phương án A  &B và C &D).
                        AsposeHelper.SetCellText(tbl4PATren2Dong.Rows[0].Cells[0], "Câu " + (i + 1).ToString() + ".");
                        AsposeHelper.CopyCellContent(P2.DSCauHoi[i].CauDan.Data, tbl4PATren2Dong.Rows[0].Cells[1]);
                        AsposeHelper.CopyCellContent(P2.DSCauHoi[i].DSTraLoi[0].Data, tbl4PATren2Dong.Rows[1].Cells[1]);
                        AsposeHelper.CopyCellContent(P2.DSCauHoi[i].DSTraLoi[1].Data, tbl4PATren2Dong.Rows[1].Cells[3]);
                        AsposeHelper.CopyCellContent(P2.DSCauHoi[i].DSTraLoi[2].Data, tbl4PATren2Dong.Rows[2].Cells[1]);
                        AsposeHelper.CopyCellContent(P2.DSCauHoi[i].DSTraLoi[3].Data, tbl4PATren2Dong.Rows[2].Cells[3]);
                        AsposeHelper.InsertAsposeTableIntoAnotherDocument(doc, tbl4PATren2Dong);
                    }
                    else
                    {
                        //Hiển thị trên 4 dòng. (Mỗi dòng 1 phương án)
                        AsposeHelper.SetCellText(tbl4PATren4Dong.Rows[0].Cells[0], "Câu " + (i + 1).ToString() + ".");
                        AsposeHelper.CopyCellContent(P2.DSCauHoi[i].CauDan.Data, tbl4PATren4Dong.Rows[0].Cells[1]);
                        AsposeHelper.CopyCellContent(P2.DSCauHoi[i].DSTraLoi[0].Data, tbl4PATren4Dong.Rows[1].Cells[1]);
                        AsposeHelper.CopyCellContent(P2.DSCauHoi[i].DSTraLoi[1].Data, tbl4PATren4Dong.Rows[2].Cells[1]);
                        AsposeHelper.CopyCellContent(P2.DSCauHoi[i].DSTraLoi[2].Data, tbl4PATren4Dong.Rows[3].Cells[1]);
                        AsposeHelper.CopyCellContent(P2.DSCauHoi[i].DSTraLoi[3].Data, tbl4PATren4Dong.Rows[4].Cells[1]);
                        AsposeHelper.InsertAsposeTableIntoAnotherDocument(doc, tbl4PATren4Dong);
                    }
                    // Keeps the form responsive between questions.
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Part III questions have no options, so each one uses the whole-question table, with the
        /// label in cell 0 and the stem in cell 1.
        /// </summary>
        public void InDe_Phan3(Document doc)
        {
            if (P3.DSCauHoi.Count > 0)
            {
                for (int i = 0; i < P3.DSCauHoi.Count; i++)
                {
                    AsposeHelper.SetCellText(tblCaCauTren1Dong.Rows[0].Cells[0], "Câu " + (i + 1).ToString() + ".");
                    AsposeHelper.CopyCellContent(P3.DSCauHoi[i].CauDan.Data, tblCaCauTren1Dong.Rows[0].Cells[1]);
                    AsposeHelper.InsertAsposeTableIntoAnotherDocument(doc, tblCaCauTren1Dong);
                    Application.DoEvents();
                }
            }
        }

        #endregion
    }
}
