/*
 * Data shapes for stock rows, address groups, receipt details and identity records. Most of the
 * logic is in m_te_fis_detay. It extends IRFisDetayTe with read-only views that turn inherited
 * amounts, dates and codes into display text and derived totals. The amounts go through ConvertF1
 * helpers before any arithmetic or formatting. Package state is kept in arayan_islem, and both
 * paket_tip and durum read it.
 */
using LorveRio;
using VelvoRio.Modelss;
using System;

namespace VelvoRio.Models
{
    /// <summary>
    /// Flat stock record in which nearly every column is nullable, so readers must handle missing
    /// values.
    /// </summary>
    public class tb_stok
    {
        public int stokno { get; set; }
        public int? subeno { get; set; }
        public string stok_kodu { get; set; }
        public string stok_adi { get; set; }
        public string stok_adi_kisa { get; set; }
        public string stok_tanim { get; set; }
        public byte? iptal { get; set; }
        public byte? durum { get; set; }
        public byte? kart_tip { get; set; }
        public short? alis_gun { get; set; }
        public short? satis_gun { get; set; }
        public double? alis_kdv { get; set; }
        public double? satis_kdv { get; set; }
        public double? psatis_kdv { get; set; }
        public int? aktif_birim { get; set; }
        public int? aktif_alis { get; set; }
        public int? aktif_satis { get; set; }
        public byte? aktif_kisim { get; set; }
        public double? min_stok { get; set; }
        public double? max_stok { get; set; }
        public double? islem_puan { get; set; }
        public double? prim_oran { get; set; }
        public double? kar_oran { get; set; }
        public byte? receteli { get; set; }
        public double? fire_oran { get; set; }
        public double? otv_oran { get; set; }
        public int? carino { get; set; }
        public int? saticino { get; set; }
        public int? ureticino { get; set; }
        public int? depono { get; set; }
        public int? ana_stokno { get; set; }
        public short? pluno { get; set; }
        public double? agirlik { get; set; }
        public double? kalori { get; set; }
        public string fiyat_grup { get; set; }
        public string koli_kodu { get; set; }
        public string sezon_kodu { get; set; }
        public string yetki_kodu { get; set; }
        public int? kategori_no { get; set; }
        public string grup_koduS { get; set; }
        public string ozel_koduS { get; set; }
        public string rapor_grupS { get; set; }
        public string ana_grupS { get; set; }
        public string tali_grupS { get; set; }
        public string alt_grupS { get; set; }
        public byte? terminal { get; set; }
        public byte? etiket_yaz { get; set; }
        public byte? hizli_menu { get; set; }
        public byte? hizli_sira { get; set; }
        public byte? fiyat_gir { get; set; }
        public byte? internet { get; set; }
        public int? internet_birim { get; set; }
        public short? ekleyen { get; set; }
        public DateTime? ekleme_tarih { get; set; }
        public short? duzelten { get; set; }
        public DateTime? duzeltme_tarih { get; set; }
        public short? silen { get; set; }
        public DateTime? silme_tarih { get; set; }
        public byte? coklu_urun { get; set; }
    }
    public class te_adres_g
    {
        public int arefno { get; set; }
        public int tipi { get; set; }
        public int arefno_b { get; set; }
        public string kodu { get; set; }
        public string aciklama { get; set; }
    }
    public class m_te_fis_detay : IRFisDetayTe
    {
        public string satici_kodu { get; set; }
        public string satici_adi { get; set; }
        public string cari_kodu { get; set; }
        public string cari_unvani { get; set; }
        /// <summary>
        /// Four-digit year, month and day joined by literal hyphens, whatever the current culture.
        /// </summary>
        public string tarihStr
        {
            get
            {
                return ConvertF1.DtmX(tarih).ToString("yyyy-MM-dd");
            }
        }
        /// <summary>
        /// The getter formats with two decimals and group separators. The setter parses the text
        /// back through DblX, so edits round-trip into net_tutar.
        /// </summary>
        public string net_tutarN2 { get { return ConvertF1.DblX(net_tutar).ToString("N2"); } set { net_tutar = ConvertF1.DblX(value); } }
        public string btutarN2 { get { return ConvertF1.DblX(btutar).ToString("N2"); } set { btutar = ConvertF1.DblX(value); } }
        public string kullanici_adiE { get; set; }
        public string OdemeYontemiStr { get; set; }
        public int detay_sayisi { get; set; }
        /// <summary>
        /// Casting to byte keeps only the low 8 bits, so 300 becomes 44 before the PaketTip cast. A
        /// missing value reads as Olustur.
        /// </summary>
        public PaketTip paket_tip
        {
            get
            {
                if (arayan_islem != null) { return (PaketTip)(byte)arayan_islem; }
                else { return PaketTip.Olustur; }
            }
        }
        public string smarket_adi
        {
            get
            {
                return ConvertF1.SMarketConvert((SMarketTip)ConvertF1.IntX(smarketno));
            }
        }

