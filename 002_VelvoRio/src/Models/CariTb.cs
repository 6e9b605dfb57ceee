/*
 * Builds an in-memory table named m_tb_cari that holds account (cari) rows. The constructor sets
 * the table name and then calls CariK, which adds typed columns for codes, title, risk, balance,
 * price and discount settings, address, tax identity, running totals and note fields. It also
 * makes carino the primary key and gives default values to carino and ekleme_tarih. KayitVar is a
 * separate flag that starts as true and plays no part in the schema.
 */
using System;
using System.Data;

namespace VelvoRio.Models
{
    public class CariTb : DataTable
    {
        public CariTb()
        {
            TableName = "m_tb_cari";
            // The schema is built once, here in the constructor, so a new CariTb is ready for rows
            // as soon as it exists.
            CariK();
        }

        public bool KayitVar { get; set; } = true;
        /// <summary>
        /// Column order is fixed by the order of the Add calls, so any code that reads columns by
        /// index depends on this sequence.
        /// </summary>
        private void CariK()
        {
            Columns.Add("carino", typeof(int));
            Columns.Add("cari_kodu", typeof(string));
            Columns.Add("cari_unvani", typeof(string));
            Columns.Add("risk_tutar", typeof(double));
            Columns.Add("risk_kontrol", typeof(int));
            Columns.Add("bakiye", typeof(double));
            Columns.Add("bakiye_tip", typeof(string));
            Columns.Add("flistno", typeof(int));
            Columns.Add("alis_fiyatno", typeof(int));
            Columns.Add("satis_fiyatno", typeof(int));
            Columns.Add("alis_isk", typeof(double));
            Columns.Add("satis_isk", typeof(double));
            Columns.Add("stopaj_oran", typeof(double));
            Columns.Add("il", typeof(string));
            Columns.Add("ilce", typeof(string));
            Columns.Add("adres1", typeof(string));
            Columns.Add("adres2", typeof(string));
            Columns.Add("e_fatura", typeof(string));
            Columns.Add("ekleme_tarih", typeof(DateTime));
            Columns.Add("tarih", typeof(DateTime));
            Columns.Add("tc_kimlikno", typeof(string));
            Columns.Add("vergi_no", typeof(string));

            Columns.Add("vergi_daire", typeof(string));

            Columns.Add("islem_bakiye", typeof(double));
            Columns.Add("son_bakiye", typeof(double));
            Columns.Add("net_toplam", typeof(double));
            Columns.Add("kalan_risk", typeof(double));
            Columns.Add("isk_g_tip", typeof(double));
            Columns.Add("isk_g_orn", typeof(double));
            Columns.Add("isk_g_toplam", typeof(double));
            Columns.Add("fis_yuvarla", typeof(double));
            // Because carino is the primary key, adding a second row with the same carino throws a
            // ConstraintException.
            PrimaryKey = new DataColumn[]
            {
                 Columns["carino"],
            };

            // Because the default is 0, two rows added without setting carino both get 0, and the
            // second add fails the primary-key check.
            Columns["carino"].DefaultValue = 0;
            // DateTime.Now is read once, when the table is built, so every row that leaves
            // ekleme_tarih unset gets that same construction time rather than the time the row was
            // added.
            Columns["ekleme_tarih"].DefaultValue = DateTime.Now;
            // These columns come after the primary-key setup and are plain nullable string
            // columns.
            Columns.Add("fis_not", typeof(string));
            Columns.Add("satir_not", typeof(string));
            Columns.Add("belge_no", typeof(string));
            Columns.Add("kullanici_adiE", typeof(string));
        }
    }

}
