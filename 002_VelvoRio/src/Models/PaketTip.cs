/*
 * Byte-coded package states 0–9, with 6 unused; default is Yeni.
 */
namespace VelvoRio.Models
{
    public enum PaketTip : byte
    {
        Yeni = 0,
        Olustur = 1,
        Ekle = 2,
        Hazirla = 3,
        Adisyon = 4,
        Odeme = 5,
        Rezerve = 7,
        Kapali = 8,
        Iptal = 9
    }
}
