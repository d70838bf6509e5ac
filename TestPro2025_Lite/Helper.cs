using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Office.Interop.Word;

namespace TestPro2025_Lite
{
    /// <summary>
    /// Shared helpers of both parts; AsposeApp.Helper derives from it and adds the Aspose.Words overloads.
    /// </summary>
    public class Helper
    {
        private static readonly Random SharedRng = new Random();

        /// <summary>
        /// Fisher-Yates shuffle in place.
        /// </summary>
        public static void Shuffle<T>(List<T> list)
        {
            for (var n = list.Count - 1; n > 0; n--)
            {
                var k = SharedRng.Next(n + 1);
                var value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }

        /// <summary>
        /// True when every character of s is one of allowed.
        /// </summary>
        public static bool CheckString(string s, string allowed)
        {
            return s.All(c => allowed.IndexOf(c) >= 0);
        }

        /// <summary>
        /// One string per character, for example "DSSD" gives "D", "S", "S", "D".
        /// </summary>
        public static string[] StringToArray(string s)
        {
            return s.Select(c => c.ToString()).ToArray();
        }

        /// <summary>
        /// 1 gives A, 26 gives Z, 27 gives AA.
        /// </summary>
        public static string GetExcelColumnName(int columnNumber)
        {
            var name = "";
            for (; columnNumber > 0; columnNumber = (columnNumber - 1) / 26)
                name = (char)('A' + (columnNumber - 1) % 26) + name;
            return name;
        }

        public static int MaxValueOfDSPhuongAn(NoiDung[] DSPhuongAn)
        {
            return DSPhuongAn.Max(pa => pa.DoDaiNoiDung);
        }

        /// <summary>
        /// Width of cell cellIndex in a template row of cellCount cells: the left column, then options at odd indexes
        /// and A-to-D labels of ABCDColWidth at even ones, the options sharing what is left as DeThi.SetColsWidth
        /// computes it. For example a row of 8 cells holds 4 options and 3 labels, a row of 2 cells the whole stem.
        /// </summary>
        public static int CellWidth(int pageContentWidth, int leftColWidth, int ABCDColWidth, int cellIndex, int cellCount)
        {
            if (cellIndex == 0) return leftColWidth;
            if (cellIndex % 2 == 0) return ABCDColWidth;
            return (pageContentWidth - leftColWidth - (cellCount - 2) / 2 * ABCDColWidth) / (cellCount / 2);
        }

        public static void SetWidthFor4Cau1Dong(int pageContentWidth, Table table, int leftColWidth)
        {
            SetWidth(pageContentWidth, table, leftColWidth);
        }

        public static void SetWidthFor4Cau2Dong(int pageContentWidth, Table table, int leftColWidth)
        {
            SetWidth(pageContentWidth, table, leftColWidth);
        }

        public static void SetWidthFor4Cau4Dong(int pageContentWidth, Table table, int leftColWidth)
        {
            SetWidth(pageContentWidth, table, leftColWidth);
        }

        public static void SetWidthForCaCau1Dong(int pageContentWidth, Table table, int leftColWidth)
        {
            SetWidth(pageContentWidth, table, leftColWidth);
        }

        private static void SetWidth(int pageContentWidth, Table table, int leftColWidth)
        {
            for (int r = 1; r <= table.Rows.Count; r++)
            {
                int cellCount = table.Rows[r].Cells.Count;
                for (int c = 1; c <= cellCount; c++)
                    table.Cell(r, c).Width = CellWidth(pageContentWidth, leftColWidth, DeThi.ABCDColWidth, c - 1, cellCount);
            }
        }

        public static void GotoEndOfDoc(Document doc)
        {
            doc.Activate();
            doc.Application.Selection.EndKey(WdUnits.wdStory);
        }

        /// <summary>
        /// Types text at the selection: the parts inside "&lt;#" and "&gt;" in bold, "\n" ends the paragraph.
        /// </summary>
        public static void TypeText(Document doc, string text)
        {
            var selection = doc.Application.Selection;
            foreach (var part in Regex.Split(text, "(<#[^>]*>|\n)"))
            {
                if (part == "\n")
                    selection.TypeParagraph();
                else if (part.StartsWith("<#") && part.EndsWith(">"))
                {
                    selection.Font.Bold = 1;
                    selection.TypeText(part.Substring(2, part.Length - 3));
                    selection.Font.Bold = 0;
                }
                else if (part != "")
                    selection.TypeText(part);
            }
        }

        /// <summary>
        /// dest gets src's formatted content in place of its own.
        /// </summary>
        public static void CopyWordContent(Range src, Range dest)
        {
            dest.FormattedText = src.FormattedText;
        }

        /// <summary>
        /// A copy of the table goes to the end of doc; the table stays, to be filled again.
        /// </summary>
        public static void PasteWordTableIntoDocument(Document doc, Table table)
        {
            GotoEndOfDoc(doc);
            doc.Application.Selection.FormattedText = table.Range.FormattedText;
        }
    }
}
