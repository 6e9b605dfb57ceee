using LorveRio;

namespace VelvoRio.Models
{
    /// <summary>
    /// Ulke Yok == Default
    /// </summary>
    public enum AdresT : byte
    {
        /// <summary>
        /// AdresT is stored as a byte, so any new level must stay within 0 to 255. Address levels
        /// run from 20 upward, country to neighbourhood, with no country mapped to Default.
        /// </summary>
        Default = 0,     // Serisiz
        Ulke = 20,
        Il = 21,
        Ilce = 22,
        Semt = 23,
        Mahalle = 24,
    }

    #region Tipsiz
    /// <summary>
    /// Müşteri, Tedarikçi, Bayi vb.
    /// </summary>
    public enum CaKartTip : byte
    {
        /// <summary>
        /// The byte backing means stored card types must fit 0 to 255. Cari at zero is what an
        /// unset field reads as.
        /// </summary>
        Cari = 0,      // Serisiz
        Musteri = 1,
        Abone = 2,
        Bagisci = 3,
        Personel = 4,
        GelirGider = 5,
        WebC = 6,      // WebCari
    }
    #endregion
}