        /// <summary>
        /// A percentage stored in the inherited isk_tutar_g4 field.
        /// </summary>
        public double VadeOran { get { return ConvertF1.DblX(isk_tutar_g4); } set { isk_tutar_g4 = value; } }
        /// <summary>
        /// The part of tutar that is the term markup. With tutar 110 and VadeOran 10, the base is
        /// 110 / 1.1 = 100, so the result is 10.
        /// </summary>
        public double VadeTutar { get { return ConvertF1.DblX(tutar) - (ConvertF1.DblX(tutar) / (1 + VadeOran / 100)); } }
        public double KargoFiyat { get { return ConvertF1.DblX(isk_tutar_g5); } }
        /// <summary>
        /// With net 100, cargo 5, term 10, islem_puan 3 and ind_tutar 2, the result is 100 + 5 + 10
        /// − (3 + 2) = 110. A missing ind_tutar counts as 0.
        /// </summary>
        public double? n_tutar { get { return net_tutar + KargoFiyat + VadeTutar - (ConvertF1.IntX(islem_puan) + (ind_tutar ?? 0)); } }
        public string n_tutarN2 { get { return ConvertF1.DblX(n_tutar).ToString("N2"); } }
        public DateTime? islem_tarih { get; set; }
        /// <summary>
        /// Only the Hours, Minutes and Seconds parts of the span are used, so whole days are
        /// dropped. Zero parts are left out but their spaces stay, so 0 h 5 min 0 s gives " 5 Dk ".
        /// </summary>
        public string islem_tarih_dk
        {
            get
            {
                string result = "";
                // A closed or cancelled package shows the fixed span from ekleme_tarih to
                // islem_tarih.
                if (paket_tip == PaketTip.Kapali || paket_tip == PaketTip.Iptal)
                {
                    int hour = ConvertF1.DtmX(islem_tarih).Subtract(ConvertF1.DtmX(ekleme_tarih)).Hours;
                    int min = ConvertF1.DtmX(islem_tarih).Subtract(ConvertF1.DtmX(ekleme_tarih)).Minutes;
                    int sec = ConvertF1.DtmX(islem_tarih).Subtract(ConvertF1.DtmX(ekleme_tarih)).Seconds;
                    result = (hour > 0 ? string.Format("{0} Saat", hour) : "") + " " + (min > 0 ? string.Format("{0} Dk", min) : "") + " " + (sec > 0 ? string.Format("{0} Sn", sec) : "");
                }
                else
                {
                    // Any other package shows the time elapsed from islem_tarih up to the local
                    // clock now.
                    int hour = DateTime.Now.Subtract(ConvertF1.DtmX(islem_tarih)).Hours;
                    int min = DateTime.Now.Subtract(ConvertF1.DtmX(islem_tarih)).Minutes;
                    int sec = DateTime.Now.Subtract(ConvertF1.DtmX(islem_tarih)).Seconds;
                    result = (hour > 0 ? string.Format("{0} Saat", hour) : "") + " " + (min > 0 ? string.Format("{0} Dk", min) : "") + " " + (sec > 0 ? string.Format("{0} Sn", sec) : "");
                }

                return result;
            }

        }
        public int? arayan_islem { get; set; }
        /// <summary>
        /// Unlike paket_tip, this returns empty text rather than the Olustur label when
        /// arayan_islem is null.
        /// </summary>
        public string durum
        {
            get
            {
                string result = "";
                if (arayan_islem != null)
                {
                    result = ConvertF1.PaketConvert((PaketTip)(byte)arayan_islem);
                }
                return result;
            }
        }

    }

    /// <summary>
    /// Adds four location text fields to the inherited identity record.
    /// </summary>
    public class XIRKimlikTb : IRKimlikTb
    {
        public string il { get; set; }
        public string ilce { get; set; }
        public string semt { get; set; }
        public string mahalle { get; set; }
    }
}
