/*
 * Maps the te_siparis_alan and tg_cekstre tables for Dapper.Contrib.
 */
using System;
using Dapper.Contrib.Extensions;

namespace LorveRio
{
    [Table("te_siparis_alan")]
    public class IRSiparisAlanTe
    {
        [ExplicitKey]
        public long arefno { get; set; }
        public long? adres_arefno { get; set; }
        public double? siparis_tutar { get; set; }
    }

    [Table("tg_cekstre")]
    public class IRCEkstreTg
    {
        /// <summary>
        /// carino and arefno together identify a row, so Contrib's Get&lt;T&gt; cannot load it,
        /// while Update and Delete match on both. bakiye and bakiye_tip are stored values and are
        /// not computed from borc and alacak here.
        /// </summary>
        [ExplicitKey]
        public int carino { get; set; }
        [ExplicitKey]
        public int arefno { get; set; }
        public int? tipi { get; set; }
        public int? fisno { get; set; }
        public string fis_aciklama { get; set; }
        public DateTime? tarih { get; set; }
        public string fis_not { get; set; }
        public string aciklama { get; set; }
        public string belge_no { get; set; }
        public double? borc { get; set; }
        public double? alacak { get; set; }
        public double? bakiye { get; set; }
        public string bakiye_tip { get; set; }

    }
}
