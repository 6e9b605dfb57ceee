/*
 * Bundles setup values as string properties, with one constructor per settings group: single POS
 * connection, receiver form, user, and mail. Each constructor sets only its own group's properties
 * and leaves the rest null. Because every parameter is a string, the overloads are told apart only
 * by argument count (3, 2, 4 or 6). Port is shared by the POS and mail groups.
 */
namespace VelvoRio
{
    public class KurulumEventArgs
    {

        #region TekPos_Ayarlar
        public KurulumEventArgs(string IPAdresi,string Port,string PosNo)
        {
            this.IPAdresi = IPAdresi;
            this.Port = Port;
            this.PosNo = PosNo;
        }
        #endregion TekPos_Ayarlar

        #region Form Recever Setting
        public KurulumEventArgs(string FirmaKodu,string PosNo)
        {
            this.FirmaKodu = FirmaKodu;
            this.PosNo = PosNo;
        }
        #endregion Form Recever Setting

        #region User Setting
        public KurulumEventArgs(string FirmaAdi,string KurulumNumarasi,string Firmakodu, string TelefonBilgisi)
        {
            this.TelefonBilgisi = TelefonBilgisi;
            this.FirmaAdi = FirmaAdi;
            this.KurulumNumarasi = KurulumNumarasi;
            // Firmakodu differs from FirmaKodu only in letter case, so this unqualified name
            // resolves to the property, not the parameter.
            FirmaKodu = Firmakodu;
        }
        #endregion User Setting

        #region Mail Setting
        public KurulumEventArgs(string Host,string Adres,string Sifre,string Port,string Parantezler,string GonderimAraligi)
        {
            this.Host = Host;
            this.Adres = Adres;
            this.Sifre = Sifre;
            this.Port = Port;
            this.Parantezler = Parantezler;
            this.GonderimAraligi = GonderimAraligi;
        }
        #endregion Mail Setting

        #region Properties

        /// <summary>
        /// Every property has a public setter, so values outside the chosen constructor's group can
        /// still be filled in afterwards.
        /// </summary>
        public string Host { get; set; }

        public string Adres { get; set; }

        public string Sifre { get; set; }

        public string Port { get; set; }

        public string Parantezler { get; set; }

        public string GonderimAraligi { get; set; }

        public string TelefonBilgisi { get; set; }

        public string FirmaAdi { get; set; }

        public string KurulumNumarasi { get; set; }

        public string FirmaKodu { get; set; }

        public string IPAdresi { get; set; }

        public string PosNo { get; set; }
        #endregion Properties
    }
}
