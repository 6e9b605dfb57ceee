/*
 * Maps the tb_smarket settings table and the tb_uyari table for Dapper.Contrib.
 */
using System;
using Dapper.Contrib.Extensions;

namespace LorveRio
{
    [Table("tb_smarket")]
    public class IRSmarketTb
    {
        /// <summary>
        /// Because the key is a byte, smarketno can only be 0 to 255, and the caller supplies it on
        /// Insert.
        /// </summary>
        [ExplicitKey]
        public byte smarketno { get; set; }
        public byte? durum { get; set; }
        public string api_url { get; set; }
        public string api_key { get; set; }
        public string api_secret { get; set; }
        public string firma_id { get; set; }
        public string sube_id { get; set; }
        public short? tipi { get; set; }
        public short? belge_tip { get; set; }
        public byte? uyari { get; set; }
    }

    [Table("tb_uyari")]
    public class IRUyariTe
    {
        /// <summary>
        /// [Key] makes arefno generated by the database: Insert omits it and returns the new long.
        /// IRUyariTe maps to tb_uyari even though its name ends in Te.
        /// </summary>
        [Key]
        public long arefno { get; set; }
        public string uyari_kod { get; set; }
        public string uyari_adi { get; set; }
        public DateTime? ekleme_tarih { get; set; }
        public string aciklama { get; set; }
        public short? islem { get; set; }
        public short? mkey { get; set; }
        public short? tipi { get; set; }
        public int? fisno { get; set; }
        public short? kullanicino { get; set; }
        public DateTime? islem_tarih { get; set; }
    }
}
