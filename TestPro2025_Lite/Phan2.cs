/*
 * Holds the CauHoiPhan2 list; when ChoPhepDaoY is set, every question reorders its options, then
 * Helper.Shuffle reorders the list if ChoPhepDaoCau is set.
 */
using System.Collections.Generic;

namespace TestPro2025_Lite
{
    public class Phan2
    {
        public bool ChoPhepDaoCau = true;
        public bool ChoPhepDaoY = true;
        public List<CauHoiPhan2> DSCauHoi = new List<CauHoiPhan2>();

        public void DaoCau()
        {
            if (ChoPhepDaoY)
                foreach (var cauHoi in DSCauHoi)
                    cauHoi.DaoPA();
            if (ChoPhepDaoCau) Helper.Shuffle(DSCauHoi);
        }
    }
}
