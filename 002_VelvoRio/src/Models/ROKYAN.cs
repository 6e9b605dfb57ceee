/*
 * Holds the account, address, sales-person and stock row models used by the app. MELVEVAN bundles
 * an account, its address, fiche detail rows and LorveRio application, person, address and
 * identity records. m_tb_cari extends tb_cari with balance totals, display strings and a currency
 * name taken from dovizno. m_tb_stok extends tb_stok with price overrides and with values chosen
 * by Tipi: price, price number, VAT and line total come from the purchase side for FisTip.PosAlis
 * and from the sale side for FisTip.PosSatis. Tipi must be set before those values are read.
 */
using VelvoRio.Modelss;
using SQLite;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
namespace VelvoRio.Models
{
    /// <summary>
    /// Every member is nullable, so a consumer must check each one; nothing here fills them.
    /// </summary>
    public class MELVEVAN
    {
        public m_tb_cari? Bagisci { get; set; }
        public tb_adres? Adres { get; set; }
        public List<LorveRio.IRFisDetayTe>? Data { get; set; }

        public LorveRio.IRBasvuruTb? Basvuru { get; set; }
        public LorveRio.IRKisiTb? Kisi { get; set; }
        public LorveRio.IRAdresTb? IRAdres { get; set; }
        public LorveRio.IRKimlikTb? Kimlik { get; set; }

    }
    /// <summary>
    /// An address row that keeps numeric references and text names side by side for country,
    /// province, district, area and neighbourhood, plus contact numbers and their type codes.
    /// </summary>
    public class tb_adres
    {
        public int? subeno { get; set; }
        public short? tablo { get; set; }
        public int? refno { get; set; }
        public short? sirano { get; set; }
        public string? tanim { get; set; }
        public string? sorumlu { get; set; }
        public int? ulkeno { get; set; }
        public int? ilno { get; set; }
        public int? ilceno { get; set; }
        public int? semtno { get; set; }
        public int? mahalleno { get; set; }
        public string? cadde { get; set; }
        public string? sokak { get; set; }
        public string? site { get; set; }
        public string? binano { get; set; }
        public string? posta_kodu { get; set; }
        public string? adres1 { get; set; }
        public string? adres2 { get; set; }
        public string? eposta { get; set; }
        public string? web { get; set; }
        public string? telefon_is { get; set; }
        public string? telefon_cep { get; set; }
        public string? telefon_ev { get; set; }
        public string? faks { get; set; }
        public short? aitno_is { get; set; }
        public short? aitno_cep { get; set; }
        public short? aitno_ev { get; set; }
        public short? aitno_faks { get; set; }
        public string? barkodu { get; set; }
        public string ulke { get; set; }
        public string il { get; set; }
        public string? ilce { get; set; }
        public string? semt { get; set; }
        public string? mahalle { get; set; }
        /// <summary>
        /// Joins il, ilce and semt with "/" after passing each through ConvertF1.StrX. For example,
        /// "A", "B" and "C" give "A/B/C".
        /// </summary>
        public string IlIlce { get => ConvertF1.StrX(il) + "/" + ConvertF1.StrX(ilce) + "/" + ConvertF1.StrX(semt); }
    }

