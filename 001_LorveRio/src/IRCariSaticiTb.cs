/*
 * Maps tb_cari_satici; Dapper.Contrib Update and Delete match rows on both carino and saticino.
 */
using Dapper.Contrib.Extensions;

namespace LorveRio
{
	[Table("tb_cari_satici")]
	public class IRCariSaticiTb
	{
		[ExplicitKey]		public int carino { get; set; }		[ExplicitKey]		public int saticino { get; set; }		public byte? oncelik { get; set; }
	}
}
