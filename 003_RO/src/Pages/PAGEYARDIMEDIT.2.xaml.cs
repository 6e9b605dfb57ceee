using System;
using System.Collections.Generic;
using System.Data;
using VelvoRio.Renderer;
using RO.Database;
using RO.Web_Servis;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = System.Drawing.Color;
using LorveRio.Models;
using RO.Tasarim;

namespace RO.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAGEYARDIMEDIT : TellaviaContentPage
    {
        public PAGEYARDIMEDIT()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
        }

        /// <summary>
        /// These flags are kept per tab and start false. On tab 1 that means the detail frame is
        /// visible until the first tap.
        /// </summary>
        bool KisiBilgileriGosterilmeDurumu = false;
        bool BasvuruBilgileriGosterilmeDurumu = false;

        private void TabHost_SelectedTabIndexChanged(object sender, SelectedPositionChangedEventArgs e)
        {

            // This runs on every tab switch, so each tab restores its own stored visibility rather
            // than inheriting the other tab's.
            if (TabHost.SelectedTabIndex == 0)
            {
                frmDetay.IsVisible = KisiBilgileriGosterilmeDurumu;
            }
            else if (TabHost.SelectedTabIndex == 1)
            {
                frmDetay.IsVisible = !BasvuruBilgileriGosterilmeDurumu;
            }
        }

        /// <summary>
        /// Each tap toggles the flag of the tab that is currently selected, and then the detail
        /// frame's visibility is reapplied.
        /// </summary>
        private void Click_Tab(object sender, int e)
        {
            BaseUnderlinedTabItem Tab = (BaseUnderlinedTabItem)sender;


            if (Tab == null)
                return;

            if (TabHost.SelectedTabIndex == 0)
            {
                KisiBilgileriGosterilmeDurumu = !KisiBilgileriGosterilmeDurumu;
            }

            if (TabHost.SelectedTabIndex == 1)
            {
                BasvuruBilgileriGosterilmeDurumu = !BasvuruBilgileriGosterilmeDurumu;
            }

            Click_Detay();
        }

        /// <summary>
        /// The same rule is used in TabHost_SelectedTabIndexChanged. On tab 0 the frame follows the
        /// flag directly, and on tab 1 it follows the inverted flag.
        /// </summary>
        private void Click_Detay()
        {
            if (TabHost.SelectedTabIndex == 0)
            {
                frmDetay.IsVisible = KisiBilgileriGosterilmeDurumu;
            }
            else if (TabHost.SelectedTabIndex == 1)
            {
                frmDetay.IsVisible = !BasvuruBilgileriGosterilmeDurumu;
            }
        }

        private void Click_Kaydet(object sender, EventArgs e)
        {

            if(connectionTestesi())
            {
                return;
            }

            try
            {
                // The vaka type is looked up before the record objects are built. If the lookup
                // throws, the send is skipped through the catch below.
                DBVAKATURU vakaturu = TITANTRANSFER.VakaTuruCek(PUBLIC.lblTuruID.Text);

                Kisi kisi = new Kisi();
                kisi.adsoyadkurum = false;
                // The ID field may carry a "TC:" prefix, and only the digits after it are kept for
                // the person record.
                kisi.tc_kimlikno = txtTC.Text.Replace("TC:", "");
                kisi.adi = txtAdi.Text;
                kisi.soyadi = txtSoyadi.Text;
                kisi.baba = "-";
                kisi.aciklama = txtAciklama.Text;
                kisi.dogum = System.DateTime.Now;
                kisi.ogrenimdurum = 1;
                kisi.cinsiyet = true;
                kisi.rumuz = "";
                

                Adres adres = new Adres();
                adres.ev_telefonu = "";
                adres.telefon_cep = txtCepTelefon.Text;
                adres.uavtadbina = false;
                adres.uavtdaire = false;
                adres.uavtdknokat = false;
                adres.uavtdknodaire = false;
                adres.uavtkapino1 = "";
                adres.uavtkapino2 = "";
                adres.uavtkapino3 = "";
                adres.uavtyolkodu = "";
                adres.uavtyolkodu = "";

                // The picker fields hold the numeric id in Value and the display name in Text.
                // Both are sent, the id as a string.
                adres.ilceno = txtIlce.Value.ToString();
                adres.ilce = txtIlce.Text;

                adres.ilno = txtIl.Value.ToString();
                adres.il = txtIl.Text;

                adres.mahalleno = txtMahalle.Value.ToString();
                adres.mahalle = txtMahalle.Text;

                adres.semtno = txtSemt.Value.ToString();
                adres.semt = txtSemt.Text;

                Basvuru basvuru = new Basvuru();
                basvuru.basvuru_nedeni = txtBNedeni.Text;
                // The aid type id is read from the shared label and is also used as the vaka type
                // key.
                basvuru.yardimTur = PUBLIC.lblTuruID.Text;

                ///WEBSERVİS GÖNDERME İŞLEMİNE EKLEME
                YardimServis.YardimGonder(vakaturu, txtProjeKodu.Text, txtBelgeTipi.Value.ToString(), Convert.ToInt64(txtTutar.Text), txtFisAciklama.Text, kisi, adres, basvuru);
            }
            catch (Exception ex)
            {

                // A failure while sending is only reported. Validation and the local save below
                // still run afterwards.
                hataOlustur(" Hata Oluştur " + ex.Message);
            }



            Database db = new Database();
            // Each filled field adds "-" and each empty one adds its own name, so stripping the
            // dashes leaves only the names of the empty fields. For example, if only il and tc are
            // empty, the string is "-----il------tc", which reduces to "iltc" and triggers the
            // message.
            string kontrol = (txtFisAciklama.Text != "" ? "-" : "fis_aciklama")
            + (txtBelgeTipi.Text != "" ? "-" : "belge_turu")
            + (txtProjeKodu.Text != "" ? "-" : "proje_kodu")
            + (txtMahalle.Text != "" ? "-" : "mahalle")
            + (txtIlce.Text != "" ? "-" : "ilce")
            + (txtIl.Text != "" ? "-" : "il")
            + (txtCepTelefon.Text != "" ? "-" : "cep_telefon")
            + (txtAdi.Text != "" ? "-" : "ad")
            + (txtTutar.Text != "" ? "-" : "tutar")
            + (txtSemt.Text != "" ? "-" : "semt")
            + (txtBNedeni.Text != "" ? "-" : "bnedeni")
            + (txtSoyadi.Text != "" ? "-" : "soyad")
            + (txtTC.Text != "" ? "-" : "tc");


            // The message shows the raw string with the dashes left in, so the user can see which
            // fields are missing.
            if (kontrol.Replace("-", "") != "")
                hataOlustur("Lütfen Boşlukları Doldurunuz. [" + kontrol + "]");
            else
            {
                // The page is popped only when the local save reports success. Otherwise the user
                // stays on the form with the entries intact.
                if (db.YardimKaydet(Convert.ToInt32(PUBLIC.lblTuruID.Text), txtTC.Text.Replace("TC:", ""), txtAdi.Text,
                                                   txtSoyadi.Text, txtCepTelefon.Text,
                                                   Convert.ToInt32(txtIl.Value), txtIl.Text, Convert.ToInt32(txtIlce.Value), txtIlce.Text,
                                                   "", "", txtSemt.Text, txtMahalle.Text, txtBNedeni.Text, txtAciklama.Text,
                                                   Convert.ToInt32(txtBelgeTipi.Value), txtBelgeTipi.Text, txtFisAciklama.Text, txtProjeKodu.Text, Convert.ToInt64(txtTutar.Text.Replace(".", ""))))
                {
                    Application.Current.MainPage.Navigation.PopAsync();
                }
                else
                    hataOlustur("Kayıt Edilemedi. Daha sonra tekrar deneyiniz.");
            }
        }

        #region basvuru ilgili issleler

        private void Click_Il(object sender, EventArgs e)
        {

            Pages.IlSec obj = new Pages.IlSec();
            obj.ReturnEvent += il_Click;

            Navigation.PushAsync(obj);
        }

        /// <summary>
        /// Choosing a new il invalidates every lower level. The ilce list is reloaded for the new
        /// il, while semt and mahalle are cleared with the -9999 marker and their lists are rebuilt
        /// for that marker.
        /// </summary>
        private void il_Click(string value, int no)
        {
            txtIl.Value = no;
            txtIl.Text = value;

            ilce_cek(no);

            // -9999 marks "nothing selected". The list queries only return ids of 0 or more, so
            // the marker never matches a listed entry.
            txtIlce.Value = -9999;
            txtIlce.Text = "";

            semt_cek(-9999);
            mahalle_cek(-9999, -9999);

            txtSemt.Value = -9999;
            txtSemt.Text = "";

            txtMahalle.Value = -9999;
            txtMahalle.Text = "";
        }

        private void Click_Ilce(object sender, EventArgs e)
        {

            // The ilce picker is limited to the currently selected il. If no il has been chosen,
            // it receives the -9999 marker or the bound value.
            Pages.IlceSec obj = new Pages.IlceSec(Convert.ToInt32(txtIl.Value));
            obj.ReturnEvent += Ilce_Click;


            Navigation.PushAsync(obj);
        }

        private void ilce_cek(int no)
        {
            try
            {
                // The no>=0 filter keeps negative ids, including the -9999 marker, out of the
                // list.
                string sql = "SELECT adi,no FROM tbl_ilce where no>=0 and il=" + no + " order by adi";
                DataTable gelenDT = PUBLIC.gelenVT.Select(sql);

                // The list is cleared before refilling so entries from the previous parent do not
                // remain.
                ilceliste.Clear();

                // A blank first entry is always present, even when the query returns no rows. This
                // lets the list show an empty choice.
                ilceliste.Add(new KeyValuePair<string, string>("", ""));

                if (gelenDT.Rows.Count != 0)
                {
                    foreach (DataRow row in gelenDT.Rows)
                    {
                        ilceliste.Add(new KeyValuePair<string, string>(row[0].ToString().Trim(), row[1].ToString()));
                    }
                }

            }
            catch (Exception hata)
            {
                hataOlustur("Hata : " + hata.Message);
            }
        }

        /// <summary>
        /// Changing the ilce resets semt and mahalle, because both depend on it. The il is kept.
        /// </summary>
        private void Ilce_Click(string value, int no)
        {
            txtIlce.Value = no;
            txtIlce.Text = value;

            // The semt list is built from the chosen ilce number.
            semt_cek(no);

            txtSemt.Value = -9999;
            txtSemt.Text = "";

            mahalle_cek(-9999, -9999);

            txtMahalle.Value = -9999;
            txtMahalle.Text = "";
        }

        private void Click_Semt(object sender, EventArgs e)
        {          
            // The semt picker is limited to the selected ilce.
            Pages.SemtSec obj = new Pages.SemtSec(Convert.ToInt32(txtIlce.Value));

            obj.ReturnEvent += Semt_Click;

            Navigation.PushAsync(obj);
        }

        private void semt_cek(int no)
        {
            try
            {
                string sql = "SELECT adi,semtno FROM tbl_semt where semtno>=0 and ilceno=" + no + " order by adi";
                DataTable gelenDT = PUBLIC.gelenVT.Select(sql);

                semtliste.Clear();

                semtliste.Add(new KeyValuePair<string, string>("", ""));

                if (gelenDT.Rows.Count != 0)
                {
                    foreach (DataRow row in gelenDT.Rows)
                    {
                        semtliste.Add(new KeyValuePair<string, string>(row[0].ToString().Trim(), row[1].ToString().Trim()));
                    }
                }

            }
            catch (Exception hata)
            {
                hataOlustur("Hata : " + hata.Message);
            }
        }

        /// <summary>
        /// Mahalle rows are keyed by both ilce and semt. The current ilce value is therefore passed
        /// along with the new semt.
        /// </summary>
        private void Semt_Click(string value, int no)
        {
            txtSemt.Value = no;
            txtSemt.Text = value;

            mahalle_cek(Convert.ToInt32(txtIlce.Value), no);

            txtMahalle.Value = -9999;
            txtMahalle.Text = "";
        }

        private void Click_Mahalle(object sender, EventArgs e)
        {
            // The mahalle picker needs both the ilce and the semt numbers.
            Pages.MahalleSec obj = new Pages.MahalleSec(Convert.ToInt32(txtIlce.Value), Convert.ToInt32(txtSemt.Value));

            obj.ReturnEvent += Mahalle_Click;
            Navigation.PushAsync(obj);

        }

        private void mahalle_cek(int ilce, int semt)
        {
            try
            {
                string sql = "SELECT adi,mahalleno FROM tbl_mahalle where mahalleno>=0 and ilceno=" + ilce + " and semtno=" + semt + " order by adi";
                DataTable gelenDT = PUBLIC.gelenVT.Select(sql);

                mahalleliste.Clear();

                mahalleliste.Add(new KeyValuePair<string, string>("", ""));

                if (gelenDT.Rows.Count != 0)
                {
                    foreach (DataRow row in gelenDT.Rows)
                    {
                        mahalleliste.Add(new KeyValuePair<string, string>(row[0].ToString().Trim(), row[1].ToString().Trim()));
                    }
                }

            }
            catch (Exception hata)
            {
                hataOlustur("Hata : " + hata.Message);
            }
        }

        private void Mahalle_Click(string value, int no)
        {
            txtMahalle.Value = no;
            txtMahalle.Text = value;
        }

        private void Click_Proje(object sender, EventArgs e)
        {
            Pages.ProjeSec obj = new Pages.ProjeSec();

            obj.ReturnEvent += Proje_Click;
            Navigation.PushAsync(obj);
        }

        /// <summary>
        /// The tarih argument from the picker is not used. Only the name and code are kept.
        /// </summary>
        private void Proje_Click(string value, string tarih, string no)
        {
            txtProjeKodu.Value = no;
            txtProjeKodu.Text = value;
        }

        private void Click_BelgeTip(object sender, EventArgs e)
        {
            Pages.BelgeTipSec obj = new Pages.BelgeTipSec();

            obj.ReturnEvent += BelgeTipi_Click;
            Navigation.PushAsync(obj);
        }

        private void BelgeTipi_Click(string value, string no)
        {
            txtBelgeTipi.Value = no;
            txtBelgeTipi.Text = value;
        }

        /// <summary>
        /// Focusing the project field opens the same picker as its button, because the field is
        /// read-only and cannot be typed into.
        /// </summary>
        private void LabelProjeKodu_Focused(object sender, FocusEventArgs e)
        {

            Pages.ProjeSec obj = new Pages.ProjeSec();
            obj.ReturnEvent += Proje_Click;


            Navigation.PushAsync(obj);
        }
        #endregion

    }
}
