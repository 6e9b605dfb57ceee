/*
 * Maps te_arsiv for Dapper.Contrib; the caller sets arefno before Insert, and dosya holds file
 * contents as a byte array.
 */
using System;
using Dapper.Contrib.Extensions;

namespace LorveRio
{
	[Table("te_arsiv")]
	public class IRArsivTe
	{
		/// <summary>
		/// The nullable types let rows with NULL columns load as null.
		/// </summary>
		[ExplicitKey]		public long arefno { get; set; }		public byte? arsiv_tip { get; set; }		public short? tablo { get; set; }		public int? refno { get; set; }		public short? sirano { get; set; }		public byte? oncelik { get; set; }		public string bilgi { get; set; }		public string dosya_adi { get; set; }		public byte[] dosya { get; set; }		public short? ekleyen { get; set; }		public DateTime? ekleme_tarih { get; set; }		public short? duzelten { get; set; }		public DateTime? duzeltme_tarih { get; set; }
	}
}
