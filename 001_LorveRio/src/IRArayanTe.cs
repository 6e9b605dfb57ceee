/*
 * Row type for te_arayan, read and written through Dapper.Contrib, with every column except the
 * key nullable.
 */
using System;
using Dapper.Contrib.Extensions;


namespace LorveRio
{
	[Table("te_arayan")]
	public class IRArayanTe
	{
		/// <summary>
		/// Key marks arefno as generated by the database, so Insert leaves it out of the column
		/// list and returns the new identity value.
		/// </summary>
		[Key]		public long arefno { get; set; }		public string telefon { get; set; }		public int? posno { get; set; }		public DateTime? tarih { get; set; }		public byte? islem { get; set; }		public byte? yeni { get; set; }		public short? ekleyen { get; set; }		public DateTime? ekleme_tarih { get; set; }		public DateTime? islem_tarih { get; set; }		public short? tipi { get; set; }		public int? fisno { get; set; }		public byte? ads_yaz { get; set; }		public int? carino { get; set; }		public int? saticino { get; set; }		public string sip_adres { get; set; }
	}
}
