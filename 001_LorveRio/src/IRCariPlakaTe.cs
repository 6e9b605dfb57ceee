/*
 * Dapper.Contrib mapping of te_cari_plaka with a caller-assigned long arefno key.
 */
using Dapper.Contrib.Extensions;

namespace LorveRio
{
	[Table("te_cari_plaka")]
	public class IRCariPlakaTe
	{
		/// <summary>
		/// Each property name must equal a te_cari_plaka column name, because Dapper.Contrib builds
		/// its SQL from property names.
		/// </summary>
		[ExplicitKey]		public long arefno { get; set; }		public string plaka { get; set; }		public byte? satildi { get; set; }		public int? carino { get; set; }		public short? model { get; set; }		public string marka { get; set; }		public string arac_cinsi { get; set; }		public string arac_tipi { get; set; }		public string renk { get; set; }		public string sase_no { get; set; }		public string motor_no { get; set; }		public byte? yakit_tur { get; set; }
	}
}
