/*
 * Reads a question bank from a single two-column Word table into three parts, optionally reorders
 * them, and writes them into a target Word document as formatted tables. ValidateAndStoreQB fills
 * the question lists of P1, P2 and P3 from the bank, TronDe hands each part its shuffle flags and
 * calls its DaoCau, and InDeThi prints the parts in order. InDeThi depends on static state set
 * beforehand: SetColsWidth must run against the target document, and the template tables must be
 * assigned. Layout settings, titles and templates are static, so every DeThi instance shares them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;

namespace TestPro2025_Lite
{
    /// <summary>
    /// Instances hold only the question data (P1, P2, P3). Widths, fonts, titles and template
    /// tables are static and shared by all instances.
    /// </summary>
    public class DeThi
    {

        /// <summary>
        /// The "&lt;#P1_ToCau&gt;", "&lt;#P2_ToCau&gt;" and "&lt;#P3_ToCau&gt;" markers are the
        /// only ones InDeThi replaces, each with its part's question count. The other
        /// "&lt;#...&gt;" markers reach Helper.TypeText unchanged.
        /// </summary>
        public static string TitleP1 = "<#PHẦN I. Câu trắc nghiệm nhiều phương án lựa chọn.> Thí sinh trả lời từ câu 1 đến câu <#P1_ToCau>. Mỗi câu hỏi thí sinh chỉ chọn một phương án.";
        public static string TitleP2 = "<#PHẦN II. Câu trắc nghiệm đúng sai.> Thí sinh trả lời từ câu 1 đến câu <#P2_ToCau>. <#Trong mỗi ý a), b), c), d)> ở mỗi câu, thí sinh chọn đúng hoặc sai.";
        public static string TitleP3 = "<#PHẦN III. Câu trắc nghiệm trả lời ngắn.> Thí sinh trả lời từ câu 1 đến câu <#P3_ToCau>.";

        public string MaDeThi;

        /// <summary>
        /// The lists are filled by ValidateAndStoreQB, cleared by ClearNHCH, and read in list order
        /// by InDeThi.
        /// </summary>
        public Phan1 P1 = new Phan1();
        public Phan2 P2 = new Phan2();
        public Phan3 P3 = new Phan3();
        public string errMsg;

        public void GetDSMaDeFromText(string S)
        {
            string[] MaDe = S.Split(',');
        }

        /// <summary>
        /// SetParams can write this value, but SetColsWidth overwrites it from the document's page
        /// setup, together with rightColWidth.
        /// </summary>
        public static int PageContentWidth;
        /// <summary>
        /// Width of the label column ("Câu n.") in the printed tables. It is subtracted from the
        /// content width to get rightColWidth.
        /// </summary>
        public static int leftColWidth = 60; 
        public static int rightColWidth;
        /// <summary>
        /// Writes instance arguments into static fields, so the change affects every DeThi. If
        /// SetColsWidth runs afterwards, it replaces the page and right-column widths set here and
        /// keeps leftColWidth.
        /// </summary>
        public void SetParams(int _PageContentWidth, int _leftColWidth, int _rightColWidth, int _LeftColFontSize, string _LeftColFontName, bool _QuestionLabelBold)
        {
            DeThi.PageContentWidth = _PageContentWidth;
            DeThi.leftColWidth = _leftColWidth;
            DeThi.rightColWidth = _rightColWidth;
            DeThi.LeftColFontSize = _LeftColFontSize;
            DeThi.LeftColFontName=_LeftColFontName;
            DeThi.QuestionLabelBold=_QuestionLabelBold;
        }

        /// <summary>
        /// These three widths are derived only in SetColsWidth. InDeThi compares option lengths
        /// with them to choose a table layout.
        /// </summary>
        public static int ColWidth4PhuongAn1Dong;
        public static int ColWidth2PhuongAn1Dong;
        public static int ColWidthCaCau1Dong;

        /// <summary>
        /// Width taken by each option-label column in the option tables. It is subtracted once per
        /// extra column in the derived widths.
        /// </summary>
        public static int ABCDColWidth = 33; //default

        public static int LeftColFontSize = 12; //default
        public static string LeftColFontName = "Times New Roman"; //default

        public static bool QuestionLabelBold = true; //default
        /// <summary>
        /// Derives all column widths from the target page. Example: page width 595, margins 72 and
        /// 72 give a content width of 451. With leftColWidth 60, rightColWidth is 391.
        /// ColWidth4PhuongAn1Dong is (391 - 99) / 4 = 73 and ColWidth2PhuongAn1Dong is (391 - 33) /
        /// 2 = 179, both by integer division. Returns false only if reading the page setup throws.
        /// </summary>
        public static bool SetColsWidth(Microsoft.Office.Interop.Word.Document docToWriteDeThi)
        {
            try
            {
                // Word reports page sizes in points as floats. The cast truncates, so fractional
                // points are dropped before any other width is computed.
                PageContentWidth = (int)(docToWriteDeThi.PageSetup.PageWidth - docToWriteDeThi.PageSetup.LeftMargin - docToWriteDeThi.PageSetup.RightMargin);
                rightColWidth = PageContentWidth - leftColWidth;
                ColWidth4PhuongAn1Dong = (rightColWidth - ABCDColWidth * 3) / 4; //Độ rộng cột phương án của bảng 4 phương án 1 dòng
                ColWidth2PhuongAn1Dong = ((rightColWidth - ABCDColWidth) / 2); //Độ rộng cột phương án của bảng 2 phương án 1 dòng
                ColWidthCaCau1Dong = rightColWidth; //Độ rộng của câu hỏi ở phần 3 - câu hỏi trả lời bằng số
                return true;
            }
            catch
            {
                // On failure the derived widths keep whatever values they held before, so InDeThi
                // would lay out with stale or zero widths.
                MessageBox.Show("Bạn chưa đăng ký bản quyền hoặc máy tính chưa kết nối Internet hoặc máy chủ đang bảo trì!\n\nHãy đăng ký bản quyền hoặc kiểm tra đường truyền mạng!.\n\nLiên hệ tác giả theo SĐT/Zalo: 0900.000000", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        /// <summary>
        /// Each part takes its flags just before its DaoCau call, and the parts are handled in the
        /// order I, II, III. Any exception stops the remaining parts and is reported as a message
        /// string; an empty string means success. Run this after ValidateAndStoreQB and before
        /// InDeThi so the printed order reflects it.
        /// </summary>
        public string TronDe(bool ChoPhepDaoCauP1 = true, bool ChoPhepDaoCauP2 = true, bool ChoPhepDaoCauP3 = true, bool ChoPhepDaoPAP1 = true, bool ChoPhepDaoPAP2 = true)
        {
            try
            {
                P1.ChoPhepDaoCau = ChoPhepDaoCauP1;
                P1.ChoPhepDaoY = ChoPhepDaoPAP1;// bat/ tat dao dap an
                P1.DaoCau();

                P2.ChoPhepDaoCau = ChoPhepDaoCauP2;
                P2.ChoPhepDaoY = ChoPhepDaoPAP2;
                P2.DaoCau();

                P3.ChoPhepDaoCau = ChoPhepDaoCauP3;
                // Part III gets only the question-order flag, since its questions have no option
                // list to reorder.
                P3.DaoCau();
            }
            catch (Exception ex)
            {
                // A part that has already run DaoCau keeps its new state when a later part throws.
                return ex.Message;
            }
            return "";
        }

        /// <summary>
        /// Replaces the three static title templates for all instances. New titles should keep the
        /// "&lt;#Pn_ToCau&gt;" marker if the question count is to appear.
        /// </summary>
        public static void SetTitleParts(string part1Title, string part2Title, string part3Title)
        {
            TitleP1 = part1Title;
            TitleP2 = part2Title;
            TitleP3 = part3Title;
        }
        /// <summary>
        /// Writes Part I, then Part II, then Part III at the end of the document, each with a title
        /// line. Each question is written by filling one of the static template tables and pasting
        /// a copy of it. Returns an empty string on success or the exception message on failure.
        /// </summary>
        public string InDeThi(Microsoft.Office.Interop.Word.Document docToWriteDeThi)
        {
            try
            {
                // Table widths come from PageContentWidth, so SetColsWidth must have run against
                // the target document first.
                Helper.SetWidthFor4Cau1Dong(PageContentWidth, tbl4PATren1Dong, leftColWidth);
                Helper.SetWidthFor4Cau2Dong(PageContentWidth, tbl4PATren2Dong, leftColWidth);
                Helper.SetWidthFor4Cau4Dong(PageContentWidth, tbl4PATren4Dong, leftColWidth);
                Helper.SetWidthForCaCau1Dong(PageContentWidth, tblCaCauTren1Dong, leftColWidth);
                // A part with no questions gets neither a title nor tables.
                if (P1.DSCauHoi.Count > 0)
                {
                    Helper.GotoEndOfDoc(docToWriteDeThi);
                    docToWriteDeThi.Application.Selection.ParagraphFormat.SpaceBefore = 12;
                    docToWriteDeThi.Application.Selection.ParagraphFormat.SpaceAfter = 6;
                    docToWriteDeThi.Application.Selection.ParagraphFormat.LineSpacingRule = WdLineSpacing.wdLineSpaceSingle;
                    // The title's count comes from the list size. For example, 12 questions turn
                    // "đến câu <#P1_ToCau>" into "đến câu 12".
                    Helper.TypeText(docToWriteDeThi, TitleP1.Replace("<#P1_ToCau>", P1.DSCauHoi.Count.ToString()) + "\n");

                    docToWriteDeThi.Application.Selection.ParagraphFormat.SpaceAfter = 0;
                    for (int j = 0; j < P1.DSCauHoi.Count; j++)
                    {
                        // The largest option length chooses the layout, using the widths from
                        // SetColsWidth. With widths of 73 and 179: a value of 60 picks four
                        // options on one row, 150 picks two rows of two, and 200 picks one option
                        // per row.
                        int MaxDoDaiPhuongAn = P1.DSCauHoi[j].GetDoDaiMax();
                        
                        //Chọn một trong 3 template của Table tùy vào chiều dài của phương án
                        if(MaxDoDaiPhuongAn < ColWidth4PhuongAn1Dong)//Chọn tbl4PATren1Dong
                        {
                            // The template is reused for every question. Its label and content
                            // cells are overwritten here and then pasted, so whatever was written
                            // before is replaced each time.
                            tbl4PATren1Dong.Cell(1, 1).Range.Text = "Câu " + (j + 1).ToString() + ".";
                            Helper.CopyWordContent(P1.DSCauHoi[j].CauDan.Data, tbl4PATren1Dong.Cell(1, 2).Range);
                            // In the one-row template, options go into columns 2, 4, 6 and 8 of
                            // row 2.
                            Helper.CopyWordContent(P1.DSCauHoi[j].DSTraLoi[0].Data, tbl4PATren1Dong.Cell(2, 2).Range);
                            Helper.CopyWordContent(P1.DSCauHoi[j].DSTraLoi[1].Data, tbl4PATren1Dong.Cell(2, 4).Range);
                            Helper.CopyWordContent(P1.DSCauHoi[j].DSTraLoi[2].Data, tbl4PATren1Dong.Cell(2, 6).Range);
                            Helper.CopyWordContent(P1.DSCauHoi[j].DSTraLoi[3].Data, tbl4PATren1Dong.Cell(2, 8).Range);
                            // Pasting after filling is what puts this question into the document.
                            // Filling alone changes only the template.
                            Helper.PasteWordTableIntoDocument(docToWriteDeThi, tbl4PATren1Dong);
                        }
                        else if(MaxDoDaiPhuongAn < ColWidth2PhuongAn1Dong)//Chọn tbl4PATren2Dong
                        {
                            tbl4PATren2Dong.Cell(1, 1).Range.Text = "Câu " + (j + 1).ToString() + ".";
                            Helper.CopyWordContent(P1.DSCauHoi[j].CauDan.Data, tbl4PATren2Dong.Cell(1, 2).Range);
                            // In the two-row template, options go into columns 2 and 4 of rows 2
                            // and 3.
                            Helper.CopyWordContent(P1.DSCauHoi[j].DSTraLoi[0].Data, tbl4PATren2Dong.Cell(2, 2).Range);
                            Helper.CopyWordContent(P1.DSCauHoi[j].DSTraLoi[1].Data, tbl4PATren2Dong.Cell(2, 4).Range);
                            Helper.CopyWordContent(P1.DSCauHoi[j].DSTraLoi[2].Data, tbl4PATren2Dong.Cell(3, 2).Range);
                            Helper.CopyWordContent(P1.DSCauHoi[j].DSTraLoi[3].Data, tbl4PATren2Dong.Cell(3, 4).Range);
                            Helper.PasteWordTableIntoDocument(docToWriteDeThi, tbl4PATren2Dong);
                        }
                        else //Chọn tbl4PATren4Dong
                        {
                            tbl4PATren4Dong.Cell(1, 1).Range.Text = "Câu " + (j + 1).ToString() + ".";
                            Helper.CopyWordContent(P1.DSCauHoi[j].CauDan.Data, tbl4PATren4Dong.Cell(1, 2).Range);
                            // In the four-row template, each option gets its own row (rows 2 to 5)
                            // in column 2.
                            Helper.CopyWordContent(P1.DSCauHoi[j].DSTraLoi[0].Data, tbl4PATren4Dong.Cell(2, 2).Range);
                            Helper.CopyWordContent(P1.DSCauHoi[j].DSTraLoi[1].Data, tbl4PATren4Dong.Cell(3, 2).Range);
                            Helper.CopyWordContent(P1.DSCauHoi[j].DSTraLoi[2].Data, tbl4PATren4Dong.Cell(4, 2).Range);
                            Helper.CopyWordContent(P1.DSCauHoi[j].DSTraLoi[3].Data, tbl4PATren4Dong.Cell(5, 2).Range);
                            Helper.PasteWordTableIntoDocument(docToWriteDeThi, tbl4PATren4Dong);
                        }
                        // Lets the form process pending messages between questions, so the window
                        // stays responsive during a long print.
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                if (P2.DSCauHoi.Count > 0)
                {
                    Helper.GotoEndOfDoc(docToWriteDeThi);
                    docToWriteDeThi.Application.Selection.ParagraphFormat.SpaceBefore = 12;
                    docToWriteDeThi.Application.Selection.ParagraphFormat.SpaceAfter = 6;
                    docToWriteDeThi.Application.Selection.ParagraphFormat.LineSpacingRule = WdLineSpacing.wdLineSpaceSingle;
                    Helper.TypeText(docToWriteDeThi, TitleP2.Replace("<#P2_ToCau>", P2.DSCauHoi.Count.ToString()) + "\n");

                    for (int j = 0; j < P2.DSCauHoi.Count; j++)
                    {
                        int MaxDoDaiPhuongAn = P2.DSCauHoi[j].GetDoDaiMax();
                        //Chọn một trong 3 template của Table tùy vào chiều dài của phương án
                        if (MaxDoDaiPhuongAn < ColWidth4PhuongAn1Dong)//Chọn tbl4PATren1Dong
                        {
                            tbl4PATren1Dong.Cell(1, 1).Range.Text = "Câu " + (j + 1).ToString() + ".";
                            Helper.CopyWordContent(P2.DSCauHoi[j].CauDan.Data, tbl4PATren1Dong.Cell(1, 2).Range);
                            Helper.CopyWordContent(P2.DSCauHoi[j].DSTraLoi[0].Data, tbl4PATren1Dong.Cell(2, 2).Range);
                            Helper.CopyWordContent(P2.DSCauHoi[j].DSTraLoi[1].Data, tbl4PATren1Dong.Cell(2, 4).Range);
                            Helper.CopyWordContent(P2.DSCauHoi[j].DSTraLoi[2].Data, tbl4PATren1Dong.Cell(2, 6).Range);
                            Helper.CopyWordContent(P2.DSCauHoi[j].DSTraLoi[3].Data, tbl4PATren1Dong.Cell(2, 8).Range);
                            Helper.PasteWordTableIntoDocument(docToWriteDeThi, tbl4PATren1Dong);
                        }
                        else if (MaxDoDaiPhuongAn < ColWidth2PhuongAn1Dong)//Chọn tbl4PATren2Dong
                        {
                            tbl4PATren2Dong.Cell(1, 1).Range.Text = "Câu " + (j + 1).ToString() + ".";
                            Helper.CopyWordContent(P2.DSCauHoi[j].CauDan.Data, tbl4PATren2Dong.Cell(1, 2).Range);
                            Helper.CopyWordContent(P2.DSCauHoi[j].DSTraLoi[0].Data, tbl4PATren2Dong.Cell(2, 2).Range);
                            Helper.CopyWordContent(P2.DSCauHoi[j].DSTraLoi[1].Data, tbl4PATren2Dong.Cell(2, 4).Range);
                            Helper.CopyWordContent(P2.DSCauHoi[j].DSTraLoi[2].Data, tbl4PATren2Dong.Cell(3, 2).Range);
                            Helper.CopyWordContent(P2.DSCauHoi[j].DSTraLoi[3].Data, tbl4PATren2Dong.Cell(3, 4).Range);
                            Helper.PasteWordTableIntoDocument(docToWriteDeThi, tbl4PATren2Dong);
                        }
                        else //Chọn tbl4PATren4Dong
                        {
                            tbl4PATren4Dong.Cell(1, 1).Range.Text = "Câu " + (j + 1).ToString() + ".";
                            Helper.CopyWordContent(P2.DSCauHoi[j].CauDan.Data, tbl4PATren4Dong.Cell(1, 2).Range);
                            Helper.CopyWordContent(P2.DSCauHoi[j].DSTraLoi[0].Data, tbl4PATren4Dong.Cell(2, 2).Range);
                            Helper.CopyWordContent(P2.DSCauHoi[j].DSTraLoi[1].Data, tbl4PATren4Dong.Cell(3, 2).Range);
                            Helper.CopyWordContent(P2.DSCauHoi[j].DSTraLoi[2].Data, tbl4PATren4Dong.Cell(4, 2).Range);
                            Helper.CopyWordContent(P2.DSCauHoi[j].DSTraLoi[3].Data, tbl4PATren4Dong.Cell(5, 2).Range);
                            Helper.PasteWordTableIntoDocument(docToWriteDeThi, tbl4PATren4Dong);
                        }
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                // Part III has only a stem per question, so one fixed template is used. The stored
                // key (DapAn) is not written into the document.
                if (P3.DSCauHoi.Count > 0)
                {
                    Helper.GotoEndOfDoc(docToWriteDeThi);
                    docToWriteDeThi.Application.Selection.ParagraphFormat.SpaceBefore = 12;
                    docToWriteDeThi.Application.Selection.ParagraphFormat.SpaceAfter = 6;
                    docToWriteDeThi.Application.Selection.ParagraphFormat.LineSpacingRule = WdLineSpacing.wdLineSpaceSingle;
                    Helper.TypeText(docToWriteDeThi, TitleP3.Replace("<#P3_ToCau>", P3.DSCauHoi.Count.ToString()) + "\n");

                    for (int j = 0; j < P3.DSCauHoi.Count; j++)
                    {
                        tblCaCauTren1Dong.Cell(1, 1).Range.Text = "Câu " + (j + 1).ToString() + ".";
                        Helper.CopyWordContent(P3.DSCauHoi[j].CauDan.Data, tblCaCauTren1Dong.Cell(1, 2).Range);
                        Helper.PasteWordTableIntoDocument(docToWriteDeThi, tblCaCauTren1Dong);
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
            }
            catch (Exception ex)
            {
                // Content pasted before the exception stays in the document. The caller sees only
                // the message text.
                return ex.Message;
            }
            return "";
        }

        /// <summary>
        /// These templates are static, and InDeThi needs the four tables assigned before it runs,
        /// because it writes into them directly.
        /// </summary>
        public static Microsoft.Office.Interop.Word.Document docDeThiHeaderTemplate;
        public static Microsoft.Office.Interop.Word.Document docDeThiFooterTemplate;
        public static Microsoft.Office.Interop.Word.Document docTableTemplate;
        public static Microsoft.Office.Interop.Word.Table tbl4PATren1Dong;
        public static Microsoft.Office.Interop.Word.Table tbl4PATren2Dong;
        public static Microsoft.Office.Interop.Word.Table tbl4PATren4Dong;
        public static Microsoft.Office.Interop.Word.Table tblCaCauTren1Dong;
        /// <summary>
        /// Empties the question lists of all three parts. ValidateAndStoreQB calls it before
        /// reading, so a new bank replaces the old one rather than adding to it.
        /// </summary>
        public void ClearNHCH()
        {
            P1.DSCauHoi.Clear();
            P2.DSCauHoi.Clear();
            P3.DSCauHoi.Clear();
        }
        public int ValidateAndStoreQB(Microsoft.Office.Interop.Word.Document doc)
        {
            try
            {
                Table tbl;

                // Code 1 shows no message, unlike code 2, so the caller must report it.
                if (doc.Tables.Count != 1)
                    return 1;
                tbl = doc.Tables[1];
                if (doc.Tables[1].Columns.Count != 2)
                {
                    System.Windows.Forms.MessageBox.Show("File ngân hàng câu hỏi không đúng định dạng. Bảng chứa câu hỏi phải có 2 cột!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return 2;
                }
                string traloi;
                string stt, mota;
                string cau1start = "1.";
                string cau2start = "2.";
                string cau3start = "3.";
                int p1, p2, p3;
                int rowcount;
                int iRow;
                p1 = 0; p2 = 0; p3 = 0;
                rowcount = tbl.Rows.Count;
                iRow = 1;

                // Questions added before a failing row stay in the lists when a non-zero code is
                // returned.
                ClearNHCH();
                while (iRow <= rowcount)
                {
                    // Word cell text ends with the end-of-cell marker (a carriage return followed
                    // by character 7). Both characters are removed so labels and keys compare as
                    // plain text.
                    stt = tbl.Cell(iRow, 1).Range.Text.Trim().Replace("\r", string.Empty).Replace(((char)7).ToString(), string.Empty);
                    mota = tbl.Cell(iRow, 2).Range.Text.Trim().Replace("\r", string.Empty).Replace(((char)7).ToString(), string.Empty);
                    // The label in column 1 picks the part: "1." for Part I, "2." for Part II,
                    // "3." for Part III. Anything else ends the reading.
                    if (stt.StartsWith(cau1start))
                    {
                        if (iRow + 5 > tbl.Rows.Count)
                            return 3;
                        // The key is read before the question is built, so a bad key rejects the
                        // question before anything is added.
                        traloi = tbl.Cell(iRow + 5, 2).Range.Text.Trim().Replace("\r", string.Empty).Replace(((char)7).ToString(), string.Empty).ToUpper();
                        // The key is upper-cased before the check, so a lowercase "b" is accepted
                        // as "B". It must be one letter from "ABCD", with or without a "*".
                        if (!Helper.CheckString(traloi, "ABCD*") || traloi.Replace("*", "").Length != 1)
                        {
                            if (p1 == 0)
                                System.Windows.Forms.MessageBox.Show("Có lỗi ở câu đầu tiên, Phần 1, đáp án phải là A, B, C, hoặc D!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            if (p1 > 0)
                                System.Windows.Forms.MessageBox.Show("Có lỗi ở câu số " + (p1 + 1).ToString() + ", Phần 1, đáp án phải là A, B, C, hoặc D!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return 4;
                        }
                        p1 = p1 + 1;
                        var newp1 = new CauHoiPhan1();
                          
                        // This stores a reference to the live cell range, not a copy of its text.
                        // The bank document must stay open until InDeThi copies the content.
                        newp1.CauDan.Data = tbl.Cell(iRow, 2).Range;
                        for (int i = 0; i < newp1.DSTraLoi.Length; i++)
                        {
                            newp1.DSTraLoi[i].Data = tbl.Cell(iRow + i + 1, 2).Range;
                            // The printed length is estimated as 6 per character plus the width of
                            // the first inline shape, if there is one. Example: 10 characters and
                            // a 40-point picture give 100; without the picture, 60.
                            if (newp1.DSTraLoi[i].Data.InlineShapes.Count > 0)
                                newp1.DSTraLoi[i].DoDaiNoiDung = (newp1.DSTraLoi[i].Data.Text.Length * 6) + (int)newp1.DSTraLoi[i].Data.InlineShapes[1].Width;
                            else
                                newp1.DSTraLoi[i].DoDaiNoiDung = (newp1.DSTraLoi[i].Data.Text.Length * 6);
                        }

                        // A "*" in the key fixes the option order. For example, "B*" stores DapAn
                        // "B" with DuocPhepDaoY false, and "B" stores "B" with DuocPhepDaoY true.
                        if (traloi.Contains("*"))
                        {
                            newp1.DapAn = traloi.Replace("*", "");
                            newp1.DuocPhepDaoY = false;
                        }
                        else
                        {
                            newp1.DapAn = traloi;
                            newp1.DuocPhepDaoY = true;
                        }

                        P1.DSCauHoi.Add(newp1);
                        // Skips the stem, the four options and the key row, landing on the next
                        // question's label row.
                        iRow = iRow + 6;
                    }
                    else if (stt.StartsWith(cau2start))
                    {
                        if (iRow + 5 > tbl.Rows.Count)
                            return 3;
                        traloi = tbl.Cell(iRow + 5, 2).Range.Text.Trim().Replace("\r", string.Empty).Replace(((char)7).ToString(), string.Empty);
                        
                        // Both forms of "đ" become "D", so "ĐSđS" turns into "DSDS" before the
                        // length and character checks.
                        traloi = traloi.Replace("đ", "D").Replace("Đ", "D");

                        // Length is checked before content, so a short key gets code 5 even if its
                        // characters are valid.
                        if (traloi.Length != 4)
                        {
                            if (p2 == 0)
                                System.Windows.Forms.MessageBox.Show("Có lỗi ở câu đầu tiên, Phần 2, số lượng đáp án chưa đủ 4!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            if (p2 > 0)
                                System.Windows.Forms.MessageBox.Show("Có lỗi ở câu số " + (p2 + 1).ToString() + ", Phần 2, số lượng đáp án chưa đủ 4!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return 5;
                        }
                      
                        if (!Helper.CheckString(traloi, "DS"))
                        {
                            if (p2 == 0)
                                System.Windows.Forms.MessageBox.Show("Có lỗi ở câu đầu tiên, Phần 2, đáp án chỉ chứa các ký tự D, đ, Đ hoặc S!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            if (p2 > 0)
                                System.Windows.Forms.MessageBox.Show("Có lỗi ở câu số " + (p2 + 1).ToString() + ", Phần 2, chỉ chứa các ký tự D hoặc S!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return 4;
                        }
                        p2 = p2 + 1;
                        var newp2 = new CauHoiPhan2();
                        
                        newp2.CauDan.Data = tbl.Cell(iRow, 2).Range;

                        for (int i = 0; i < newp2.DSTraLoi.Length; i++)
                        {
                            newp2.DSTraLoi[i].Data = tbl.Cell(iRow + i + 1, 2).Range;
                            if (newp2.DSTraLoi[i].Data.InlineShapes.Count > 0)
                                newp2.DSTraLoi[i].DoDaiNoiDung = (newp2.DSTraLoi[i].Data.Text.Length * 6) + (int)newp2.DSTraLoi[i].Data.InlineShapes[1].Width;
                            else
                                newp2.DSTraLoi[i].DoDaiNoiDung = (newp2.DSTraLoi[i].Data.Text.Length * 6);
                        }
                        newp2.DapAn = traloi;
                        // DapAn keeps the whole key string, and DapAnCacY holds the per-item form
                        // built from it for the four statements.
                        newp2.DapAnCacY = Helper.StringToArray(traloi);
                        P2.DSCauHoi.Add(newp2);
                        iRow = iRow + 6;
                    }
                    else if (stt.StartsWith(cau3start))
                    {
                        // A Part III question takes two rows: the stem and then the key.
                        if (iRow + 1 > tbl.Rows.Count)
                        {
                            if (p3 == 0)
                                System.Windows.Forms.MessageBox.Show("Có lỗi ở câu đầu tiên, Phần 3, Thiếu đáp án!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            if (p3 > 0)
                                System.Windows.Forms.MessageBox.Show("Có lỗi ở câu số " + (p3 + 1).ToString() + ", Phần 3, Thiếu đáp án!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return 3;
                        }
                        traloi = tbl.Cell(iRow + 1, 2).Range.Text.Trim().Replace("\r", string.Empty).Replace(((char)7).ToString(), string.Empty);
                        // Decimal commas become dots, so "1,5" is stored as "1.5".
                        traloi = traloi.Replace(",", ".");
                        // The key must be 1 to 4 characters after the comma swap. For example,
                        // "-2.5" passes, while "12.34" (5 characters) gets code 5.
                        if (traloi.Length > 4 || traloi.Length == 0)
                        {
                            // When the key is bad and the stem is empty, this returns 0 with no
                            // message, as an empty row does. Reading stops there, and the
                            // questions read so far are kept.
                            if (mota == "")
                                return 0;
                            if (p3 == 0)
                                System.Windows.Forms.MessageBox.Show("Có lỗi ở câu đầu tiên, Phần 3, đáp án chỉ chứa các ký tự số và không vượt quá 4 ký tự!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            if (p3 > 0)
                                System.Windows.Forms.MessageBox.Show("Có lỗi ở câu số " + (p3 + 1).ToString() + ", Phần 3, đáp án chỉ chứa các ký tự số và không vượt quá 4 ký tự!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return 5;
                        }
                        // Only digits, "-" and "." pass this check, so letters or spaces inside
                        // the key give code 6 unless the stem is empty.
                        if (!Helper.CheckString(traloi, "-.0123456789"))
                        {
                            if (mota == "")
                                return 0;
                            if (p3 == 0)
                                System.Windows.Forms.MessageBox.Show("Có lỗi ở câu đầu tiên, Phần 3, Thiếu đáp án!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            if (p3 > 0)
                                System.Windows.Forms.MessageBox.Show("Có lỗi ở câu số " + (p3 + 1).ToString() + ", Phần 3, Thiếu đáp án!", "Lỗi định dạng câu hỏi", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return 6;
                        }
                        p3 = p3 + 1;
                        var newp3 = new CauHoiPhan3();
                  
                        newp3.CauDan.Data = tbl.Cell(iRow, 2).Range;

                        newp3.DapAn = traloi;
                        P3.DSCauHoi.Add(newp3);
                        // Skips the stem and key rows to reach the next label row.
                        iRow = iRow + 2;
                    }
                    else
                    {
                        // A row with an unknown label but a non-empty stem is treated as a format
                        // error. A row with both cells empty counts as the table's end.
                        if (mota != "")
                            return 100;
                        //Ket thuc cua bang
                        else
                            return 0;
                    }
                    // Keeps the form responsive while large banks are read row by row.
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            catch (Exception)
            {
                // Any interop or indexing exception is reported only as code 100, with no message
                // shown here.
                return 100;
            }

            // Reached when the loop moves past the last row, meaning every row was read as part of
            // a question.
            return 0;
        }
        public bool ImportNHCHFromWord(Microsoft.Office.Interop.Word.Document doc)
        {
            return true;
        }

        public void ExportDapAnToExcel()
        {

        }

    }
}
