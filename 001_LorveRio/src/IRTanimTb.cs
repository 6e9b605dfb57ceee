/*
 * Maps tb_tanim with a four-part key: reftip_ana, refno_ana, reftip and refno.
 */
using Dapper.Contrib.Extensions;

namespace LorveRio
{
	[Table("tb_tanim")]
	public class IRTanimTb
	{
		/// <summary>
		/// Update and Delete match on all four key values together, and resim holds binary data.
		/// </summary>
		[ExplicitKey]		public short reftip_ana { get; set; }		[ExplicitKey]		public int refno_ana { get; set; }		[ExplicitKey]		public short reftip { get; set; }		[ExplicitKey]		public int refno { get; set; }		public string refkodu { get; set; }		public string aciklama { get; set; }		public byte? grup { get; set; }		public byte? gg_tip { get; set; }		public string eklenti { get; set; }		public string refdevir { get; set; }		public byte[] resim { get; set; }
	}
}
