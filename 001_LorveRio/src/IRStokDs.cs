/*
 * Bundles the stock table with its unit, price, barcode, extra, value, category, feature,
 * main-group and definition tables, so they can be passed around as one object.
 */
using System.Collections.Generic;

namespace LorveRio
{

    public class IRStokDs
    {
        /// <summary>
        /// Like every list here, this is null until set, so readers must check it before iterating.
        /// </summary>
        public List<IRStokTb> StokLst { get; set; }
        public List<IRStokBirimTb> SBirimLst { get; set; }
        public List<IRStokFiyatTb> SFiyatLst { get; set; }
        public List<IRBarkodTb> SBarkodLst { get; set; }
        public List<IRStokEkstraTe> SEkstraLst { get; set; }
        public List<IRStokDegerTb> SDegerLst { get; set; }
        public List<IRKategoriTe> KategoriLst { get; set; }
        public List<IRKategoriOzellikTb> KategoriOLst { get; set; }
        public List<IROzellikDegerTb> OzellikTbLst { get; set; }
        public List<IROzellikDegerTe> OzellikTeLst { get; set; }
        public List<IRAnaGrupTb> AnaGrupLst { get; set; }
        public List<IRAnaGrupSTb> AnaGrupSLst { get; set; }
        public List<IRTanimTb> TanimLst { get; set; }
    }
}
