/*
 * Holds the CauHoiPhan1 list and shuffles it in two steps: options are reordered in each question
 * allowed by both switches, then Helper.Shuffle reorders the list if ChoPhepDaoCau is set.
 */
using System.Collections.Generic;

namespace TestPro2025_Lite
{
    public class Phan1
    {
        public bool ChoPhepDaoCau = true;
        public bool ChoPhepDaoY = true;

        public List<CauHoiPhan1> DSCauHoi = new List<CauHoiPhan1>();

        public void DaoCau()
        {
            if (ChoPhepDaoY)
                foreach (var Cauhoi in DSCauHoi)
                    if (Cauhoi.DuocPhepDaoY) Cauhoi.DaoPA();
            if (ChoPhepDaoCau) Helper.Shuffle(DSCauHoi);
        }
    }
}
