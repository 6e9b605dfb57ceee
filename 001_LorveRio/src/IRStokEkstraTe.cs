/*
 * Maps te_stok_ekstra for Dapper.Contrib; the caller supplies arefno, and stokno, ek_fiyat and the
 * other columns may be null.
 */
using Dapper.Contrib.Extensions;

namespace LorveRio
{
	[Table("te_stok_ekstra")]
	public class IRStokEkstraTe
	{
		[ExplicitKey]		public long arefno { get; set; }		public int? stokno { get; set; }		public string ekstra_adi { get; set; }		public double? ek_fiyat { get; set; }		public byte? ekstra_tip { get; set; }		public string aciklama { get; set; }
	}
}
