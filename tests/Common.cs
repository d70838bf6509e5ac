using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

// Message boxes are found among all of the process's open forms: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AsposeApp.Tests
{
    /// <summary>
    /// Banks, folders and message boxes for the tests.
    /// </summary>
    static class Common
    {
        // A bank of all three parts: the right Part 1 options say "đúng", the true Part 2 statements "(D)".
        public static readonly string[] Bank3Parts =
        {
            "1.1", "Câu một?", "", "Huế đúng", "", "Vinh", "", "Hà Nội", "", "Sơn La", "", "A",
            "1.2", "Câu hai?", "", "Phương án một", "", "Phương án hai", "", "Phương án ba đúng", "", "Phương án bốn", "", "C*",
            "1.3", "Câu ba?", "", "Phương án sai thứ nhất của câu này", "", "Phương án đúng của câu ba", "", "Phương án sai thứ hai rất dài, dài hơn hai phần ba dòng của trang giấy A4", "", "Phương án sai thứ ba", "", "B",
            "2.1", "Mệnh đề một", "", "a (D)", "", "b (S)", "", "c (S)", "", "d (D)", "", "ĐSSđ",
            "2.2", "Mệnh đề hai", "", "a (S)", "", "b (D)", "", "c (D)", "", "d (S)", "", "SDDS",
            "3.1", "Tính 3 : 2", "", "1,5",
            "3.2", "Tính 1 - 3", "", "-2",
        };

        static Common()
        {
            // The program reads its templates beside the running program: here, the test host.
            var templates = Path.Combine(Application.StartupPath, "Templates");
            Directory.CreateDirectory(templates);
            foreach (var file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates")))
                File.Copy(file, Path.Combine(templates, Path.GetFileName(file)), true);
        }

        public static string NewDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "trongde-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string DataFile(string name)
        {
            var path = Path.Combine(NewDir(), name);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name), path);
            return path;
        }

        // A bank of one table of the given cells, row by row, made with the program's own AsposeHelper.
        public static string Bank(int columns, params string[] cells)
        {
            var doc = new Aspose.Words.Document();
            var table = AsposeHelper.CreateTable(doc, cells.Length / columns, columns);
            doc.FirstSection.Body.AppendChild(table);
            for (int i = 0; i < cells.Length; i++)
                AsposeHelper.SetCellValue(table, i / columns, i % columns, cells[i]);
            var path = Path.Combine(NewDir(), "nhch.docx");
            doc.Save(path);
            return path;
        }

        public static string Bank(params string[] cells) => Bank(2, cells);

        // The bank read by both parts: the 002 DeThi through Aspose.Words, the 001 DeThi through Word.
        public static List<(dynamic De, int Code, string Messages)> ReadBoth(string bank)
        {
            var aspose = new DeThi { MaDeThi = "101" };
            var word = new TestPro2025_Lite.DeThi { MaDeThi = "101" };
            var doc = new Word.Application().Documents.Open(bank);
            var a = Messages(() => aspose.ValidateAndStoreQB(new Aspose.Words.Document(bank)));
            var w = Messages(() => word.ValidateAndStoreQB(doc));
            return new List<(dynamic, int, string)> { (aspose, a.Result, a.Texts), (word, w.Result, w.Texts) };
        }

        public static string Text(object data) => data is Aspose.Words.Node node ? node.Range.Text : ((Word.Range)data).Text;

        public static string Messages(Action call) => Messages(() => { call(); return 0; }).Texts;

        // Runs the call; each message box that it shows is closed and its text kept.
        public static (T Result, string Texts) Messages<T>(Func<T> call)
        {
            var texts = new List<string>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.AddRange(box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                            .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
                        box.Close();
                    }
                };
                timer.Start();
                var result = call();
                return (result, string.Join("\n", texts));
            }
        }
    }
}
