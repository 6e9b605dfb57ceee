/*
 * Row type for tb_stok that Dapper.Contrib reads and writes by matching each property name to a
 * column name, so renaming a property changes the SQL it generates.
 */
using System;
using Dapper.Contrib.Extensions;

namespace LorveRio
{
	/// <summary>
	/// Sets the table name used in Dapper.Contrib's generated SQL in place of one derived from the
	/// class name.
	/// </summary>
	[Table("tb_stok")]
	public class IRStokTb
	{
		/// <summary>
		/// stokno is an ExplicitKey that the caller must assign before Insert, since nothing reads
		/// back a generated value. All other properties are nullable, so NULL columns load as null.
		/// Update writes every one of them, so updating an object loaded with only some columns
		/// sets the rest to NULL.
		/// </summary>
		[ExplicitKey]		public int stokno { get; set; }		public int? subeno { get; set; }		public string stok_kodu { get; set; }		public string stok_adi { get; set; }		public string stok_adi_kisa { get; set; }		public string stok_tanim { get; set; }		public byte? iptal { get; set; }		public byte? durum { get; set; }		public byte? kart_tip { get; set; }		public short? alis_gun { get; set; }		public short? satis_gun { get; set; }		public double? alis_kdv { get; set; }		public double? satis_kdv { get; set; }		public double? psatis_kdv { get; set; }		public int? aktif_birim { get; set; }		public int? aktif_alis { get; set; }		public int? aktif_satis { get; set; }		public byte? aktif_kisim { get; set; }		public double? min_stok { get; set; }		public double? max_stok { get; set; }		public double? islem_puan { get; set; }		public double? prim_oran { get; set; }		public double? kar_oran { get; set; }		public byte? receteli { get; set; }		public double? fire_oran { get; set; }		public double? otv_oran { get; set; }		public int? carino { get; set; }		public int? saticino { get; set; }		public int? ureticino { get; set; }		public int? depono { get; set; }		public int? ana_stokno { get; set; }		public short? pluno { get; set; }		public double? agirlik { get; set; }		public double? kalori { get; set; }		public string fiyat_grup { get; set; }		public string koli_kodu { get; set; }		public string sezon_kodu { get; set; }		public string yetki_kodu { get; set; }		public int? kategori_no { get; set; }		public string grup_koduS { get; set; }		public string ozel_koduS { get; set; }		public string rapor_grupS { get; set; }		public string ana_grupS { get; set; }		public string tali_grupS { get; set; }		public string alt_grupS { get; set; }		public byte? terminal { get; set; }		public byte? etiket_yaz { get; set; }		public byte? hizli_menu { get; set; }		public byte? hizli_sira { get; set; }		public byte? fiyat_gir { get; set; }		public byte? internet { get; set; }		public int? internet_birim { get; set; }		public short? ekleyen { get; set; }		public DateTime? ekleme_tarih { get; set; }		public short? duzelten { get; set; }		public DateTime? duzeltme_tarih { get; set; }		public short? silen { get; set; }		public DateTime? silme_tarih { get; set; }		public byte? coklu_urun { get; set; }
	}
}
