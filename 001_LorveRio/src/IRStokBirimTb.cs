/*
 * Maps tb_stok_birim with a composite key of stokno and birimno; Dapper.Contrib Update and Delete
 * match rows on both.
 */
using Dapper.Contrib.Extensions;


namespace LorveRio
{
	[Table("tb_stok_birim")]
	public class IRStokBirimTb
	{
		/// <summary>
		/// katsayi, katsayi2 and agirlik are double?, so NULL columns read as null.
		/// </summary>
		[ExplicitKey]		public int stokno { get; set; }		[ExplicitKey]		public int birimno { get; set; }		public byte? oncelik { get; set; }		public byte? pasif { get; set; }		public double? katsayi { get; set; }		public double? katsayi2 { get; set; }		public double? agirlik { get; set; }
	}
}
