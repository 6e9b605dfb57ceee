/*
 * SMarketTip has codes 1–9 and no zero member, so its default is undefined; BirimType uses 1–3.
 */
namespace VelvoRio.Models
{
    public enum SMarketTip : int
    {
        CicekSepeti = 1,
        YemekSepeti = 2,
        Getir = 3,
        GetirYemek = 4,
        Trendyol = 5,
        TrendyolYemek = 6,
        MigrosYemek = 7,
        GetirCarsi = 8,
        ETicaret = 9
    }
    public enum BirimType : int
    {
        Koli = 3,
        Paket = 2,
        Adet = 1
    }
}
