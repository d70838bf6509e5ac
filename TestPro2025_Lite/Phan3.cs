/*
 * Holds CauHoiPhan3 items; their only shuffle is the list order through Helper.Shuffle, when
 * ChoPhepDaoCau is set.
 */
using System.Collections.Generic;

namespace TestPro2025_Lite
{
    public class Phan3
    {
        public bool ChoPhepDaoCau = true;

        public List<CauHoiPhan3> DSCauHoi = new List<CauHoiPhan3>();

        public void DaoCau()
        {
            if (ChoPhepDaoCau) Helper.Shuffle(DSCauHoi);
        }
    }
}