    /// <summary>
    /// An account row with balance, debit and credit totals and their foreign-currency versions,
    /// plus two-decimal text forms for display.
    /// </summary>
    public class m_tb_cari : tb_cari
    {
        public string? telefon_cep { get; set; }
        public string? bakiye_tip { get; set; }
        public double? bakiye { get; set; }
        /// <summary>
        /// The N0 step rounds away the fraction first. What the N2 text then shows depends on how
        /// ConvertF1.DblX reads the grouped, culture-formatted N0 string.
        /// </summary>
        public string bakiyeN2 { get => ConvertF1.DblX(ConvertF1.DblX(bakiye).ToString("N0")).ToString("N2"); }
        public double borc { get; set; }//Toplam Borc
        /// <summary>
        /// Same two-step rounding as bakiyeN2, applied to the non-nullable borc; alacakN2 below
        /// does the same for alacak.
        /// </summary>
        public string borcN2 { get => ConvertF1.DblX(borc.ToString("N0")).ToString("N2"); }
        public double alacak { get; set; } //Toplam Alacak
        public string alacakN2 { get => ConvertF1.DblX(alacak.ToString("N0")).ToString("N2"); }
        /// <summary>
        /// Maps dovizno 1, 2 and 3 to USD, EUR and GBP. Any other value, including null and 0,
        /// gives "TL".
        /// </summary>
        public string doviz_adi
        {
            get
            {
                string dovizAdi = "TL";
                switch (dovizno)
                {
                    case 1: dovizAdi = "USD"; break;
                    case 2: dovizAdi = "EUR"; break;
                    case 3: dovizAdi = "GBP"; break;
                }
                return dovizAdi;
            }
        }
        public double d_borc { get; set; }//dovizli hesap toplam borc
        public double d_alacak { get; set; } //dovizli hesap toplam alacak
        public double d_bakiye { get; set; } //dovizli toplam bakiye
    }
    /// <summary>
    /// The base account record. Nearly every column is nullable; only carino is a plain int and so
    /// reads 0 when unset.
    /// </summary>
    public class tb_cari
    {
        public int carino { get; set; }
        public int? subeno { get; set; }
        public string? cari_kodu { get; set; }
        public string? cari_unvani { get; set; }
        public string? yetkili { get; set; }
        public string? yetkili_tanim { get; set; }
        public byte? iptal { get; set; }
        public byte? durum { get; set; }
        public byte? kart_tip { get; set; }
        public byte? cari_tip { get; set; }
        public string? tc_kimlikno { get; set; }
        public int? ust_carino { get; set; }
        public int? ref_carino { get; set; }
        public byte? alis_fiyatno { get; set; }
        public byte? satis_fiyatno { get; set; }
        public int? flistno { get; set; }
        public short? alis_odm { get; set; }
        public short? satis_odm { get; set; }
        public double? alis_isk { get; set; }
        public double? satis_isk { get; set; }
        public int? dovizno { get; set; }
        public byte? stopaj_oran { get; set; }
        public byte? puan_oran { get; set; }
        public byte? ihbarno { get; set; }
        public double? teminat { get; set; }
        public double? risk_tutar { get; set; }
        public byte? risk_kontrol { get; set; }
        public short? adres_sirano { get; set; }
        public string? grup_koduC { get; set; }
        public string? ozel_koduC { get; set; }
        public string? rapor_grupC { get; set; }
        public string? ana_grupC { get; set; }
        public string? tali_grupC { get; set; }
        public string? alt_grupC { get; set; }
        public string? bolge_kodu { get; set; }
        public string? yetki_kodu { get; set; }
        public int? aktif_satici { get; set; }
        public short? rut_gunu { get; set; }
        public short? ziyaret_gunu { get; set; }
        public byte? e_fatura { get; set; }
        public byte? e_irsaliye { get; set; }
        public byte? e_arsiv { get; set; }
        public byte? e_kurum { get; set; }
        public string? fatura_unvan { get; set; }
        public string? posta_kutu { get; set; }
        public string? posta_kutu_irs { get; set; }
        public byte? senaryo_fat { get; set; }
        public byte? senaryo_irs { get; set; }
        public string? web_sifre { get; set; }
        public byte? parcali_d { get; set; }
        public byte? acik_hesap { get; set; }
        public byte? taksit_adet { get; set; }
        public byte? gecikme_hes { get; set; }
        public byte? opsiyon_gun { get; set; }
        public DateTime? evlilik_tarih { get; set; }
        public byte? cocuk_adet { get; set; }
        public byte? cinsiyet { get; set; }
        public short? gorevno { get; set; }
        public short? egitimno { get; set; }
        public short? referansno { get; set; }
        public byte? abone_bayi { get; set; }
        public short? bayi_adet { get; set; }
        public double? bayi_fiyat { get; set; }
        public short? kisi_adet { get; set; }
        public string? aciklama { get; set; }
        public byte? calisma_yili { get; set; }
        public double? aylik_gelir { get; set; }
        public DateTime? giris_tarih { get; set; }
        public DateTime? cikis_tarih { get; set; }
        public double? is_gun { get; set; }
        public double? is_saat { get; set; }
        public double? mesai_gun { get; set; }
        public double? mesai_saat { get; set; }
        public double? mesai_gun_k { get; set; }
        public double? mesai_saat_k { get; set; }
        public DateTime? giris_saat { get; set; }
        public DateTime? cikis_saat { get; set; }
        public short? ekleyen { get; set; }
        public DateTime? ekleme_tarih { get; set; }
        public short? duzelten { get; set; }
        public DateTime? duzeltme_tarih { get; set; }
        public short? silen { get; set; }
        public DateTime? silme_tarih { get; set; }
        public string? epostaC { get; set; }
        public string? vergi_no { get; set; }
        public byte? cari_fiyat { get; set; }
        public string? vergi_daire { get; set; }
    }
    /// <summary>
    /// Holds a POS number, a selection value and a vehicle plate.
    /// </summary>
    public class tb_pos
    {
        public int posno { get; set; }
        public int secim { get; set; }
        public string arac_plaka { get; set; }
    }

