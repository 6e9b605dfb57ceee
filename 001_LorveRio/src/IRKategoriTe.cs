/*
 * Maps te_kategori with a caller-set arefno key; arefno_b is a nullable long, and resim stores
 * binary data.
 */
using Dapper.Contrib.Extensions;

namespace LorveRio
{
	[Table("te_kategori")]
	public class IRKategoriTe
	{
		[ExplicitKey]		public long arefno { get; set; }		public short? tipi { get; set; }		public long? arefno_b { get; set; }		public string kodu { get; set; }		public string aciklama { get; set; }		public byte[] resim { get; set; }
	}
}
