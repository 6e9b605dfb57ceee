/*
 * Dapper.Contrib mapping of table et_ana_grupS, keyed on both arefno_a and stokno.
 */
using Dapper.Contrib.Extensions;

namespace LorveRio
{
	[Table("et_ana_grupS")]
	public class IRAnaGrupSTb
	{
		[ExplicitKey]		public int arefno_a { get; set; }		[ExplicitKey]		public int stokno { get; set; }
	}
}
