/*
 * Dapper.Contrib row for tb_barkod, keyed on the barkodu string.
 */
using Dapper.Contrib.Extensions;


namespace LorveRio
{
	[Table("tb_barkod")]
	public class IRBarkodTb
	{
		[ExplicitKey]		public string barkodu { get; set; }		public int? refno { get; set; }		public byte? bartip { get; set; }		public int? birimno { get; set; }		public int? fiyatno { get; set; }		public byte? oncelik { get; set; }		public byte? cari { get; set; }		public string urun_ozellik { get; set; }		
		/// <summary>
		/// Write(false) keeps stok_kodu out of Insert and Update, so it is only filled when a query
		/// returns a column of that name.
		/// </summary>
		[Write(false)]		public string stok_kodu { get; set; }
	}
}
