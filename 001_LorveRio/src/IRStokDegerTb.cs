/*
 * Maps tb_stok_deger, keyed on stokno (int) together with degerno (long).
 */
using Dapper.Contrib.Extensions;

namespace LorveRio
{
	[Table("tb_stok_deger")]
	public class IRStokDegerTb
	{
		[ExplicitKey]		public int stokno { get; set; }		[ExplicitKey]		public long degerno { get; set; }
	}
}
