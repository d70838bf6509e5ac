/*
 * Collects the answer keys of several exam versions and writes them as one table, either into a
 * copy of an Excel template through Excel automation or into a Word template through Aspose.Words.
 * NapDapAn is called once per version. It appends that version's code and its answers, flattened
 * in part order P1, P2, P3. Both exports read those parallel lists together with the three part
 * sizes, and ClearDSDapAn empties the lists before a new batch.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;

namespace AsposeApp
{
    public class DapAn
    {

        /// <summary>
        /// Always returns true. Each call overwrites the part sizes, so they hold the last
        /// version's sizes, and the exports use them to index every stored answer list.
        /// </summary>
        public bool NapDapAn(DeThi fromDe)
        {
            DSMaDe.Add(fromDe.MaDeThi);
            var de = new List<string>();

            for (int i = 0; i < fromDe.P1.DSCauHoi.Count; i++)
            {
                de.Add(fromDe.P1.DSCauHoi[i].DapAn);
            }
            for (int i = 0; i < fromDe.P2.DSCauHoi.Count; i++)
            {
                de.Add(fromDe.P2.DSCauHoi[i].DapAn);
            }
            for (int i = 0; i < fromDe.P3.DSCauHoi.Count; i++)
            {
                de.Add(fromDe.P3.DSCauHoi[i].DapAn);
            }

            DSDapAn.Add(de);
            SoCauP1 = fromDe.P1.DSCauHoi.Count;
            SoCauP2 = fromDe.P2.DSCauHoi.Count;
            SoCauP3 = fromDe.P3.DSCauHoi.Count;
            return true;
        }

        public void ClearDSDapAn ()
        {
            DSMaDe.Clear();
            // Each inner list is emptied before the outer one is cleared. The part sizes are left
            // unchanged.
            for (int i = 0; i < DSDapAn.Count; i++)
            {
                DSDapAn[i].Clear();
            }
            DSDapAn.Clear();

        }

        /// <summary>
        /// DSMaDe and DSDapAn are parallel: entry i of each belongs to the same exam version.
        /// </summary>
        private List<string> DSMaDe = new List<string>();
        private List<List<string>> DSDapAn = new List<List<string>>();
        private int SoCauP1;
        private int SoCauP2;
        private int SoCauP3;

        public bool ExportBangDapAnToExcel(string excelFilePath)
        {
            Microsoft.Office.Interop.Excel.Application oXL = null;
            Microsoft.Office.Interop.Excel._Workbook oWB = null;
            try
            {
                // File.Copy throws if the target already exists, which lands in the catch and
                // returns false before Excel starts.
                System.IO.File.Copy(System.Windows.Forms.Application.StartupPath + "\\Templates\\MauDapAn2025.xlsx", excelFilePath);

                oXL = new Microsoft.Office.Interop.Excel.Application();
                oWB = oXL.Workbooks.Open(excelFilePath);

                Microsoft.Office.Interop.Excel._Worksheet oSheet = (Worksheet)oWB.Worksheets[1];
                oSheet.Cells[2, 2] = SoCauP1.ToString();
                oSheet.Cells[2, 3] = SoCauP2.ToString();
                oSheet.Cells[2, 4] = SoCauP3.ToString();

                // Each version fills one column starting at B. Row 3 holds its code, and its
                // answers begin at row 4 with the parts stacked. For sizes 40, 8 and 6, part 2
                // takes rows 44 to 51 and part 3 takes rows 52 to 57.
                for (int iCol = 0; iCol < DSMaDe.Count; iCol++)
                {
                    oSheet.Cells[3, iCol + 2] = DSMaDe[iCol];
                    for (int i = 0; i < SoCauP1; i++)
                    {
                        oSheet.Cells[4 + i, iCol + 2] = DSDapAn[iCol][i];
                    }
                    for (int i = 0; i < SoCauP2; i++)
                    {
                        oSheet.Cells[4 + i + SoCauP1, iCol + 2] = DSDapAn[iCol][i + SoCauP1];
                    }
                    for (int i = 0; i < SoCauP3; i++)
                    {
                        // The leading apostrophe makes Excel store the part 3 answer as text
                        // instead of converting it.
                        oSheet.Cells[4 + i + SoCauP1 + SoCauP2, iCol + 2] = "'" + DSDapAn[iCol][i + SoCauP1 + SoCauP2];
                    }
                }
                // Column A numbers the questions, restarting at 1 in each part.
                for (int i = 0; i < SoCauP1; i++)
                {
                    oSheet.Cells[4 + i, 1] = (i + 1).ToString();
                }
                for (int i = 0; i < SoCauP2; i++)
                {
                    oSheet.Cells[4 + SoCauP1 + i, 1] = (i + 1).ToString();
                }
                for (int i = 0; i < SoCauP3; i++)
                {
                    oSheet.Cells[4 + SoCauP1 + SoCauP2 + i, 1] = (i + 1).ToString();
                }

                Range chartRange;
                // Borders run from A3 down to row total+3 and across to the column whose index is
                // the version count plus one.
                chartRange = oSheet.get_Range("A3:" + Helper.GetExcelColumnName(DSMaDe.Count + 1) + (SoCauP1 + SoCauP2 + SoCauP3 + 3).ToString());
                chartRange.Cells.Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
                chartRange = oSheet.get_Range("A3:" + Helper.GetExcelColumnName(DSMaDe.Count + 1).ToString() + "3");
                chartRange.Interior.Color = System.Drawing.Color.DarkGray;
                // Shades the part 2 rows, from P1+4 to P1+P2+3.
                chartRange = oSheet.get_Range("A" + (SoCauP1 + 4).ToString() + ":" + Helper.GetExcelColumnName(DSMaDe.Count + 1) + (SoCauP1 + SoCauP2 + 3).ToString());
                chartRange.Interior.Color = System.Drawing.Color.LightYellow;
                oWB.Save();
                oWB.Close();
                // Cleared after a successful close so the finally block does not close the
                // workbook again. On failure, finally closes it without saving.
                oWB = null;

            }
            catch
            {
                return false;
            }
            finally
            {
                // Excel is closed whether the export worked or not, so no hidden Excel stays running.
                if (oWB != null) oWB.Close(false);
                if (oXL != null) oXL.Quit();
            }
            return true;
        }

        public bool ExportBangDapAnToWord(string wordFilePath)
        {
            try
            {
                Aspose.Words.Document doc = new Aspose.Words.Document(System.Windows.Forms.Application.StartupPath + "\\Templates\\DapAnTemplate.docx");
                var table = AsposeHelper.GetTableByIndex(doc, 0);
                // More than 24 versions returns false before any cell is written or the file is
                // saved.
                if (DSMaDe.Count > 24) return false;
                AsposeHelper.SetCellValue(table, 1, 1, SoCauP1.ToString());
                AsposeHelper.SetCellValue(table, 1, 2, SoCauP2.ToString());
                AsposeHelper.SetCellValue(table, 1, 3, SoCauP3.ToString());
                // Indexes are zero-based. Row 1 holds the part sizes, row 2 the codes, and answers
                // start at row 3. Column 0 holds question numbers, so each version goes in column
                // iCol+1.
                for (int iCol = 0; iCol < DSMaDe.Count; iCol++)
                {
                    AsposeHelper.SetCellValue(table, 2, iCol + 1, DSMaDe[iCol]);
                    for (int i = 0; i < SoCauP1; i++)
                    {
                        AsposeHelper.SetCellValue(table, 3 + i, iCol + 1, DSDapAn[iCol][i]);
                    }
                    for (int i = 0; i < SoCauP2; i++)
                    {
                        AsposeHelper.SetCellValue(table, 3 + i + SoCauP1, iCol + 1, DSDapAn[iCol][i + SoCauP1]);
                        // Part 2 cells are shaded, matching the yellow band of the Excel export.
                        table.Rows[3 + i + SoCauP1].Cells[iCol + 1].CellFormat.Shading.BackgroundPatternColor = System.Drawing.Color.LightYellow;
                    }
                    for (int i = 0; i < SoCauP3; i++)
                    {
                        AsposeHelper.SetCellValue(table, 3 + i + SoCauP1 + SoCauP2, iCol + 1, DSDapAn[iCol][i + SoCauP1 + SoCauP2]);
                    }
                }
                for (int i = 0; i < SoCauP1; i++)
                {
                    AsposeHelper.SetCellValue(table, 3 + i, 0, (i + 1).ToString());
                }
                for (int i = 0; i < SoCauP2; i++)
                {
                    AsposeHelper.SetCellValue(table, 3 + SoCauP1 + i, 0, (i + 1).ToString());
                    table.Rows[3 + SoCauP1 + i].Cells[0].CellFormat.Shading.BackgroundPatternColor = System.Drawing.Color.LightYellow;
                }
                for (int i = 0; i < SoCauP3; i++)
                {
                    AsposeHelper.SetCellValue(table, 3 + SoCauP1 + SoCauP2 + i, 0, (i + 1).ToString());
                }
                doc.Save(wordFilePath);

            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
