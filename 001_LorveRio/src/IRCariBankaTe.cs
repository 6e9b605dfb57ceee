/*
 * Maps te_cari_banka rows for Dapper.Contrib; arefno is an explicit key the caller sets before
 * Insert, and every other column may be null.
 */
using Dapper.Contrib.Extensions;


namespace LorveRio
{
	[Table("te_cari_banka")]
	public class IRCariBankaTe
	{
		[ExplicitKey]		public long arefno { get; set; }		public int? carino { get; set; }		public string cb_swift_k { get; set; }		public string cb_sube { get; set; }		public string cb_adi { get; set; }		public string cb_hesapno { get; set; }		public string cb_ibanno { get; set; }		public string cb_hesap_adi { get; set; }		public string cb_hesap_tip { get; set; }
	}
}
