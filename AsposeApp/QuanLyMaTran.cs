/*
 * Holds exam questions of three kinds; the first two have a stem and four answers, each answer a
 * NoiDung holding a Word table cell, its text and a length that starts at -1. Phan1, Phan2 and
 * Phan3 keep lists of these questions. Their DaoCau first reorders each question's answers through
 * DaoPA when the flags allow, then passes the list to Helper.Shuffle. DaoPA moves DapAn along with
 * the answers, so it keeps naming the same answer content.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AsposeApp;
using Aspose.Words;
using Aspose.Words.Drawing;
using Aspose.Words.Tables;
using Table = Aspose.Words.Tables.Table;

namespace AsposeApp
{
    public class NoiDung
    {
        public Cell Data;
        public string TextData;
        public int DoDaiNoiDung = -1;
    }

    public class CauHoiPhan1
    {
        /// <summary>
        /// One generator per class, shared by the shuffles of all its instances.
        /// </summary>
        private static readonly Random SharedRandom = new Random();

        public string DapAn;
        public NoiDung CauDan = new NoiDung();
        public NoiDung[] DSTraLoi = new NoiDung[4];

        public bool DuocPhepDaoY = true;

        public CauHoiPhan1()
        {
            for (int i = 0; i < DSTraLoi.Length; i++)
                DSTraLoi[i] = new NoiDung();
        }

        /// <summary>
        /// Đảo phương án A, B, C, D
        /// </summary>
        public void DaoPA(bool DaoHayKhong = true)
        {

            if (!DuocPhepDaoY) return;

            // Marker array: a 1 at the slot of the correct answer, zeros elsewhere; if DapAn is
            // not A to D it stays all zero and DapAn is left unchanged.
            int[] Vitri = new int[4] { 0, 0, 0, 0 };

            //Phương án đúng
            switch (this.DapAn)
            {
                case "A":
                    Vitri[0] = 1;
                    break;
                case "B":
                    Vitri[1] = 1;
                    break;
                case "C":
                    Vitri[2] = 1;
                    break;
                case "D":
                    Vitri[3] = 1;
                    break;
                default:
                    break;
            }

            // Fisher–Yates shuffle over the four answers. Each step swaps the same k and n slots
            // in both Vitri and DSTraLoi, so the marker follows the correct answer.
            int n = DSTraLoi.Length;
            while (n > 0)
            {
                n--;
                int k = SharedRandom.Next(n + 1);
                int value = Vitri[k];
                Vitri[k] = Vitri[n];
                Vitri[n] = value;

                // Reads the marker's new slot back into a letter. Example: DapAn "B" gives
                // {0,1,0,0}; with n=3 and k=1 it becomes {0,0,0,1}, DapAn becomes "D", and
                // DSTraLoi[1] moves to index 3.
                if (Vitri[0] == 1) this.DapAn = "A";
                if (Vitri[1] == 1) this.DapAn = "B";
                if (Vitri[2] == 1) this.DapAn = "C";
                if (Vitri[3] == 1) this.DapAn = "D";

                NoiDung temp = DSTraLoi[k];
                DSTraLoi[k] = DSTraLoi[n];
                DSTraLoi[n] = temp;
            }
        }

        public int GetDoDaiMax()
        {
            return Helper.MaxValueOfDSPhuongAn(this.DSTraLoi);
        }
    }

    public class CauHoiPhan2
    {
        private static readonly Random SharedRandom = new Random();

        public string DapAn;
        public NoiDung CauDan = new NoiDung();
        public NoiDung[] DSTraLoi = new NoiDung[4];

        public string[] DapAnCacY = new string[4];

        public CauHoiPhan2()
        {
            for (int i = 0; i < DSTraLoi.Length; i++)
            {
                DSTraLoi[i] = new NoiDung();
            }
        }

        /// <summary>
        /// Đảo mệnh đề
        /// </summary>
        public void DaoPA(bool DaoHayKhong = true)
        {

            // DapAn must hold at least four characters, one per statement, in answer order.
            DapAnCacY[0] = this.DapAn[0].ToString();
            DapAnCacY[1] = this.DapAn[1].ToString();
            DapAnCacY[2] = this.DapAn[2].ToString();
            DapAnCacY[3] = this.DapAn[3].ToString();

            int n = DSTraLoi.Length;
            while (n > 0)
            {
                n--;
                // Answers and their per-statement letters are swapped in step, so letter i still
                // belongs to answer i.
                int k = SharedRandom.Next(n + 1);
                NoiDung temp = DSTraLoi[k];
                DSTraLoi[k] = DSTraLoi[n];
                DSTraLoi[n] = temp;

                string tempDA = DapAnCacY[k];
                DapAnCacY[k] = DapAnCacY[n];
                DapAnCacY[n] = tempDA;
            }

            // Example: "DSSD" where answers 0 and 3 swap gives "DSSD" again, while swapping 0 and
            // 1 gives "SDSD".
            this.DapAn = DapAnCacY[0] + DapAnCacY[1] + DapAnCacY[2] + DapAnCacY[3];
        }

        public int GetDoDaiMax()
        {
            return Helper.MaxValueOfDSPhuongAn(this.DSTraLoi);
        }
    }

    public class CauHoiPhan3
    {
        public string DapAn;
        public NoiDung CauDan = new NoiDung();
    }

    public class Phan1
    {
        public bool ChoPhepDaoCau = true;
        public bool ChoPhepDaoY = true;

        public List<CauHoiPhan1> DSCauHoi = new List<CauHoiPhan1>();


        public void DaoCau()
        {
            // Each question's own DuocPhepDaoY is also checked here, and again inside DaoPA.
            if (ChoPhepDaoY)
                foreach (var q in DSCauHoi)
                {
                    if (q.DuocPhepDaoY)
                        q.DaoPA();
                }

            if (this.ChoPhepDaoCau)
                Helper.Shuffle(DSCauHoi);

        }
    }

    public class Phan2
    {
        public bool ChoPhepDaoCau = true;
        public bool ChoPhepDaoY = true;
        public List<CauHoiPhan2> DSCauHoi = new List<CauHoiPhan2>();

        public void DaoCau()
        {
            // CauHoiPhan2 has no per-question flag, so every question's statements are reordered
            // when ChoPhepDaoY is set.
            if (ChoPhepDaoY)
                foreach (var q in DSCauHoi)
                {
                    q.DaoPA();
                }
            if (this.ChoPhepDaoCau)
                Helper.Shuffle(DSCauHoi);
        }
    }

    public class Phan3
    {
        public bool ChoPhepDaoCau = true;
        public List<CauHoiPhan3> DSCauHoi = new List<CauHoiPhan3>();

        /// <summary>
        /// Questions here have no answer list, so only the list order is passed on.
        /// </summary>
        public void DaoCau()
        {
            if (this.ChoPhepDaoCau)
                Helper.Shuffle(DSCauHoi);
        }
    }
}