    /// <summary>
    /// sqlite-net maps this class to the table tb_satici. The MaxLength attributes set the declared
    /// column size when the table is created, but SQLite itself does not enforce that length on
    /// stored text.
    /// </summary>
    [Table("tb_satici")]
    public class tb_satici
    {
        public int saticino { get; set; }
        [MaxLength(20)]
        public string? satici_kodu { get; set; }
        [MaxLength(20)]
        public string? satici_adi { get; set; }
        [MaxLength(20)]
        public string? satici_soyadi { get; set; }
        public byte? iptal { get; set; }
        public byte? durum { get; set; }
        public byte? kart_tip { get; set; }
        public byte? satici_tip { get; set; }
        public int? carino { get; set; }
        [MaxLength(15)]
        public string? tc_kimlikno { get; set; }
        public short? gorevno { get; set; }
        public double? prim_orani { get; set; }
        public byte? irsaliye_onay { get; set; }
        public byte? onay_goster { get; set; }
        [MaxLength(10)]
        public string? yetki_kodu { get; set; }
        [MaxLength(10)]
        public string? grup_kodu { get; set; }
        [MaxLength(10)]
        public string? ozel_kodu { get; set; }
        [MaxLength(10)]
        public string? rapor_grup { get; set; }
        public DateTime? giris_tarih { get; set; }
        public DateTime? cikis_tarih { get; set; }
        public double? maas_tutar { get; set; }
        [MaxLength(20)]
        public string? yetki { get; set; }
        public short? ekleyen { get; set; }
        public DateTime? ekleme_tarih { get; set; }
        public short? duzelten { get; set; }
        public DateTime? duzeltme_tarih { get; set; }
        public int tema { get; set; }
    }
    /// <summary>
    /// A stock line for a fiche. Tipi decides whether the purchase or the sale side feeds the
    /// price, price number, VAT and line total. Reading btutar, fiyatno or kdv while Tipi is null
    /// throws InvalidOperationException from Tipi.Value.
    /// </summary>
    public class m_tb_stok : tb_stok
    {
        public int? Tipi { get; set; }
        public int? afiyatno { get; set; }
        public int? sfiyatno { get; set; }

        public int? birimno { get; set; }
        public string birim_kodu { get; set; }
        public string birim_adi { get; set; }
        public double? katsayi { get; set; }
        public double? katsayi2 { get; set; }

        /// <summary>
        /// Private backing store for a purchase price override. While it is null, n_alis_fiyat
        /// falls back to alis_fiyat.
        /// </summary>
        double? naf { get; set; }
        /// <summary>
        /// Example: with alis_fiyat 10 and no override, the result is 10. Setting 12 gives 12, and
        /// setting null restores the fallback to 10.
        /// </summary>
        public double? n_alis_fiyat
        {
            get
            {
                if (naf != null)
                    return naf;
                return alis_fiyat;
            }
            set => naf = value;
        }
        public double? alis_fiyat { get; set; }
        /// <summary>
        /// A null price gives the fixed text "0,00", while a non-null price is formatted with N2 in
        /// the current culture, so the two cases can use different separators.
        /// </summary>
        public string? alis_fiyatN2
        {
            get
            {
                if (alis_fiyat != null)
                    return ConvertF1.DblX(alis_fiyat).ToString("N2");
                else
                    return "0,00";
            }
        }
        public string? n_alis_fiyatN2
        {
            get
            {
                if (n_alis_fiyat != null)
                    return ConvertF1.DblX(n_alis_fiyat).ToString("N2");
                else
                    return "0,00";
            }
            // The edited text is read with ConvertF1.DblX and stored as the override, so typing
            // here changes n_alis_fiyat and therefore btutar for purchase lines.
            set => n_alis_fiyat = ConvertF1.DblX(value);
        }

