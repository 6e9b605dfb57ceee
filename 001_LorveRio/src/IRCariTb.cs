/*
 * Row type for tb_cari used with Dapper.Contrib: Get and Query fill it by matching column names to
 * property names, and Insert and Update write each property back to the column of the same name.
 */
using System;
using Dapper.Contrib.Extensions;

namespace LorveRio
{
 
	/// <summary>
	/// The Table attribute sets the table name that Dapper.Contrib puts into its generated SQL;
	/// without it the library derives a name from the class name.
	/// </summary>
	[Table("tb_cari")]
	public class IRCariTb
	{
		/// <summary>
		/// carino is an ExplicitKey, so the caller must set it before Insert; the library neither
		/// leaves it out nor reads back a generated value. Every other property is nullable, so
		/// NULL columns load as null instead of failing conversion to a value type. Update writes
		/// all non-key properties, so an object filled from a partial select and then updated sets
		/// the columns it never read to NULL. A new property needs a matching column, or
		/// Write(false) as on IRBarkodTb.stok_kodu; otherwise the generated inserts and updates
		/// name a column that does not exist.
		/// </summary>
		[ExplicitKey]		public int carino { get; set; }		public int? subeno { get; set; }		public string cari_kodu { get; set; }		public string cari_unvani { get; set; }		public string yetkili { get; set; }		public string yetkili_tanim { get; set; }		public byte? iptal { get; set; }		public byte? durum { get; set; }		public byte? kart_tip { get; set; }		public byte? cari_tip { get; set; }		public string tc_kimlikno { get; set; }		public int? ust_carino { get; set; }		public int? ref_carino { get; set; }		public byte? alis_fiyatno { get; set; }		public byte? satis_fiyatno { get; set; }		public int? flistno { get; set; }		public short? alis_odm { get; set; }		public short? satis_odm { get; set; }		public double? alis_isk { get; set; }		public double? satis_isk { get; set; }		public int? dovizno { get; set; }		public byte? stopaj_oran { get; set; }		public byte? puan_oran { get; set; }		public byte? ihbarno { get; set; }		public double? teminat { get; set; }		public double? risk_tutar { get; set; }		public byte? risk_kontrol { get; set; }		public short? adres_sirano { get; set; }		public string grup_koduC { get; set; }		public string ozel_koduC { get; set; }		public string rapor_grupC { get; set; }		public string ana_grupC { get; set; }		public string tali_grupC { get; set; }		public string alt_grupC { get; set; }		public string bolge_kodu { get; set; }		public string yetki_kodu { get; set; }		public int? aktif_satici { get; set; }		public short? rut_gunu { get; set; }		public short? ziyaret_gunu { get; set; }		public byte? e_fatura { get; set; }		public byte? e_irsaliye { get; set; }		public byte? e_arsiv { get; set; }		public byte? e_kurum { get; set; }		public string fatura_unvan { get; set; }		public string posta_kutu { get; set; }		public string posta_kutu_irs { get; set; }		public byte? senaryo_fat { get; set; }		public byte? senaryo_irs { get; set; }		public string web_sifre { get; set; }		public byte? parcali_d { get; set; }		public byte? acik_hesap { get; set; }		public byte? taksit_adet { get; set; }		public byte? gecikme_hes { get; set; }		public byte? opsiyon_gun { get; set; }		public DateTime? evlilik_tarih { get; set; }		public byte? cocuk_adet { get; set; }		public byte? cinsiyet { get; set; }		public short? gorevno { get; set; }		public short? egitimno { get; set; }		public short? referansno { get; set; }		public byte? abone_bayi { get; set; }		public short? bayi_adet { get; set; }		public double? bayi_fiyat { get; set; }		public short? kisi_adet { get; set; }		public string aciklama { get; set; }		public byte? calisma_yili { get; set; }		public double? aylik_gelir { get; set; }		public DateTime? giris_tarih { get; set; }		public DateTime? cikis_tarih { get; set; }		public double? is_gun { get; set; }		public double? is_saat { get; set; }		public double? mesai_gun { get; set; }		public double? mesai_saat { get; set; }		public double? mesai_gun_k { get; set; }		public double? mesai_saat_k { get; set; }		public DateTime? giris_saat { get; set; }		public DateTime? cikis_saat { get; set; }		public short? ekleyen { get; set; }		public DateTime? ekleme_tarih { get; set; }		public short? duzelten { get; set; }		public DateTime? duzeltme_tarih { get; set; }		public short? silen { get; set; }		public DateTime? silme_tarih { get; set; }		public string epostaC { get; set; }		public string vergi_no { get; set; }		public byte? cari_fiyat { get; set; }		public string vergi_daire { get; set; }
	}
}
