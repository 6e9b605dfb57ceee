namespace VelvoRio.Models
{
    /// <summary>
    /// Ozguven Yerler,Detay ornegin istirak
    /// RaporUst = 0 , Detay = 1 , DToplam = 2 , RaporAlt = 3  , SayfaAlt = 4 ,
    /// </summary>
    internal enum OzYer : int
    {
        /// <summary>
        /// Sayfa at -1 sits outside the 0 to 4 band order of the report sections.
        /// </summary>
        Sayfa = -1,
        RaporUst = 0,
        Detay = 1,
        DToplam = 2,
        RaporAlt = 3,
        SayfaAlt = 4,
    }
    /// <summary>
    /// None = 0,
    /// Banka = 1,
    /// Kasa = 2,
    /// Depo = 3,
    /// Ayarlar = 4,
    /// Anasayfa = 5,
    /// Cari = 6,
    /// </summary>
    public enum RaporTip : int
    {
        None = 0,
        Banka = 1,
        Kasa = 2,
        /// <summary>
        /// KasaTeslim shares the value 2 with Kasa. The two compare equal, and ToString on 2 may
        /// return either name.
        /// </summary>
        KasaTeslim = 2,
        Depo = 3,
        Ayarlar = 4,
        Anasayfa = 5,
        Cari = 6,
        /// <summary>
        /// CariBakiye is 12 but is declared before 7 to 11. Enum value order, not declaration
        /// order, governs sorting.
        /// </summary>
        CariBakiye = 12,
        Stok = 7,
        CariYaslandirma = 8,
        CariEkstre = 9,
        CariEkstreDetay = 10,
        StokEkstre = 11
    }
}