        /// <summary>
        /// Private backing store for a sale price override. While it is null, n_satis_fiyat falls
        /// back to satis_fiyat, declared at the end of the class.
        /// </summary>
        double? nsf { get; set; }
        public double? n_satis_fiyat
        {
            get
            {
                if (nsf != null)
                    return nsf;
                return satis_fiyat;
            }
            set => nsf = value;
        }

        public string? satis_fiyatN2
        {
            get
            {
                if (satis_fiyat != null)
                    return ConvertF1.DblX(satis_fiyat).ToString("N2");
                else
                    return "0,00";
            }
        }

        /// <summary>
        /// Shows the effective sale price, meaning the override if set and otherwise satis_fiyat,
        /// with the same "0,00" text for null as the purchase side.
        /// </summary>
        public string? n_satis_fiyatN2
        {
            get
            {
                if (n_satis_fiyat != null)
                    return ConvertF1.DblX(n_satis_fiyat).ToString("N2");
                else
                    return "0,00";
            }
            // The edited text becomes the sale price override and so feeds btutar for sale lines.
            set => n_satis_fiyat = ConvertF1.DblX(value);
        }


        /// <summary>
        /// The quantity that btutar multiplies by; when it is null, btutar is 0.
        /// </summary>
        public double? miktar { get; set; }

        /// <summary>
        /// The line amount is the effective price times miktar. Example: Tipi PosSatis, satis_fiyat
        /// 5, no override and miktar 3 give 15. Other Tipi values, or a null price or quantity,
        /// give 0.
        /// </summary>
        public double? btutar
        {
            get
            {
                double? Sonuc = 0;
                if (Tipi.Value == (int)FisTip.PosAlis)
                {
                    Sonuc = n_alis_fiyat != null && miktar != null ? (n_alis_fiyat * miktar) : 0;
                }
                else if (Tipi.Value == (int)FisTip.PosSatis)
                {
                    Sonuc = n_satis_fiyat != null && miktar != null ? (n_satis_fiyat * miktar) : 0;
                }
                return Sonuc;
            }
        }

        /// <summary>
        /// Gives afiyatno for purchase lines and sfiyatno for sale lines, otherwise 0. The result
        /// can still be null when the chosen field is null.
        /// </summary>
        public int? fiyatno
        {
            get
            {
                int? f = 0;
                if (Tipi.Value == (int)FisTip.PosAlis)
                {
                    f = afiyatno;
                }
                else if (Tipi.Value == (int)FisTip.PosSatis)
                {
                    f = sfiyatno;
                }
                return f;
            }
        }
        /// <summary>
        /// Gives the inherited alis_kdv for purchase lines and satis_kdv for sale lines, otherwise
        /// 0, following the same Tipi rule as btutar.
        /// </summary>
        public double? kdv
        {
            get
            {
                double? k = 0;
                if (Tipi.Value == (int)FisTip.PosAlis)
                {
                    k = alis_kdv;
                }
                else if (Tipi.Value == (int)FisTip.PosSatis)
                {
                    k = satis_kdv;
                }
                return k;
            }
        }
        /// <summary>
        /// Formats btutar with N2 after ConvertF1.DblX, so it carries the same Tipi requirement and
        /// throws when Tipi is null.
        /// </summary>
        public string btutarN2 { get => ConvertF1.DblX(btutar).ToString("N2"); }


        public double kmiktar { get; set; }

        public double giren { get; set; }
        public double cikan { get; set; }
        public double? satis_fiyat { get; set; }
    }
}
