/*
 * Row type for tb_stok_fiyat, used through Dapper.Contrib and keyed on stokno plus fiyatno.
 */
using System;
using Dapper.Contrib.Extensions;

namespace LorveRio
{
	[Table("tb_stok_fiyat")]
	public class IRStokFiyatTb
	{
		/// <summary>
		/// Both keys are ExplicitKey, so Insert writes the values the caller set, and Update and
		/// Delete build their WHERE clause from the pair. The remaining columns are nullable
		/// doubles, bytes, shorts or dates, so NULLs load as null.
		/// </summary>
		[ExplicitKey]		public int stokno { get; set; }		[ExplicitKey]		public int fiyatno { get; set; }		public double? fiyat { get; set; }		public byte? fiyat_tip { get; set; }		public byte? oncelik { get; set; }		public byte? kilit { get; set; }		public double? birimno { get; set; }		public byte? kdv_tip { get; set; }		public byte? dovizno { get; set; }		public double? isk_1 { get; set; }		public double? isk_2 { get; set; }		public double? isk_3 { get; set; }		public double? isk_4 { get; set; }		public double? isk_5 { get; set; }		public short? ekleyen { get; set; }		public DateTime? ekleme_tarih { get; set; }		public short? duzelten { get; set; }		public DateTime? duzeltme_tarih { get; set; }		public double? fiyat_puan { get; set; }
	}
}
