/*
 * Holds the question data for three kinds of questions, with each piece of content kept as a Word
 * Range plus text. CauHoiPhan1 has four options and a single-letter DapAn; its DaoPA reorders the
 * options with a Fisher–Yates pass. A marker array moves in step with the options, so the letter
 * follows the option it belongs to. CauHoiPhan2 keeps one DapAn character per option and shuffles
 * those characters in parallel with the options. CauHoiPhan3 has no options to reorder. Each
 * shuffling class uses one static Random, so questions shuffled in quick succession share a single
 * seeded sequence.
 */
using System;

using Microsoft.Office.Interop.Word;

namespace TestPro2025_Lite
{
    public class NoiDung
    {
        public int DoDaiNoiDung;
        public Microsoft.Office.Interop.Word.Range Data;
        public string TextData;
        public NoiDung()
        {
            // -1 is a length no real content can have.
            DoDaiNoiDung = -1;

        }
    }
    public class CauHoiPhan1
    {
        private static readonly Random SharedRng = new Random();
        public NoiDung CauDan = new NoiDung();
        public NoiDung[] DSTraLoi = new NoiDung[4];
        public string DapAn;
        public bool DuocPhepDaoY = true;
        public CauHoiPhan1()
        {
            for (var i = 0; i < DSTraLoi.Length; i++)
                DSTraLoi[i] = new NoiDung();
        }
        public void DaoPA(bool DaoHayKhong = true)
        {
            if (!DuocPhepDaoY) return;
            // Example: DapAn "B" gives {0,1,0,0}; a DapAn outside A–D sets no marker, so DapAn
            // keeps its value while the options still move.
            var Vitri = new int[4];
            switch (DapAn)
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
            var n = DSTraLoi.Length;
            while (n > 0)
            {
                n -= 1;
                // k is taken from 0..n, so index n can also keep its own item.
                var k = SharedRng.Next(n + 1);
                var temp = Vitri[k];
                Vitri[k] = Vitri[n];
                Vitri[n] = temp;
                // Example: from {0,1,0,0} with n=3, k=1, the marker moves to index 3, so DapAn
                // becomes "D", and the swap below moves the old B option to index 3.
                if (Vitri[0] == 1) DapAn = "A";
                if (Vitri[1] == 1) DapAn = "B";
                if (Vitri[2] == 1) DapAn = "C";
                if (Vitri[3] == 1) DapAn = "D";
                var value = DSTraLoi[k];
                DSTraLoi[k] = DSTraLoi[n];
                DSTraLoi[n] = value;

            }
        }
        public int GetDoDaiMax()
        {
            return Helper.MaxValueOfDSPhuongAn(DSTraLoi);
        }
    }
    public class CauHoiPhan2
    {
        private static readonly Random SharedRng = new Random();
        public NoiDung CauDan = new NoiDung();
        public NoiDung[] DSTraLoi = new NoiDung[4];
        public string DapAn;
        public string[] DapAnCacY = new string[4];
        public CauHoiPhan2()
        {
            for (var i = 0; i < DSTraLoi.Length; i++)
            {
                DSTraLoi[i] = new NoiDung();
            }
        }
        public void DaoPA(bool DaoHayKhong = true)
        {
            // DapAn needs at least four characters or indexing throws; any characters past the
            // fourth are dropped when DapAn is rebuilt.
            DapAnCacY[0] = DapAn[0].ToString();
            DapAnCacY[1] = DapAn[1].ToString();
            DapAnCacY[2] = DapAn[2].ToString();
            DapAnCacY[3] = DapAn[3].ToString();
            var n = DSTraLoi.Length;
            while (n > 0)
            {
                n--;
                var k = SharedRng.Next(n + 1);
                var value = DSTraLoi[k];
                DSTraLoi[k] = DSTraLoi[n];
                DSTraLoi[n] = value;
                // Swapping the same k and n keeps each key character with its option; for example,
                // "wxyz" with k=0, n=3 becomes "zxyw".
                var Gt = DapAnCacY[k];
                DapAnCacY[k] = DapAnCacY[n];
                DapAnCacY[n] = Gt;
            }
            DapAn = DapAnCacY[0] + DapAnCacY[1] + DapAnCacY[2] + DapAnCacY[3];
        }
        public int GetDoDaiMax()
        {
            return Helper.MaxValueOfDSPhuongAn(DSTraLoi);
        }
    }
    public class CauHoiPhan3
    {
        public NoiDung CauDan = new NoiDung();
        public string DapAn;
    }
}
