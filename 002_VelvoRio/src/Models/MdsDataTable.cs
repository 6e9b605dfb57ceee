/*
 * Defines a DataTable subclass whose columns describe one stock slip header. ConvertF1.Fill
 * creates a row with NewRow, assigns each field by column name and hands the table on as the
 * slip's header data. The constructor names the table and then adds the full column set once. In a
 * new row, any column a caller leaves unset holds DBNull.Value. ClsDatatable declares no members
 * beyond an empty constructor.
 */
using System;
using System.Data;

namespace VelvoRio.Models
{
    public class ClsDatatable
    {
        public ClsDatatable()
        {
        }
    }

    public class StokFisTb : DataTable
    {
        /// <summary>
        /// The table name is set before the columns are added. Running StokFisK a second time on
        /// the same instance would throw DuplicateNameException, because every column name would
        /// already be present.
        /// </summary>
        public StokFisTb()
        {
            TableName = "tb_stok_fis";
            StokFisK();
        }
        /// <summary>
        /// Columns are appended in this order, so a column's ordinal index follows its position
        /// here. Fill addresses them by name, so reordering leaves it working, but renaming breaks
        /// its string lookups.
        /// </summary>
        private void StokFisK()
        {
            Columns.Add("fis_aciklama", typeof(string));
            Columns.Add("f_tutar_yazi", typeof(string));
            // Typed columns convert whatever is assigned to them. A value that cannot convert to
            // the column type, such as text in fisno, carino or depono, makes the DataRow indexer
            // throw ArgumentException.
            Columns.Add("fisno", typeof(int));
            Columns.Add("tarih", typeof(DateTime));
            Columns.Add("vade_tarih", typeof(DateTime));
            Columns.Add("belge_tip", typeof(short));
            Columns.Add("belge_seri", typeof(string));
            Columns.Add("belge_no", typeof(string));
            Columns.Add("ettn_no", typeof(string));
            Columns.Add("e_fatura", typeof(string));
            Columns.Add("e_irs", typeof(string));
            Columns.Add("carino", typeof(int));
            Columns.Add("cari_kodu", typeof(string));
            Columns.Add("cari_unvani", typeof(string));
            Columns.Add("cari_barkod", typeof(string));
            Columns.Add("adres1", typeof(string));
            Columns.Add("adres2", typeof(string));
            Columns.Add("il", typeof(string));
            Columns.Add("ilce", typeof(string));
            Columns.Add("telefon_is", typeof(string));
            Columns.Add("telefon_cep", typeof(string));
            Columns.Add("telefon_ev", typeof(string));
            Columns.Add("vergi_no", typeof(string));
            Columns.Add("vergi_daire", typeof(string));
            Columns.Add("aciklama", typeof(string));

            // For POS collections Fill stores the account balance in bakiye, and for other slips
            // it stores the gross amount _bas.tutar. risk_tutar always receives _bas.tutar.
            Columns.Add("bakiye", typeof(double));
            Columns.Add("risk_tutar", typeof(double));

            Columns.Add("kdv_tip", typeof(byte)); //0=Hariç 1=Dahil 2=Kdv siz Fiyat
            Columns.Add("isk_tip", typeof(byte)); //0=Hariç 1=Dahil
            Columns.Add("isk_g1", typeof(double));
            Columns.Add("isk_g2", typeof(double));
            Columns.Add("isk_g3", typeof(double));
            Columns.Add("isk_g4", typeof(double));
            Columns.Add("isk_g5", typeof(double));

            // Fill copies these totals from the header record: isk_toplam holds the combined
            // discount, ara_toplam the subtotal and net_toplam the payable amount.
            Columns.Add("tutar_toplam", typeof(double));
            Columns.Add("isk_detay", typeof(double));
            Columns.Add("isk_toplam_g1", typeof(double));
            Columns.Add("isk_toplam_g2", typeof(double));
            Columns.Add("isk_toplam_g3", typeof(double));
            Columns.Add("isk_toplam_g4", typeof(double));
            Columns.Add("isk_toplam_g5", typeof(double));
            Columns.Add("isk_toplam", typeof(double));
            Columns.Add("ara_toplam", typeof(double));
            Columns.Add("otv_toplam", typeof(double));
            Columns.Add("kdv_toplam", typeof(double));
            Columns.Add("stp_toplam", typeof(double));
            Columns.Add("sgk_toplam", typeof(double));
            Columns.Add("bor_toplam", typeof(double));
            Columns.Add("tev_toplam", typeof(double));
            Columns.Add("yuvarlama", typeof(double));
            Columns.Add("net_toplam", typeof(double));

            // Only POS collections fill son_bakiye, as the account balance plus the slip's net
            // amount. For other slips it stays DBNull.
            Columns.Add("son_bakiye", typeof(double));
            Columns.Add("depono", typeof(int));
            Columns.Add("depo_adi", typeof(string));
            Columns.Add("xdepono", typeof(int));
            Columns.Add("xdepo_adi", typeof(string));
            Columns.Add("tc_kimliknoC", typeof(string));
            Columns.Add("adiC", typeof(string));
            Columns.Add("soyadiC", typeof(string));
            Columns.Add("ekleme_tarih", typeof(DateTime));
            Columns.Add("duzeltme_tarih", typeof(DateTime));
            Columns.Add("kullaniciE", typeof(string));
            Columns.Add("kullanici_adiE", typeof(string));
            Columns.Add("kullaniciD", typeof(string));
            Columns.Add("kullanici_adiD", typeof(string));
            Columns.Add("fis_not", typeof(string));
            Columns.Add("satir_not", typeof(string));

        }
    }
}
