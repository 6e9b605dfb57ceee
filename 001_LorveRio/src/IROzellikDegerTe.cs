/*
 * Dapper.Contrib row for te_ozellik_deger, with an explicit long arefno key, nullable byte columns
 * and a resim byte array.
 */
using Dapper.Contrib.Extensions;

namespace LorveRio
{
	[Table("te_ozellik_deger")]
	public class IROzellikDegerTe
	{
		[ExplicitKey]		public long arefno { get; set; }		public string aciklama { get; set; }		public byte? ozellik { get; set; }		public byte? marka { get; set; }		public byte[] resim { get; set; }
	}
}
