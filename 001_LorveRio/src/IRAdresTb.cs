/*
 * Maps one row of the tb_adres table for Dapper.Contrib, identified by four columns together:
 * subeno, tablo, refno and sirano. Besides street, contact and postal text, it holds both the
 * numeric place ids (ulkeno to mahalleno) and the matching place names (ulke to mahalle). Nothing
 * in the class ties one set to the other.
 */
using Dapper.Contrib.Extensions;
using System.ComponentModel.DataAnnotations;

namespace LorveRio
{
    [Table("tb_adres")]
    public class IRAdresTb
    {
        /// <summary>
        /// All four [ExplicitKey] columns are supplied by the caller and sent on Insert. Update and
        /// Delete match a row only when all four agree. Contrib's Get&lt;T&gt; rejects a type with
        /// more than one key, so these rows are read with a query instead.
        /// </summary>
        [ExplicitKey]
        public int subeno { get; set; }   // subeno
        [ExplicitKey]
        public short tablo { get; set; }  // tablo
        [ExplicitKey]
        public int refno { get; set; }    // refno
        [ExplicitKey]
        public short sirano { get; set; } // sirano
        /// <summary>
        /// The MaxLength values are declared for DataAnnotations validation; Dapper does not check
        /// them when it writes.
        /// </summary>
        [MaxLength(30)]
        public string tanim { get; set; } // tanim
        [MaxLength(30)]
        public string sorumlu { get; set; } // sorumlu
        public int? ulkeno { get; set; } // ulkeno
        public int? ilno { get; set; } // ilno
        public int? ilceno { get; set; } // ilceno
        public int? semtno { get; set; } // semtno
        public int? mahalleno { get; set; } // mahalleno
        [MaxLength(30)]
        public string cadde { get; set; } // cadde
        [MaxLength(30)]
        public string sokak { get; set; } // sokak
        [MaxLength(20)]
        public string site { get; set; } // site
        [MaxLength(20)]
        public string binano { get; set; } // binano
        [MaxLength(10)]
        public string posta_kodu { get; set; } // posta_kodu
        [MaxLength(400)]
        public string adres1 { get; set; } // adres1
        [MaxLength(200)]
        public string adres2 { get; set; } // adres2
        [MaxLength(100)]
        public string eposta { get; set; } // eposta
        [MaxLength(100)]
        public string web { get; set; } // web
        [MaxLength(25)]
        public string telefon_is { get; set; } // telefon_is
        [MaxLength(25)]
        public string telefon_cep { get; set; } // telefon_cep
        [MaxLength(25)]
        public string telefon_ev { get; set; } // telefon_ev
        [MaxLength(10)]
        public string faks { get; set; } // faks
        public short? aitno_is { get; set; } // aitno_is
        public short? aitno_cep { get; set; } // aitno_cep
        public short? aitno_ev { get; set; } // aitno_ev
        public short? aitno_faks { get; set; } // aitno_faks
        [MaxLength(20)]
        public string barkodu { get; set; } // barkodu
        [MaxLength(40)]
        public string ulke { get; set; } // ulke
        [MaxLength(20)]
        public string il { get; set; } // il
        [MaxLength(20)]
        public string ilce { get; set; } // ilce
        [MaxLength(20)]
        public string semt { get; set; } // semt
        [MaxLength(80)]
        public string mahalle { get; set; } // mahalle
    }
}
