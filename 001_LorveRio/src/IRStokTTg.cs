/*
 * Maps rows of the tg_stok_t table for Dapper.Contrib, identified by depono, stokno and barkodu
 * together.
 */
using Dapper.Contrib.Extensions;

namespace LorveRio
{
    [Table("tg_stok_t")]
    public class IRStokTTg
    {
        /// <summary>
        /// These three ExplicitKey properties form one composite key, so Update and Delete match a
        /// row on all three values.
        /// </summary>
        [ExplicitKey]
        public int depono { get; set; }
        [ExplicitKey]
        public int stokno { get; set; }
        [ExplicitKey]
        public string barkodu { get; set; }
        /// <summary>
        /// Nullable doubles let a database NULL come through as null instead of 0.
        /// </summary>
        public double? giren { get; set; }
        public double? cikan { get; set; }
        public double? kmiktar { get; set; }
        public double? giren_tut { get; set; }
        public double? cikan_tut { get; set; }
        public double? ktutar { get; set; }
        public double? net_giris { get; set; }
        public double? net_cikis { get; set; }
    }
}
