/*
 * Maps rows of the te_islem table to objects for Dapper.Contrib's CRUD helpers, each property
 * binding to the column of the same name.
 */
using Dapper.Contrib.Extensions;
using System;

namespace LorveRio
{
    [Table("te_islem")]
    public class IRIslemTe
    {
        /// <summary>
        /// ExplicitKey means the caller must set arefno before Insert; Dapper.Contrib writes this
        /// value rather than expecting a generated one.
        /// </summary>
        [ExplicitKey]
        public int arefno { get; set; }
        public int? posno { get; set; }
        public DateTime? tarih { get; set; }
        public Byte? islem { get; set; }
        public short? istipi { get; set; }
        public int? isrefno { get; set; }
        public string isdetay { get; set; }
        public Byte? onay { get; set; }
        public int? ekleyen { get; set; }
        public DateTime? ekleme_tarih { get; set; }
    }
}
