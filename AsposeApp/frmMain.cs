/*
 * Builds shuffled papers from one .docx bank file, saving each as its code plus ".docx" and an
 * Excel DapAn table in the bank file's folder. The click handler checks both inputs, splits the
 * code list, shows a frmLoading window and passes the work to one of two engines chosen by
 * chkDungWord. TronDeAspose uses Aspose.Words; TronDeWord drives Word through COM interop. Both
 * engines walk the codes in order. For each code they build a fresh DeThi from the one loaded
 * bank, shuffle it with the five check box settings, print and save it, and add it to a single
 * DapAn that is exported after the loop. Each engine returns an error message, or "" on success,
 * and stops at the first error.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace AsposeApp
{
    /// <summary>
    /// The main window: the bank file, the codes and the shuffle switches; papers and answer tables are written beside
    /// the bank file. The check box runs the TestPro2025_Lite part (Word automation) instead of Aspose.Words.
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// Globalsettings here resolves to the AsposeApp class, not the TestPro2025_Lite one, which
        /// has no AppTitle.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
            Text = Globalsettings.AppTitle;
            lnkQuangCao.Text = Globalsettings.AdvertismentText;
        }

        private void btnChonFile_Click(object sender, EventArgs e)
        {
            // Choosing a file only fills the text box; Cancel leaves it unchanged and nothing is
            // read until the shuffle button.
            using (var dlg = new OpenFileDialog { Filter = "Ngân hàng câu hỏi (*.docx)|*.docx" })
                if (dlg.ShowDialog(this) == DialogResult.OK) txtFileNHCH.Text = dlg.FileName;
        }

        private void lnkQuangCao_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any failure to open the link is swallowed, so the click never raises.
            try { System.Diagnostics.Process.Start(Globalsettings.AdvertismentLink); }
            catch { }
        }

        private void btnTronDe_Click(object sender, EventArgs e)
        {
            string fileNHCH = txtFileNHCH.Text.Trim();
            // Both an empty path and a missing file show the same prompt and stop.
            if (fileNHCH == "" || !File.Exists(fileNHCH))
            {
                MessageBox.Show("Hãy chọn file ngân hàng câu hỏi!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (txtDSMaDe.Text.Trim() == "")
            {
                MessageBox.Show("Hãy nhập danh sách mã đề, ví dụ 101,102,103,104!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Spaces are removed first, so "101, 102" and "101,102" reach GetDSMaDeFromText in the
            // same form; this parser is used for both engines.
            string[] dsMaDe = new DeThi().GetDSMaDeFromText(txtDSMaDe.Text.Replace(" ", ""));
            // GetFullPath lets a relative path still yield a folder, and every output file lands
            // there.
            string thuMuc = Path.GetDirectoryName(Path.GetFullPath(fileNHCH));
            var frm = new frmLoading();
            frm.Show();
            // DoEvents lets the loading window paint before the long blocking work on the UI
            // thread.
            Application.DoEvents();
            string loi;
            try
            {
                loi = chkDungWord.Checked ? TronDeWord(fileNHCH, dsMaDe, thuMuc) : TronDeAspose(fileNHCH, dsMaDe, thuMuc);
            }
            catch (Exception ex)
            {
                // Exceptions from either engine are reported through the same message path as
                // returned errors.
                loi = ex.Message;
            }
            // The window closes after the try/catch, so it also goes away when an engine throws.
            frm.Close();
            if (loi != "")
                MessageBox.Show(loi, "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show("Đã trộn xong " + dsMaDe.Length + " đề, lưu tại " + thuMuc, "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private string TronDeAspose(string fileNHCH, string[] dsMaDe, string thuMuc)
        {
            // Registration runs before the first Document is created.
            AsposeHelper.RegisterAsposeKey();
            var docNHCH = new Aspose.Words.Document(fileNHCH);
            // This static template is shared by every DeThi in the loop, so it must be set before
            // the first InDe.
            DeThi.docTableTemplate = new Aspose.Words.Document(Application.StartupPath + "\\Templates\\TableTemplate.docx");
            var dapAn = new DapAn();
            foreach (string maDe in dsMaDe)
            {
                var de = new DeThi { MaDeThi = maDe };
                // Each new DeThi reads the same loaded bank; a nonzero code aborts, and papers
                // saved in earlier iterations stay on disk.
                int kq = de.ValidateAndStoreQB(docNHCH);
                if (kq != 0)
                    return "File ngân hàng câu hỏi không đúng định dạng (mã lỗi " + kq + ")!";
                string loi = de.TronDe(chkDaoCauP1.Checked, chkDaoCauP2.Checked, chkDaoCauP3.Checked, chkDaoPAP1.Checked, chkDaoPAP2.Checked);
                if (loi != "")
                    return loi;
                // A fresh header document per code keeps one paper's content out of the next.
                var docDe = new Aspose.Words.Document(Application.StartupPath + "\\Templates\\DeThiHeaderTemplate.docx");
                de.InDe(docDe);
                AsposeHelper.InsertDocFile(Application.StartupPath + "\\Templates\\DeThiFooterTemplate.docx", docDe);
                docDe.Save(Path.Combine(thuMuc, maDe + ".docx"));
                // NapDapAn runs only after the save, so DapAn holds only codes whose paper was
                // written.
                dapAn.NapDapAn(de);
            }
            // The Word table is attempted only if the Excel export succeeds.
            if (!dapAn.ExportBangDapAnToExcel(Path.Combine(thuMuc, "DapAn.xlsx")))
                return "Không xuất được bảng đáp án ra file " + Path.Combine(thuMuc, "DapAn.xlsx") + "!";
            if (!dapAn.ExportBangDapAnToWord(Path.Combine(thuMuc, "DapAn.docx")))
                return "Không xuất được bảng đáp án ra file " + Path.Combine(thuMuc, "DapAn.docx") + "!";
            return "";
        }

        private string TronDeWord(string fileNHCH, string[] dsMaDe, string thuMuc)
        {
            var word = new Microsoft.Office.Interop.Word.Application();
            try
            {
                var docNHCH = word.Documents.Open(fileNHCH);
                // Word's Tables collection is 1-based, so the template must hold at least four
                // tables in the order the static fields expect.
                var docTableTemplate = word.Documents.Open(Application.StartupPath + "\\Templates\\TableTemplate.docx");
                TestPro2025_Lite.DeThi.docTableTemplate = docTableTemplate;
                TestPro2025_Lite.DeThi.tbl4PATren1Dong = docTableTemplate.Tables[1];
                TestPro2025_Lite.DeThi.tbl4PATren2Dong = docTableTemplate.Tables[2];
                TestPro2025_Lite.DeThi.tbl4PATren4Dong = docTableTemplate.Tables[3];
                TestPro2025_Lite.DeThi.tblCaCauTren1Dong = docTableTemplate.Tables[4];
                var dapAn = new TestPro2025_Lite.DapAn();
                foreach (string maDe in dsMaDe)
                {
                    var de = new TestPro2025_Lite.DeThi { MaDeThi = maDe };
                    int kq = de.ValidateAndStoreQB(docNHCH);
                    if (kq != 0)
                        return "File ngân hàng câu hỏi không đúng định dạng (mã lỗi " + kq + ")!";
                    // A shuffle error is kept in loi rather than returned at once; each later step
                    // runs only while loi is still "".
                    string loi = de.TronDe(chkDaoCauP1.Checked, chkDaoCauP2.Checked, chkDaoCauP3.Checked, chkDaoPAP1.Checked, chkDaoPAP2.Checked);
                    var docDe = word.Documents.Add();
                    if (loi == "" && !TestPro2025_Lite.DeThi.SetColsWidth(docDe))
                        loi = "Không đọc được khổ giấy của đề!";
                    if (loi == "")
                        loi = de.InDeThi(docDe);
                    if (loi != "")
                        return loi;
                    // Each paper is closed after saving, so only the bank and the template stay
                    // open across iterations.
                    docDe.SaveAs2(Path.Combine(thuMuc, maDe + ".docx"));
                    docDe.Close();
                    dapAn.NapDapAn(de);
                }
                // This engine exports only the Excel table.
                if (!dapAn.ExportBangDapAn(Path.Combine(thuMuc, "DapAn.xlsx")))
                    return "Không xuất được bảng đáp án ra file " + Path.Combine(thuMuc, "DapAn.xlsx") + "!";
                return "";
            }
            finally
            {
                // The finally block runs on early returns and exceptions alike, so Word is always
                // told to quit.
                word.Quit();
            }
        }
    }
}
