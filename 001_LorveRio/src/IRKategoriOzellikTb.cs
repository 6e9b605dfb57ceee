/*
 * Two-column table tb_kategori_ozellik, mapped with both kategorino and ozellikno as explicit
 * keys.
 */
using Dapper.Contrib.Extensions;

namespace LorveRio
{
	[Table("tb_kategori_ozellik")]
	public class IRKategoriOzellikTb
	{
		[ExplicitKey]		public long kategorino { get; set; }		[ExplicitKey]		public long ozellikno { get; set; }
	}
}
