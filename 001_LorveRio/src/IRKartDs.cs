/*
 * Carries the cash, bank, depot, POS, seller and parameter rows as one object; each list stays
 * null until it is assigned.
 */
using System.Collections.Generic;

namespace LorveRio
{
    public class IRKartDs
    {
        public List<IRKasaTb> KasaLst { get; set; }
        public List<IRBankaTb> BankaLst { get; set; }
        public List<IRDepoTb> DepoLst { get; set; }
        public List<IRPosTb> PosLst { get; set; }
        public List<IRSaticiTb> SaticiLst { get; set; }
        public List<IRParamTb> ParamLst { get; set; }
    }
}
