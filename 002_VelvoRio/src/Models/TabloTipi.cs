namespace VelvoRio.Models
{
    /// <summary>
    /// The table an address row (tb_adres.tablo) belongs to: a donor's card or an aid application.
    /// </summary>
    public enum TabloTipi : short
    {
        Cari = 0,
        basvuru = 1,
    }
}
