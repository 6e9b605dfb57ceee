/*
 * Maps tb_ozellik_deger, whose rows are identified by the pair ozellikno and degerno.
 */
using Dapper.Contrib.Extensions;

namespace LorveRio
{
	[Table("tb_ozellik_deger")]
	public class IROzellikDegerTb
	{
		[ExplicitKey]		public long ozellikno { get; set; }		[ExplicitKey]		public long degerno { get; set; }
	}
}
