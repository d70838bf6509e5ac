/*
 * Collects the answer keys of several exam versions and writes them into a copy of an Excel
 * template, one column per exam code. Each loaded exam appends its code to one list and a flat
 * list of answers (part 1, then part 2, then part 3) to another. Export splits those flat lists
 * using the part sizes stored by the last load. ClearDSDapAn empties both lists between batches,
 * and export drives Excel through COM interop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace TestPro2025_Lite
{
    public class DapAn
    {
        /// <summary>
        /// DSMaDe and DSDapAn are parallel lists: index i in both refers to the same exam.
        /// </summary>
        private List<String> DSMaDe = new List<String>();
        private List<List<String>> DSDapAn = new List<List<string>>();

        /// <summary>
        /// Overwritten on each load, so export assumes every loaded exam has the same part sizes as
        /// the last one.
        /// </summary>
        private int SoCauP1;
        private int SoCauP2;
        private int SoCauP3;

        public DapAn() { }

        /// <summary>
        /// Returns true in every case.
        /// </summary>
        public bool NapDapAn(DeThi fromDe)
        {
            DSMaDe.Add(fromDe.MaDeThi);
            List<String> DapAnCuaDe = new List<String>();

            for (int i = 0; i < fromDe.P1.DSCauHoi.Count; i++)
            {
                DapAnCuaDe.Add(fromDe.P1.DSCauHoi[i].DapAn);
            }

            for (int i = 0; i < fromDe.P2.DSCauHoi.Count; i++)
            {
                DapAnCuaDe.Add(fromDe.P2.DSCauHoi[i].DapAn);
            }

            for (int i = 0; i < fromDe.P3.DSCauHoi.Count; i++)
            {
                DapAnCuaDe.Add(fromDe.P3.DSCauHoi[i].DapAn);
            }

            DSDapAn.Add(DapAnCuaDe);
            SoCauP1 = fromDe.P1.DSCauHoi.Count;
            SoCauP2 = fromDe.P2.DSCauHoi.Count;
            SoCauP3 = fromDe.P3.DSCauHoi.Count;

            return true;
        }

        public void ClearDSDapAn()
        {
            DSMaDe.Clear();

            for (int i = 0; i < DSDapAn.Count; i++)
            {
                DSDapAn[i].Clear();
            }

            DSDapAn.Clear();
        }

        public bool ExportBangDapAn(String excelFilePath)
        {
            Excel.Application objExcel = null;
            Excel.Workbook wb = null;
            try
            {
                // File.Copy without overwrite throws if the target file already exists; that lands
                // in the catch and the method returns false.
                File.Copy(Application.StartupPath + @"\Templates\MauDapAn2025.xlsx", excelFilePath);

                objExcel = new Excel.Application();

                wb = objExcel.Workbooks.Open(excelFilePath);
                Excel.Worksheet sheet = (Excel.Worksheet)wb.Worksheets[1];

                // Row 2 holds the part sizes in columns B to D, row 3 holds the exam codes from
                // column B onward, and answers start at row 4.
                sheet.Cells[2, 2] = SoCauP1.ToString();
                sheet.Cells[2, 3] = SoCauP2.ToString();
                sheet.Cells[2, 4] = SoCauP3.ToString();

                for (int code_order = 0; code_order < DSMaDe.Count; code_order++)
                {
                    sheet.Cells[3, code_order + 2] = DSMaDe[code_order];

                    for (int q_order = 0; q_order < SoCauP1; q_order++)
                    {
                        sheet.Cells[4 + q_order, code_order + 2] = DSDapAn[code_order][q_order];
                    }

                    for (int q_order = 0; q_order < SoCauP2; q_order++)
                    {
                        // Example: with SoCauP1 = 12 and SoCauP2 = 4, the part 2 answers of the
                        // second exam go to rows 16 to 19 of column C.
                        sheet.Cells[4 + q_order + SoCauP1, code_order + 2] = DSDapAn[code_order][q_order + SoCauP1];
                    }

                    for (int q_order = 0; q_order < SoCauP3; q_order++)
                    {
                        // The leading apostrophe makes Excel keep part 3 answers as text instead
                        // of converting them.
                        sheet.Cells[4 + q_order + SoCauP1 + SoCauP2, code_order + 2] = "'" + DSDapAn[code_order][q_order + SoCauP1 + SoCauP2];
                    }
                }

                // Column A numbers the questions, restarting at 1 for each part.
                for (int q_order = 0; q_order < SoCauP1; q_order++)
                {
                    sheet.Cells[4 + q_order, 1] = (q_order + 1).ToString();
                }

                for (int q_order = 0; q_order < SoCauP2; q_order++)
                {
                    sheet.Cells[4 + SoCauP1 + q_order, 1] = (q_order + 1).ToString();
                }

                for (int q_order = 0; q_order < SoCauP3; q_order++)
                {
                    sheet.Cells[4 + SoCauP1 + SoCauP2 + q_order, 1] = (q_order + 1).ToString();
                }

                // The bordered box runs from A3 to the last code column and the last answer row;
                // with 3 codes and 12 + 4 + 6 questions that is column index 4 and row 25.
                Excel.Range head = sheet.get_Range("A3:" + Helper.GetExcelColumnName(DSMaDe.Count+1) + (SoCauP1 + SoCauP2 + SoCauP3 + 3), Missing.Value);
                head.Cells.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;

                head = sheet.get_Range("A3:" + Helper.GetExcelColumnName(DSMaDe.Count + 1) + "3", Missing.Value);
                head.Interior.Color = Color.DarkGray;

                // Part 2 rows, SoCauP1 + 4 through SoCauP1 + SoCauP2 + 3, are shaded to set them
                // apart.
                head = sheet.get_Range("A" + (SoCauP1 + 4) + ":" + Helper.GetExcelColumnName(DSMaDe.Count + 1) + (SoCauP1 + SoCauP2 + 3), Missing.Value);
                head.Interior.Color = Color.LightYellow;

                wb.Save();
                wb.Close();
                // Clearing wb after a successful close keeps the finally block from closing it a
                // second time.
                wb = null;
            }
            catch
            {
                // Any failure returns false without reporting its cause.
                return false;
            }
            finally
            {
                // Excel is closed whether the export worked or not, so no hidden Excel stays running.
                if (wb != null) wb.Close(false);
                if (objExcel != null) objExcel.Quit();
            }

            return true;
        }
    }
}
