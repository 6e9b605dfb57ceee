/*
 * Maps rows of the tb_seri_kod table to objects for Dapper.Contrib, each property binding to the
 * same-named column.
 */
using Dapper.Contrib.Extensions;
using System;

namespace LorveRio.RPosDs
{
    [Table("tb_seri_kod")]
    public class IRSeriKodTb
    {
        /// <summary>
        /// Key marks arefno as generated by the database: Insert leaves it out of the column list
        /// and returns the new value.
        /// </summary>
        [Key]
        public long arefno { get; set; }
        public string seri_kodu { get; set; }
        public string seri_grup { get; set; }
        public int? stokno { get; set; }
        public Byte? etiket { get; set; }
        public Byte? durum { get; set; }
        public short? ekleyen { get; set; }
        public DateTime? ekleme_tarih { get; set; }
        public long? arefno_p { get; set; }
        public int? posno { get; set; }
        public string paket_kodu { get; set; }
        /// <summary>
        /// Every other column is nullable, so an unset value is stored as NULL rather than a
        /// default.
        /// </summary>
        public double? agirlik { get; set; }
        public double? miktar { get; set; }
        public double? adet { get; set; }
    }
}
