namespace VelvoRio.Models
{
    /// <summary>
    /// A user of the app: the service's user list (tellavia/getkullanici) and the last login kept in
    /// the settings DB. kullanicino is written to ekleyen on saved records; tema 1 is the dark theme.
    /// </summary>
    public class tb_kullanici
    {
        public short kullanicino { get; set; }
        public string kodu { get; set; }
        public string sifre { get; set; }
        public string adi { get; set; }
        public string soyadi { get; set; }
        public int tema { get; set; }
    }
}
