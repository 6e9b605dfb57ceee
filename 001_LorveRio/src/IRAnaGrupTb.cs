/*
 * Dapper.Contrib mapping of et_ana_grup; arefno is a caller-supplied key that Insert writes as
 * given.
 */
using Dapper.Contrib.Extensions;

namespace LorveRio
{
	[Table("et_ana_grup")]
	public class IRAnaGrupTb
	{
		[ExplicitKey]		public int arefno { get; set; }		public string aciklama { get; set; }		public byte? form_tip { get; set; }
	}
}
