/*
 * Maps te_cari_telefon for Dapper.Contrib; the caller sets arefno, and carino, telefon and oncelik
 * may be null.
 */
using Dapper.Contrib.Extensions;

namespace LorveRio
{
	[Table("te_cari_telefon")]
	public class IRCariTelefonTe
	{
		[ExplicitKey]		public long arefno { get; set; }		public int? carino { get; set; }		public string telefon { get; set; }		public byte? oncelik { get; set; }
	}
}
