/*
 * Sets the cell widths of Aspose.Words tables. The four public SetWidthFor methods all hand the
 * table to SetWidth. SetWidth gives each cell of each row the width that the inherited CellWidth
 * computes from the cell's index and its row's cell count, so every layout uses one sizing rule.
 */
using System.Linq;
using Aspose.Words.Tables;

namespace AsposeApp
{
    /// <summary>
    /// The shared helpers, with the overloads for this part's NoiDung and Aspose.Words tables.
    /// </summary>
    public class Helper : TestPro2025_Lite.Helper
    {
        public static int MaxValueOfDSPhuongAn(NoiDung[] DSPhuongAn)
        {
            // Max throws InvalidOperationException when the array is empty, because there is no
            // length to return.
            return DSPhuongAn.Max(pa => pa.DoDaiNoiDung);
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
            // Cell indexes are already 0-based here, so c goes to CellWidth unchanged.
            foreach (Row row in table.Rows)
                for (int c = 0; c < row.Cells.Count; c++)
                    row.Cells[c].CellFormat.Width = CellWidth(pageContentWidth, leftColWidth, DeThi.ABCDColWidth, c, row.Cells.Count);
        }
    }
}
