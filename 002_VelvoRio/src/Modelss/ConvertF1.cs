/*
 * Calculation and conversion helpers for slips. IskontoHesapla computes one slip line's discounts,
 * taxes and net amount using the class's public static fields as shared working state. Before a
 * call, the general discount rates and the otv, stopaj, sgk, borsa and tevkifat rates must be
 * placed in those fields, and the intermediate results stay readable there until the next call.
 * Fill turns a report's account, header and line records into three DataTables stored back on the
 * report. Yaziyla spells an amount in Turkish words, and the X-suffixed extension methods convert
 * loosely typed values, returning a default instead of throwing.
 */
using VelvoRio.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace VelvoRio.Modelss
{
    public static class ConvertF1
    {
        #region Fiş Okütma
        /// <summary>
        /// Working state for IskontoHesapla. Every caller shares these values, and each call
        /// overwrites the ones it computes.
        /// </summary>
        public static double miktar;//Miktar
        public static string EttnNo;//Ettn_no
        public static double bfiyat;//Birim Fiyat
        public static double btutar;//Brim Tutarı
        public static double dfiyat;//Dövizli Fiyat
        public static double dkur;//Döviz Kuru
        public static double tutar;//Tutar
        /// <summary>
        /// isk holds the five line discount percentages and isk_tutar the amount each one removes,
        /// indexed 0 to 4.
        /// </summary>
        public static double[] isk = new double[5];//iskonto
        public static double[] isk_tutar = new double[5]; //iskonto
        public static double katsayi; //Katsayı
        public static double katsayi2; //Birleşik Katsayı
        /// <summary>
        /// IskontoHesapla reads these rates from the fields, not from the line, so they must be set
        /// before each call. The stp, sgk, bor and tev rates apply only when alis_satis is true.
        /// </summary>
        public static double otv_orn; //Otv Oran
        public static double kdv_orn; //Kdv Oran
        public static double stp_orn; //stopaj Oran
        public static double sgk_orn; //sgk Oran
        public static double bor_orn; //Borsa Oran
        public static double tev_orn; //Tevkifat Oran
        public static int kdv_tip;  //0=Hariç 1=Dahil 2=Kdv siz Fiyat
        public static int isk_tip; //0=Hariç 1=Dahil
        /// <summary>
        /// IskontoHesapla reads isk_g but does not write it, so callers load the five general
        /// discount percentages here first. isk_toplam_g receives the amount each one removes.
        /// </summary>
        public static double[] isk_g = new double[5]; //iskonto genel
        public static double[] isk_toplam_g = new double[5]; //iskonto toplam genel
        public static double isk_detay; //iskonto Detay Toplamı
        public static double isk_genel; //iskonto Genel Toplamı
        public static double ara_tutar; //ara_toplam
        public static double otv_tutar; //otv_toplam
        public static double kdv_tutar; //kdv_toplam
        public static double net_tutar; //net_toplam
        public static double stp_tutar; //stopaj tutarı
        public static double sgk_tutar; //sgk tutarı
        public static double bor_tutar; //Borsa tutarı
        public static double tev_tutar; //Tevkifat tutarı
        public static double net_fiyat; //net_fiyat
        #endregion
        #region Convert
        /// <summary>
        /// Matches any character outside ASCII letters and digits; ConvertBarkod deletes every
        /// match.
        /// </summary>
        public static Regex invalidChars = new Regex(@"[^a-zA-Z0-9]");
        /// <summary>
        /// Maps an order status to its display text. Yeni, Olustur, Ekle and Odeme all share the
        /// text Beklemede, and any value not listed returns an empty string.
        /// </summary>
        public static string PaketConvert(this PaketTip p)
        {

            string tip = "";
            switch (p)
            {
                case PaketTip.Yeni:
                    tip = "Beklemede";
                    break;
                case PaketTip.Olustur:
                    tip = "Beklemede";
                    break;
                case PaketTip.Ekle:
                    tip = "Beklemede";
                    break;
                case PaketTip.Hazirla:
                    tip = "Hazırlanıyor";
                    break;
                case PaketTip.Adisyon:
                    tip = "Yolda";
                    break;
                case PaketTip.Odeme:
                    tip = "Beklemede";
                    break;
                case PaketTip.Kapali:
                    tip = "Teslim Edildi";
                    break;
                case PaketTip.Iptal:
                    tip = "İptal Edildi";
                    break;
                default:
                    break;
            }
            return tip;
        }
        /// <summary>
        /// Returns the display name for a marketplace source. Values outside the listed cases give
        /// an empty string.
        /// </summary>
        public static string SMarketConvert(this SMarketTip s)
        {
            string tip = "";
            switch (s)
            {
                case SMarketTip.CicekSepeti:
                    tip = "Çiçek Sepeti";
                    break;
                case SMarketTip.YemekSepeti:
                    tip = "Yemek Sepeti";
                    break;
                case SMarketTip.Getir:
                    tip = "Getir";
                    break;
                case SMarketTip.GetirYemek:
                    tip = "Getir Yemek";
                    break;
                case SMarketTip.Trendyol:
                    tip = "Trendyol";
                    break;
                case SMarketTip.TrendyolYemek:
                    tip = "Trendyol Yemek";
                    break;
                case SMarketTip.MigrosYemek:
                    tip = "Migros Yemek";
                    break;
                case SMarketTip.GetirCarsi:
                    tip = "Getir Çarşı";
                    break;
                case SMarketTip.ETicaret:
                    tip = "Vallavex Sanal Market";
                    break;
                default:
                    break;
            }
            return tip;
        }
        /// <summary>
        /// Builds three tables on the report: _Car with one account row, _Bas with one slip header
        /// row and _Det with one row per item in _det. Tipi separates POS collections from other
        /// slips. A POS collection carries balances and document notes and skips the stock lookup,
        /// while other slips look up each line's stock in _stokL. Any exception ends the method
        /// inside the catch without rethrowing, including an empty _det reaching First or a line
        /// whose stock is missing from _stokL.
        /// </summary>
        public static void Fill(this MdlAktarimRapor rapor, FisTip Tipi)
        {
            try
            {
                #region Cari
                // Makes sure _car exists, because both branches and the header section read its
                // fields.
                if (rapor._car == null)
                {
                    rapor._car = new m_tb_cari();
                }
                CariTb c_tb = new CariTb();
                DataRow row = c_tb.NewRow();
                StokFisTb f_tb = new StokFisTb();
                DataRow fs_row = f_tb.NewRow();
                // An account counts as present only when it has a title. Otherwise the row gets
                // zero and empty defaults.
                if (!string.IsNullOrEmpty(rapor._car.cari_unvani))
                {
                    row["carino"] = rapor._car.carino.IntX();
                    row["cari_kodu"] = rapor._car.cari_kodu.StrX();
                    row["cari_unvani"] = rapor._car.cari_unvani.StrX();
                    row["risk_tutar"] = rapor._car.risk_tutar.DblX();
                    row["risk_kontrol"] = rapor._car.risk_kontrol.IntX();
                    row["flistno"] = rapor._car.flistno.IntX();
                    row["alis_fiyatno"] = rapor._car.alis_fiyatno.IntX();
                    row["satis_fiyatno"] = rapor._car.satis_fiyatno.IntX();
                    row["alis_isk"] = rapor._car.alis_isk.DblX();
                    row["satis_isk"] = rapor._car.satis_isk.DblX();
                    row["stopaj_oran"] = rapor._car.stopaj_oran.DblX();
                    row["e_fatura"] = rapor._car.e_fatura.IntX();
                    // The date comes from the first line, so _det must contain at least one item.
                    row["ekleme_tarih"] = rapor._det.First().ekleme_tarih;
                    row["islem_bakiye"] = rapor._bas.net_tutar;
                    row["kullanici_adiE"] = rapor._bas.kullanici_adiE;
                    fs_row["vergi_daire"] = rapor._car.vergi_daire;
                    fs_row["vergi_no"] = rapor._car.vergi_no;
                    fs_row["tc_kimliknoC"] = rapor._car.tc_kimlikno;
                    if (Tipi == FisTip.PosTahsilat)
                    {
                        row["bakiye"] = rapor._car.bakiye.DblX();
                        // Example: a balance of 500 and a slip net of 120 give a son_bakiye of
                        // 620.
                        row["son_bakiye"] = rapor._car.bakiye.DblX() + rapor._bas.net_tutar.DblX();
                        row["belge_no"] = rapor._bas.belge_no;
                        row["satir_not"] = rapor._bas.satir_not;
                        row["kullanici_adiE"] = rapor._bas.kullanici_adiE;
                    }
                }
                else
                {
                    row["carino"] = 0;
                    row["cari_kodu"] = "";
                    row["cari_unvani"] = "";
                    row["risk_tutar"] = 0;
                    row["risk_kontrol"] = 0;
                    row["bakiye"] = 0;
                    row["bakiye_tip"] = 0;
                    row["flistno"] = 0;
                    row["alis_fiyatno"] = 0;
                    row["satis_fiyatno"] = 0;
                    row["alis_isk"] = 0;
                    row["satis_isk"] = 0;
                    row["stopaj_oran"] = 0;
                    row["il"] = "";
                    row["ilce"] = "";
                    row["e_fatura"] = 0;
                    row["ekleme_tarih"] = rapor._det.First().ekleme_tarih;
                    row["islem_bakiye"] = rapor._bas.net_tutar;
                    row["son_bakiye"] = rapor._bas.net_tutar;
                    if (Tipi == FisTip.PosTahsilat)
                    {
                        // Even without a title, a POS collection reads the balance from _car,
                        // which is the empty instance created above when none was supplied.
                        row["bakiye"] = rapor._car.bakiye.DblX();
                        row["son_bakiye"] = rapor._car.bakiye.DblX() + rapor._bas.net_tutar.DblX();
                        row["belge_no"] = rapor._bas.belge_no;
                    }
                }
                // The account row is added before the header section, which relies on c_tb.Rows[0]
                // existing so it can copy fis_not into it.
                c_tb.Rows.Add(row);
                rapor._Car = c_tb;
                #region Başlık
                fs_row["fisno"] = rapor._bas.fisno;
                fs_row["tarih"] = rapor._det.First().ekleme_tarih;
                // belge_tip is written only when it converts to a non-empty string, so a null
                // header value leaves the column DBNull.
                if (!string.IsNullOrEmpty(rapor._bas.belge_tip.StrX()))
                {
                    fs_row["belge_tip"] = rapor._bas.belge_tip;
                }
                fs_row["belge_seri"] = rapor._bas.belge_seri;
                fs_row["belge_no"] = rapor._bas.belge_no;
                fs_row["ettn_no"] = rapor._bas.ettn_no;
                fs_row["carino"] = rapor._bas.carino;
                fs_row["cari_kodu"] = rapor._car.cari_kodu;
                fs_row["cari_unvani"] = rapor._car.cari_unvani;
                fs_row["kullanici_adiE"] = rapor._bas.kullanici_adiE;
                fs_row["e_fatura"] = "";
                fs_row["aciklama"] = rapor._bas.aciklama;
                // For POS collections the header carries the account balance before and after the
                // payment. Other slips store the gross amount in bakiye instead.
                if (Tipi == FisTip.PosTahsilat)
                {
                    fs_row["bakiye"] = rapor._car.bakiye.DblX();
                    fs_row["son_bakiye"] = rapor._car.bakiye.DblX() + rapor._bas.net_tutar.DblX();
                }
                else
                {
                    fs_row["bakiye"] = rapor._bas.tutar;
                }
                fs_row["risk_tutar"] = rapor._bas.tutar;
                fs_row["kdv_tip"] = rapor._bas.kdv_tip;
                fs_row["isk_g1"] = rapor._bas.isk_g1;
                fs_row["isk_g2"] = rapor._bas.isk_g2;
                fs_row["isk_g3"] = rapor._bas.isk_g3;
                fs_row["isk_g4"] = rapor._bas.isk_g4;
                fs_row["isk_g5"] = rapor._bas.isk_g5;
                fs_row["tutar_toplam"] = rapor._bas.tutar;
                fs_row["isk_toplam_g1"] = rapor._bas.isk_tutar_g1;
                fs_row["isk_toplam_g2"] = rapor._bas.isk_tutar_g2;
                fs_row["isk_toplam_g3"] = rapor._bas.isk_tutar_g3;
                fs_row["isk_toplam_g4"] = rapor._bas.isk_tutar_g4;
                fs_row["isk_toplam_g5"] = rapor._bas.isk_tutar_g5;
                fs_row["isk_toplam"] = rapor._bas.isk_tutar;
                fs_row["ara_toplam"] = rapor._bas.ara_tutar;
                fs_row["otv_toplam"] = rapor._bas.otv_tutar;
                fs_row["kdv_toplam"] = rapor._bas.kdv_tutar;
                fs_row["stp_toplam"] = rapor._bas.stp_tutar;
                fs_row["sgk_toplam"] = rapor._bas.sgk_tutar;
                fs_row["bor_toplam"] = rapor._bas.bor_tutar;
                fs_row["tev_toplam"] = rapor._bas.tev_tutar;
                fs_row["net_toplam"] = rapor._bas.net_tutar;
                fs_row["depono"] = rapor._bas.depono;
                fs_row["fis_not"] = rapor._bas.fis_not;
                c_tb.Rows[0]["fis_not"] = rapor._bas.fis_not;
                fs_row["depo_adi"] = rapor._bas.carino;
                fs_row["xdepono"] = rapor._bas.carino;
                fs_row["xdepo_adi"] = rapor._bas.carino;
                fs_row["ekleme_tarih"] = rapor._det.First().ekleme_tarih;
                // fs_row is still the same object after being added, so the POS branch of the line
                // loop can still overwrite aciklama and satir_not on the stored header row.
                f_tb.Rows.Add(fs_row);
                rapor._Bas = f_tb;
                #endregion
                #region Detay
                StokFisDetayTb d_tb = new StokFisDetayTb();
                foreach (var item in rapor._det)
                {
                    DataRow fsDet_row = d_tb.NewRow();
                    // Each non-POS line needs a matching stokno in _stokL. For a missing one,
                    // FirstOrDefault returns null, the next access throws, and Fill ends in the
                    // catch.
                    if (Tipi != FisTip.PosTahsilat)
                    {
                        m_tb_stok stk = rapor._stokL.Where(x => x.stokno == item.stokno).FirstOrDefault();
                        fsDet_row["aciklama"] = item.aciklama;
                        fsDet_row["stok_kodu"] = stk.stok_kodu;
                        fsDet_row["stok_adi"] = stk.stok_adi;
                        fsDet_row["birim_kodu"] = stk.birim_kodu;
                    }
                    if (Tipi == FisTip.PosTahsilat)
                    {
                        fsDet_row["aciklama"] = item.aciklama;
                        // This runs for every line, so the header's aciklama ends up holding the
                        // last line's text.
                        fs_row["aciklama"] = item.aciklama;
                        fsDet_row["belge_no"] = rapor._bas.belge_no;
                        fsDet_row["satir_not"] = rapor._bas.satir_not;
                        fs_row["satir_not"] = rapor._bas.satir_not;
                        fsDet_row["fis_not"] = rapor._bas.fis_not;
                    }
                    fsDet_row["kullanici_adiE"] = rapor._bas.kullanici_adiE;
                    fsDet_row["dr_tip"] = (byte)item.dr_tip.IntX();
                    fsDet_row["tarih"] = item.ekleme_tarih;
                    fsDet_row["ekleme_tarih"] = item.ekleme_tarih;
                    fsDet_row["carino"] = item.carino;
                    fsDet_row["cari_unvani"] = rapor._car.cari_unvani;
                    fsDet_row["miktar"] = item.miktar;
                    fsDet_row["bfiyat"] = item.bfiyat;
                    fsDet_row["kdv_orn"] = item.kdv_orn;
                    fsDet_row["isk_1"] = item.isk_1;
                    fsDet_row["isk_2"] = item.isk_2;
                    fsDet_row["isk_3"] = item.isk_3;
                    fsDet_row["isk_4"] = item.isk_4;
                    fsDet_row["isk_5"] = item.isk_5;
                    fsDet_row["tutar"] = item.tutar;
                    fsDet_row["btutar"] = item.btutar;
                    fsDet_row["isk_tutar_g1"] = item.isk_tutar_g1;
                    fsDet_row["isk_tutar_g2"] = item.isk_tutar_g2;
                    fsDet_row["isk_tutar_g3"] = item.isk_tutar_g3;
                    fsDet_row["isk_tutar_g4"] = item.isk_tutar_g4;
                    fsDet_row["isk_tutar_g5"] = item.isk_tutar_g5;
                    fsDet_row["isk_tutar"] = item.isk_tutar;
                    fsDet_row["isk_tutar_g"] = item.isk_tutar_g;
                    fsDet_row["ara_tutar"] = item.ara_tutar;
                    fsDet_row["otv_tutar"] = item.otv_tutar;
                    fsDet_row["kdv_tutar"] = item.kdv_tutar;
                    fsDet_row["stp_tutar"] = item.stp_tutar;
                    fsDet_row["sgk_tutar"] = item.sgk_tutar;
                    fsDet_row["bor_tutar"] = item.bor_tutar;
                    fsDet_row["tev_tutar"] = item.tev_tutar;
                    fsDet_row["net_tutar"] = item.net_tutar;
                    d_tb.Rows.Add(fsDet_row);
                }
                rapor._Det = d_tb;
                #endregion
                #endregion
            }
            catch
            {
                rapor = null;
            }
        }
        #endregion
        #region Hesapla
        /// <summary>
        /// Computes one line's amounts and writes them back rounded to two decimals. The gross
        /// btutar is miktar times bfiyat. kdv_tip 0 divides it by one plus the kdv rate; 1 and 2
        /// use it unchanged, and 2 also sets kdv to zero. Five line discounts then apply in
        /// cascade, each on what the earlier ones left, followed by the five general discounts on
        /// the remainder. otv is added onto the discounted amount and kdv is computed on that sum.
        /// When alis_satis is true, stopaj, sgk, borsa and tevkifat are deducted from the net.
        /// </summary>
        public static void IskontoHesapla(this m_te_fis_detay data, int kdv_tip, bool alis_satis)
        {
            #region değişkenler
            miktar = data.miktar.DblX();
            bfiyat = data.bfiyat.DblX();
            isk[0] = data.isk_1.DblX();
            isk[1] = data.isk_2.DblX();
            isk[2] = data.isk_3.DblX();
            isk[3] = data.isk_4.DblX();
            isk[4] = data.isk_5.DblX();
            #endregion
            // Example: miktar 2, bfiyat 59 and kdv_orn 18 with kdv_tip 0 give a btutar of 118 and
            // a tutar of 118 / 1.18 = 100.
            btutar = (miktar) * bfiyat;
            kdv_orn = data.kdv_orn.DblX();
            // A kdv_tip other than 0, 1 or 2 leaves tutar at its value from the previous call.
            switch (kdv_tip)
            { //KDV Hariç
                case 0:
                    tutar = btutar / (1 + kdv_orn / 100);
                    break;
                //KDV Dahil
                case 1:
                    tutar = btutar;
                    break;
                //KDV Siz Fiyat
                case 2:
                    tutar = btutar;
                    break;
            }
            #region iskonto Detay
            isk_genel = 0;
            isk_detay = 0;
            // Cascade example: tutar 100 with isk 10 and 5 removes 10, then (100 - 10) × 5% = 4.5,
            // so isk_detay is 14.5 rather than 15.
            for (int i = 0; i < 5; i++)
            {
                isk_tutar[i] = ((tutar - isk_detay) * isk[i] / 100);
                isk_detay += isk_tutar[i];
            }
            #endregion
            #region iskonto Genel
            // General discounts start from what the line discounts left and keep cascading.
            // isk_genel is reset above; without that reset, the previous call's total would carry
            // into this one.
            for (int i = 0; i < 5; i++)
            {
                isk_toplam_g[i] = ((tutar - (isk_detay + isk_genel)) * isk_g[i] / 100);
                isk_genel += isk_toplam_g[i];
            }
            #endregion
            // Continuing the example with no general discount and otv 0: ara_tutar is 85.5, kdv at
            // 18 is 15.39, and with alis_satis false net_tutar is 100.89.
            ara_tutar = tutar - (isk_detay + isk_genel);
            otv_tutar = ara_tutar * otv_orn / 100;
            ara_tutar = ara_tutar + otv_tutar;
            kdv_tutar = kdv_tip != 2 ? ara_tutar * kdv_orn / 100 : 0;

            stp_tutar = ara_tutar * (alis_satis ? stp_orn : 0) / 100;
            sgk_tutar = ara_tutar * (alis_satis ? sgk_orn : 0) / 100;
            // Borsa is charged only on the amount left after stopaj and sgk are taken out.
            bor_tutar = (ara_tutar - stp_tutar - sgk_tutar) * (alis_satis ? bor_orn : 0) / 100;
            // tev_orn multiplies kdv_tutar directly without dividing by 100, so it is taken as a
            // ratio such as 0.5 rather than as a percentage.
            tev_tutar = (kdv_tutar * (alis_satis ? tev_orn : 0));
            net_tutar = ara_tutar + kdv_tutar - ((alis_satis ? stp_tutar : 0) + (alis_satis ? sgk_tutar : 0) + (alis_satis ? bor_tutar : 0) + (alis_satis ? tev_tutar : 0));

            // With miktar 0 the division gives an infinite or NaN value, which the next line
            // replaces with 0. In the example, 85.5 / 2 gives 42.75.
            net_fiyat = Math.Round(ara_tutar / miktar, 2);
            if (miktar == 0) { net_fiyat = 0; }
            #region Datatable Yüklenecek Alan
            // Rounding happens only here, after every step has used full precision. FltX converts
            // through a string in the current culture.
            data.btutar = Math.Round(btutar, 2).FltX();
            data.tutar = Math.Round(tutar, 2).FltX();
            data.ara_tutar = Math.Round(ara_tutar, 2).FltX();
            data.otv_tutar = Math.Round(otv_tutar, 2).FltX();
            data.kdv_tutar = Math.Round(kdv_tutar, 2).FltX();
            data.stp_tutar = Math.Round(stp_tutar, 2).FltX();
            data.sgk_tutar = Math.Round(sgk_tutar, 2).FltX();
            data.bor_tutar = Math.Round(bor_tutar, 2).FltX();
            data.tev_tutar = Math.Round(tev_tutar, 2).FltX();
            data.net_tutar = Math.Round(net_tutar, 2).FltX();
            // A line whose rounded net is zero gets a fixed seri_detay code; every other line has
            // seri_detay cleared.
            if (data.net_tutar == 0) { data.seri_detay = "351"; }
            else { data.seri_detay = null; }
            data.net_fiyat = Math.Round(net_fiyat, 2).FltX();
            for (int i = 0; i < 5; i++)
            {
                isk_tutar[i] = Math.Round(isk_tutar[i], 2);
                isk_toplam_g[i] = Math.Round(isk_toplam_g[i], 2);
            }
            data.isk_tutar_1 = (isk_tutar[0]).FltX();
            data.isk_tutar_2 = (isk_tutar[1]).FltX();
            data.isk_tutar_3 = (isk_tutar[2]).FltX();
            data.isk_tutar_4 = (isk_tutar[3]).FltX();
            data.isk_tutar_5 = (isk_tutar[4]).FltX();
            data.isk_tutar_g1 = (isk_toplam_g[0]).FltX();
            data.isk_tutar_g2 = (isk_toplam_g[1]).FltX();
            data.isk_tutar_g3 = (isk_toplam_g[2]).FltX();
            data.isk_tutar_g4 = (isk_toplam_g[3]).FltX();
            data.isk_tutar_g5 = (isk_toplam_g[4]).FltX();
            // These totals sum the already rounded float amounts, so they can differ by a cent
            // from rounding the unrounded sum.
            data.isk_tutar = data.isk_tutar_1 + data.isk_tutar_2 + data.isk_tutar_3 + data.isk_tutar_4 + data.isk_tutar_5;
            data.isk_tutar_g = data.isk_tutar_g1 + data.isk_tutar_g2 + data.isk_tutar_g3 + data.isk_tutar_g4 + data.isk_tutar_g5;
            #endregion
        }
        /// <summary>
        /// Spells an amount in Turkish words separated by #. The absolute value is used, so the
        /// sign is dropped, and zero gives an empty string. hane sets how many fraction digits form
        /// the kuruş part, which is omitted when it rounds to 0. Example: 1234.5 with hane 2 gives
        /// tam 1234 and kurus 50, producing #BinİkiYüzOtuzDört#₺.Elli#Kr.
        /// </summary>
        public static string Yaziyla(double sayi, byte hane)
        {
            sayi = Math.Abs(sayi);
            if (sayi == 0) return "";
            double tam = Math.Floor(sayi);
            double kurus = Math.Round((sayi - tam) * Math.Pow(10, hane), 0);
            string yazi = "#" + YaziyaDonustur(tam) + "#₺.";
            if (kurus > 0)
            {
                yazi += YaziyaDonustur(kurus) + "#Kr.";
            }
            return yazi;
        }
        /// <summary>
        /// Splits the digits into groups of three from the right, storing them in ucer from index 1
        /// upward. It then reads the groups from the highest down, naming hundreds, tens and units
        /// and appending a scale word from binler after each non-zero group. Only the top group
        /// needs padding, since every lower group already has three digits.
        /// </summary>
        private static string YaziyaDonustur(double sayi)
        {
            string[] birler = { "", "Bir", "İki", "Üç", "Dört", "Beş", "Altı", "Yedi", "Sekiz", "Dokuz" };
            string[] onlar = { "", "On", "Yirmi", "Otuz", "Kırk", "Elli", "Altmış", "Yetmiş", "Seksen", "Doksan" };
            string[] binler = { "", "Bin", "Milyon", "Milyar", "Trilyon", "Katrilyon", "Trilyar", "Katrilyar" };
            string[] ucer = { "", "", "", "", "", "", "", "" };

            string sonuc = sayi.ToString();
            byte bolucu = 0;
            string donen = "";

            if (sonuc.Substring(0, 1).Equals("-"))
                donen = donen.Replace("-", "");

            // A four-digit number starting with 1 is written Bin rather than BirBin. The leading
            // digit is dropped and the rest is spelled after it, so 1000 gives Bin and 1234 gives
            // BinİkiYüzOtuzDört.
            if (sonuc.Substring(0, 1).Equals("1"))
            {
                if (sonuc.Length.Equals(4))
                {
                    donen = "Bin";
                    sonuc = sonuc.Remove(0, 1).Trim();
                }
            }
            while (sonuc != "")
            {
                bolucu++;
                if (sonuc.Length > 2)
                {
                    ucer[bolucu] = sonuc.Substring(sonuc.Length - 3, 3);
                    sonuc = sonuc.Remove(sonuc.Length - 3, 3).Trim();
                }
                else { ucer[bolucu] = sonuc; sonuc = ""; }
            }

            ucer[bolucu] = ucer[bolucu].PadLeft(3, '0');
            while (bolucu > 0)
            {
                for (byte x = 0; x < 3; x++)
                {
                    byte bak = Convert.ToByte(ucer[bolucu].Substring(x, 1));
                    if (bak != 0)
                        switch (x)
                        {
                            // A hundreds digit of 1 gives Yüz alone, not BirYüz; other digits put
                            // their unit word in front.
                            case 0:
                                if (x.Equals(0) && bak.Equals(1))
                                    donen += "Yüz";
                                else
                                    donen += birler[bak] + "Yüz";
                                break;
                            case 1:
                                donen += onlar[bak];
                                break;
                            case 2:
                                donen += birler[bak];
                                break;
                        }
                }

                string grup = ucer[bolucu];
                bolucu--;
                // The scale word uses the index after decrementing, so the second group from the
                // right gets binler[1], Bin. An all-zero group gets no scale word, so 5000000
                // gives BeşMilyon.
                if (bolucu > 0 && grup != "000") donen += binler[bolucu];
            }
            return donen;
        }
        #endregion
        public static string TurkEng(this object belge)
        {
            return belge.ToString()
                    .Replace('Ğ', 'G')
                    .Replace('ğ', 'g')
                    .Replace('Ü', 'U')
                    .Replace('ü', 'u')
                    .Replace('Ş', 'S')
                    .Replace('ş', 's')
                    .Replace('Ö', 'O')
                    .Replace('ö', 'o')
                    .Replace('Ç', 'C')
                    .Replace('ç', 'c')
                    .Replace('İ', 'I')
                    .Replace('ı', 'i');
        }
        #region Convertions
        /// <summary>
        /// Counts the characters after the invariant-culture decimal point. decimal keeps trailing
        /// zeros, so 1.250m gives 3 and 5m gives 0.
        /// </summary>
        public static int DecimalDigits(this decimal n)
        {
            return n.ToString(CultureInfo.InvariantCulture) // Use invariant culture to ensure the separator is ‘.’
                    .SkipWhile(c => c != '.') // Skip the integer part
                    .Skip(1) // Skip the dot
                    .Count(); // Count the rest
        }
        /// <summary>
        /// Any shrink in length from non-empty old text counts as a deletion, including a paste
        /// that replaces text with something shorter.
        /// </summary>
        public static bool IsDeletion(this TextChangedEventArgs e)
        {
            return !string.IsNullOrEmpty(e.OldTextValue) && (e.OldTextValue.Length > e.NewTextValue.Length);
        }
        /// <summary>
        /// Convert.ToInt32 returns 0 for null and rounds fractions to the nearest even integer, so
        /// 2.5 gives 2. Values that fail to convert also give 0.
        /// </summary>
        public static int IntX(this object obj)
        {
            try
            {
                return Convert.ToInt32(obj);
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Numbers convert to true when non-zero. Strings must read True or False, so "1" fails and
        /// gives false.
        /// </summary>
        public static bool BoolX(this object obj)
        {
            try
            {
                return Convert.ToBoolean(obj);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Gives the digit's value for '0' to '9' and -1 for any other character.
        /// </summary>
        public static int IntEksi1X(this char obj)
        {
            try
            {
                return Int16.Parse(obj.ToString());
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Example: "AB-12 3" becomes "AB123". Non-ASCII letters such as Ç are removed as well.
        /// </summary>
        public static string ConvertBarkod(this string obj)
        {
            return invalidChars.Replace(obj, "");
        }
        /// <summary>
        /// Parses the StrX text in the current culture, so a number turned into text in that same
        /// culture reads back to its value. Null, empty or unparsable input gives 0.
        /// </summary>
        public static float FltX(this object obj)
        {
            try
            {
                return float.Parse(obj.StrX());
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Follows the same rules as FltX at double precision. IskontoHesapla reads every line
        /// input through it, so an unreadable value there counts as 0.
        /// </summary>
        public static double DblX(this object obj)
        {
            try
            {
                return double.Parse(obj.StrX());
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Failures fall back to today's date. Null is not a failure: Convert returns
        /// DateTime.MinValue for it.
        /// </summary>
        public static DateTime DtmX(this object obj)
        {
            try
            {
                return Convert.ToDateTime(obj);
            }
            catch
            {
                return DateTime.Today;
            }
        }
        /// <summary>
        /// Convert.ToString returns an empty string for null, so this method and the parsers built
        /// on it see empty text instead of a null reference.
        /// </summary>
        public static string StrX(this object obj)
        {
            try
            {
                return Convert.ToString(obj);
            }
            catch
            {
                return "";
            }
        }
        #endregion
    }
}
