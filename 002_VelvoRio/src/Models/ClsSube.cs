/*
 * A sqlite-net entity for one stored record of settings. It keeps mail-server values, firm and
 * installation identifiers, device, IP and POS details, and an integer status, all as plain
 * properties.
 */
using SQLite;

namespace VelvoRio.Models
{
    public class ClsSube
    {
        /// <summary>
        /// With AutoIncrement, SQLite assigns Id when a row is inserted, so a new object can keep
        /// Id at 0 before Insert.
        /// </summary>
        [AutoIncrement, PrimaryKey]
        public int Id { get; set; }
        public string Host { get; set; }
        public string Adres { get; set; }
        public string MailBaslik { get; set; }
        public string Sifre { get; set; }
        public string Port { get; set; }
        public string Parantezler { get; set; }
        public string GonderimAraligi { get; set; }
        public string kullanici_adi { get; set; }
        public string TelefonModel { get; set; }

        public string FirmaKodu { get; set; }
        public string KurulumNumarasi { get; set; }
        public string FirmaAdi { get; set; }
        public string IP { get; set; }
        public string PosNo { get; set; }
        public int Durum { get; set; }
    }
}
