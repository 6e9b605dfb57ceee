using LorveRio;
using VelvoRio;
using VelvoRio.Models;
using VelvoRio.Modelss;
using VelvoRio.Renderer;
using System;
using System.Xml.Linq;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RO.Pages;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PAGEYARDIMEDIT : TellaviaContentPage
{
    #region BINABLE
    public m_te_fis_detay Data { get { return (m_te_fis_detay)GetValue(DataProperty); } set { SetValue(DataProperty, value); } }

    public m_te_fis_detay Baslik { get { return (m_te_fis_detay)GetValue(BaslikProperty); } set { SetValue(BaslikProperty, value); } }

    public IRKisiTb Kisi { get { return (IRKisiTb)GetValue(KisiProperty); } set { SetValue(KisiProperty, value); } }

    public IRBasvuruTb Basvuru { get { return (IRBasvuruTb)GetValue(BasvuruProperty); } set { SetValue(BasvuruProperty, value); } }

    public IRAdresTb Adres { get { return (IRAdresTb)GetValue(AdresProperty); } set { SetValue(AdresProperty, value); } }

    public IRKimlikTb Kimlik { get { return (IRKimlikTb)GetValue(KimlikProperty); } set { SetValue(KimlikProperty, value); } }

    /// <summary>
    /// These three lookup pages are held on MainPage rather than on this page, so a list loaded
    /// once is reused by later edit pages.
    /// </summary>
    private PAGETANIM P_ProjeKodu { get { return MainPage.PPK; } set { MainPage.PPK = value; } }
    private PAGETANIM P_BelgeTipi { get { return MainPage.PBT; } set { MainPage.PBT = value; } }
    private PAGEBAGISCI P_BagisciListe { get { return MainPage.PBL; } set { MainPage.PBL = value; } }

    #endregion

    public event EventHandler Completed = delegate { };
    public PAGEYARDIMEDIT(IRKisiTb Kisi, IRAdresTb Adres, IRKimlikTb Kimlik, IRBasvuruTb Basvuru, m_te_fis_detay Baslik, m_te_fis_detay Data, string SBaslik = "YENİ AYNİ BAĞIŞ")
    {
        this.Kimlik = Kimlik;
        this.Adres = Adres;
        this.Basvuru = Basvuru;
        this.Baslik = Baslik;
        this.Data = Data;
        // The bindable properties are set before InitializeComponent, so XAML bindings see the
        // passed records when they are first evaluated.
        InitializeComponent();
        this.Kisi = Kisi;
        Title = SBaslik;

        EventFill();
        EventFill();
    }

    private void EventFill()
    {
        // A lookup page that has not been created yet gets its handler when a click creates it and
        // calls this method again.
        if (P_ProjeKodu != null)
        {
            P_ProjeKodu.Select += async (s, tanim) =>
            {
                txtProjeKodu.Text = tanim.aciklama;
                txtProjeKodu.Value = tanim.refno;
                await FunctionAnimation.ClosePage(P_ProjeKodu);
            };
        }

        if (P_BelgeTipi != null)
        {
            P_BelgeTipi.Select += async (s, tanim) =>
            {
                txtBelgeTipi.Text = tanim.aciklama;
                txtBelgeTipi.Value = tanim.refno;
                await FunctionAnimation.ClosePage(P_BelgeTipi);
            };
        }
    }

    private async void Click_Proje(object sender, EventArgs e)
    {
        await FunctionAnimation.ShowLoader(this);
        bool load = false;
        // The page is created and subscribed only on first use. LoadData runs only then, and only
        // after the page is open, so later opens show the list already loaded.
        if (P_ProjeKodu == null)
        {
            load = true;
            P_ProjeKodu = new PAGETANIM(GenelTanim.PojeKodu, "PROJE LİSTESİ");
            EventFill();
        }
        await FunctionAnimation.OpenPage(this, P_ProjeKodu);
        if (load)
            await P_ProjeKodu.LoadData();
        await FunctionAnimation.HideLoader(this);
    }

    private async void Click_BelgeTip(object sender, EventArgs e)
    {
        await FunctionAnimation.ShowLoader(this);
        bool load = false;
        if (P_BelgeTipi == null)
        {
            load = true;
            P_BelgeTipi = new PAGETANIM(GenelTanim.YardimBelgeTipi, "BELGE LİSTESİ");
            EventFill();
        }
        await FunctionAnimation.OpenPage(this, P_BelgeTipi);
        if (load)
            await P_BelgeTipi.LoadData();
        await FunctionAnimation.HideLoader(this);
    }
    private async void Click_Bagisci(object sender, EventArgs e)
    {
        await FunctionAnimation.ShowLoader(this);
        bool load = false;
        if (P_BagisciListe == null)
        {
            load = true;
            P_BagisciListe = new PAGEBAGISCI();
            EventFill();
        }
        await FunctionAnimation.OpenPage(this, P_BagisciListe);
        if (load)
            await P_BagisciListe.LoadData();
        await FunctionAnimation.HideLoader(this);
    }

    private async void Click_Kaydet(object sender, EventArgs e)
    {
        await FunctionAnimation.ShowLoader(this, "Lütfen Bekleyin...", "KAYIT EDİLİYOR...");
        var TB = new XElement("xml");
        var Root = new XElement("core_fisdetay_set");

        // The key element name comes from the record itself, and its refno tells the service
        // whether this is an update (positive) or an insert.
        Root.Add(new XElement(Data.getRefnoAlani, Data.refno));
        // SelectData is read without a check, so a donor must have been picked before saving.
        Root.Add(new XElement("k_refno", P_BagisciListe.SelectData.krefno));
        Root.Add(new XElement("baslik_refno", Baslik.refno));
        Root.Add(new XElement("tarih", Baslik.tarih));
        Root.Add(new XElement("turu", Baslik.turu));
        // The fixed numbers and empty strings below fill fields the service's core_fisdetay_set
        // record expects but this page does not edit; only the refnos, date, type, project and
        // donor come from user input or the passed records.
        Root.Add(new XElement("tasider_turu", 1));
        Root.Add(new XElement("doviz_cinsi", 0));
        Root.Add(new XElement("fis_no", ""));
        Root.Add(new XElement("proje_refno", txtProjeKodu.Value));
        Root.Add(new XElement("proje_aciklama", ""));
        Root.Add(new XElement("txt_lb1", ""));
        Root.Add(new XElement("txt_lb2", ""));
        Root.Add(new XElement("txt_lb3", ""));
        Root.Add(new XElement("txt_tutar1", ""));
        Root.Add(new XElement("txt_tutar2", ""));
        Root.Add(new XElement("txt_tutar3", ""));
        Root.Add(new XElement("txt_ch", ""));
        Root.Add(new XElement("txt_tutarch", ""));
        Root.Add(new XElement("krefno", P_BagisciListe.SelectData.krefno));
        Root.Add(new XElement("txt_isim", P_BagisciListe.SelectData.adi + " " + P_BagisciListe.SelectData.soyadi));
        Root.Add(new XElement("txt_tel", ""));
        Root.Add(new XElement("Algn", "0"));
        Root.Add(new XElement("txt_who", ""));
        Root.Add(new XElement("txt_islem", ""));
        Root.Add(new XElement("txt_tur5", ""));
        Root.Add(new XElement("txt_detay", ""));
        Root.Add(new XElement("txt_beklet", ""));
        Root.Add(new XElement("txt_tutar5", ""));
        Root.Add(new XElement("txt_formul", ""));
        Root.Add(new XElement("txt_not", ""));
        Root.Add(new XElement("adres_turu", 1));
        Root.Add(new XElement("txt_adresad", ""));
        Root.Add(new XElement("txt_adresturu", 0));
        Root.Add(new XElement("txt_adresteslim", ""));
        Root.Add(new XElement("btable", 2));
        Root.Add(new XElement("brefno", 42));
        Root.Add(new XElement("txt_dilim1", ""));
        Root.Add(new XElement("txt_tutard1", ""));
        Root.Add(new XElement("txt_bir1", ""));
        Root.Add(new XElement("txt_bucombo_txt", ""));
        Root.Add(new XElement("txt_sure1", ""));
        Root.Add(new XElement("txt_adet1", ""));
        Root.Add(new XElement("txt_kimlik", ""));
        Root.Add(new XElement("txt_wprice", ""));
        Root.Add(new XElement("refnossok", ""));
        Root.Add(new XElement("degerler", ""));
        Root.Add(new XElement("stok_refno", ""));
        Root.Add(new XElement("txt_itctr_kr1", 0));
        Root.Add(new XElement("txt_itctr_kr2", 0));
        Root.Add(new XElement("txt_itctr_kr3", 0));
        Root.Add(new XElement("txt_itctr_kr4", 0));
        Root.Add(new XElement("txt_itctr_kr5", 0));
        Root.Add(new XElement("txt_odmtyp", ""));
        Root.Add(new XElement("txt_teminat", ""));
        Root.Add(new XElement("txt_mdurum", ""));
        Root.Add(new XElement("txt_mural_turu", ""));
        Root.Add(new XElement("txt_mural_seviye", ""));
        Root.Add(new XElement("txt_dogum_yeri", ""));
        Root.Add(new XElement("txt_dogum_tarih", ""));
        Root.Add(new XElement("txt_k_sinif", ""));
        Root.Add(new XElement("cmbGrup_ID", 0));
        Root.Add(new XElement("txt_borc", ""));
        Root.Add(new XElement("txt_alacak", ""));
        Root.Add(new XElement("bucombo_aciklama", ""));
        Root.Add(new XElement("tanim_aciklama_mixed", ""));
        Root.Add(new XElement("spin_time", ""));
        Root.Add(new XElement("refmobile", ""));
        Root.Add(new XElement("refplatform", ""));
        Root.Add(new XElement("refuserno", ""));
        Root.Add(new XElement("refyetkiliuser", ""));
        Root.Add(new XElement("refmobilcihaz", ""));
        Root.Add(new XElement("refatmobil", ""));
        Root.Add(new XElement("refatplatform", ""));
        Root.Add(new XElement("refatuserno", ""));
        Root.Add(new XElement("refatyetkiliuser", ""));
        Root.Add(new XElement("refatmobilcihaz", ""));
                   

        TB.Add(Root);
        // For an insert the service returns the new record's refno as text. It is converted below
        // for the broadcast.
        string sonuc = await FunctionClass.SetWebservisData(TB);
        // A positive refno means the record already existed, so other clients are told to update
        // it; otherwise they are told a new record with the returned refno was inserted.
        if (Data.refno > 0)
        {
            await FunctionClass.SendBroadCast(false, GenelIslemTipi.Update, Data.refno, "/xml/core_fisdetay_set");
            await FunctionClass.ShowAlert("İŞLEM TAMAM", "İŞLEMİNİZ BAŞARIYLA GÜNCELLENDİ!");
        }
        else
        {
            await FunctionClass.SendBroadCast(false, GenelIslemTipi.Insert, FunctionClass.IntX(sonuc), "/xml/core_fisdetay_set");
            await FunctionClass.ShowAlert("İŞLEM TAMAM", "İŞLEMİNİZ BAŞARIYLA EKLENMİŞTİR.");
        }

        // Completed is raised before the page closes, so the caller can refresh while this page is
        // still on the stack.
        Completed(this, EventArgs.Empty);
        await FunctionAnimation.ClosePage(this);
        // The loader is hidden last, after the page has closed.
        await FunctionAnimation.HideLoader(this);
    }

    private void Click_Sil(object sender, EventArgs e)
    {
    }

    private void TabHost_SelectedTabIndexChanged(object sender, SelectedPositionChangedEventArgs e)
    {
        // Position 0 is the header tab; any other position shows the detail frame. Exactly one of
        // the two frames is visible at a time.
        if (ConvertF1.IntX(e.SelectedPosition) == 0)
        {
            frmBaslik.IsVisible = true;
            frmDetay.IsVisible = false;
        }
        else
        {
            frmBaslik.IsVisible = false;
            frmDetay.IsVisible = true;
        }
    }

    /// <summary>
    /// Tab buttons pass their index, and setting SelectedIndex raises SelectedTabIndexChanged,
    /// which switches the frames.
    /// </summary>
    private void Click_Tab(object sender, int e)
    {
        TabHost.SelectedIndex = e;
    }

    /// <summary>
    /// Static, so each address lookup page is created and loaded once and then shared by every
    /// instance of this edit page.
    /// </summary>
    private static PAGEADRES P_Il { get; set; }
    private static PAGEADRES P_Ilce { get; set; }
    private static PAGEADRES P_Semt { get; set; }
    private static PAGEADRES P_Mahalle { get; set; }

    private async void Click_Il(object sender, EventArgs e)
    {
        await FunctionAnimation.ShowLoader(this);
        bool load = false;
        if (P_Il == null)
        {
            load = true;
            // The province list is always built for the fixed reference 212, whatever address is
            // being edited.
            P_Il = new PAGEADRES(AdresT.Il, 212, $"İL LİSTESİ(TUR-TURKEY)");
            // The Select handler is attached only when the page is first created, together with
            // the page itself.
            P_Il.Select += async (s, il) =>
            {
                txtIl.Text = il.aciklama;
                txtIl.Value = il.arefno;
                await FunctionAnimation.ClosePage(this, P_Il);
            };
        }
        await FunctionAnimation.OpenPage(this, P_Il);
        if (load)
            await P_Il.LoadData();
        await FunctionAnimation.HideLoader(this);
    }

    private async void Click_Ilce(object sender, EventArgs e)
    {
        // Districts can be listed only once a province with a positive refno is chosen; otherwise
        // the click does nothing.
        if (ConvertF1.IntX(txtIl.Value) > 0)
        {
            await FunctionAnimation.ShowLoader(this);
            bool load = false;
            if (P_Ilce == null)
            {
                load = true;
                P_Ilce = new PAGEADRES(AdresT.Ilce, ConvertF1.IntX(txtIl.Value), $"İLÇE LİSTESİ({txtIl.Text})");
                P_Ilce.Select += async (s, ilce) =>
                {
                    txtIlce.Text = ilce.aciklama;
                    txtIlce.Value = ilce.arefno;
                    await FunctionAnimation.ClosePage(this, P_Ilce);
                };
            }
            // Clears the cached district list when the province now chosen differs from the one
            // the list was built for, so districts of another province are not offered.
            if (P_Ilce.ReferansNo != ConvertF1.IntX(txtIl.Value))
                P_Ilce.Data.Clear();
            await FunctionAnimation.OpenPage(this, P_Ilce);
            if (load)
                await P_Ilce.LoadData();
            await FunctionAnimation.HideLoader(this);
        }
    }
    private async void Click_Semt(object sender, EventArgs e)
    {
        // Neighbourhood groups need a chosen district first. The empty or zero value returned by
        // IntX blocks the click.
        if (ConvertF1.IntX(txtIlce.Value) > 0)
        {
            await FunctionAnimation.ShowLoader(this);
            bool load = false;
            if (P_Semt == null)
            {
                load = true;
                P_Semt = new PAGEADRES(AdresT.Semt, ConvertF1.IntX(txtIlce.Value), $"SEMT LİSTESİ({txtIlce.Text})");
                P_Semt.Select += async (s, semt) =>
                {
                    txtSemt.Text = semt.aciklama;
                    txtSemt.Value = semt.arefno;
                    await FunctionAnimation.ClosePage(this, P_Semt);
                };
            }
            // Clears the cached list when the district changed since the list was built.
            if (P_Semt.ReferansNo != ConvertF1.IntX(txtIlce.Value))
                P_Semt.Data.Clear();
            await FunctionAnimation.OpenPage(this, P_Semt);
            if (load)
                await P_Semt.LoadData();
            await FunctionAnimation.HideLoader(this);
        }
    }
    private async void Click_Mahalle(object sender, EventArgs e)
    {
        // Neighbourhoods need a chosen quarter first.
        if (ConvertF1.IntX(txtSemt.Value) > 0)
        {
            await FunctionAnimation.ShowLoader(this);
            bool load = false;
            if (P_Mahalle == null)
            {
                load = true;
                P_Mahalle = new PAGEADRES(AdresT.Mahalle, ConvertF1.IntX(txtSemt.Value), $"MAHALLE LİSTESİ({txtSemt.Text})");
                P_Mahalle.Select += async (s, mahalle) =>
                {
                    txtMahalle.Text = mahalle.aciklama;
                    txtMahalle.Value = mahalle.arefno;
                    await FunctionAnimation.ClosePage(this, P_Mahalle);
                };
            }
            // Clears the cached list when the quarter changed since the list was built.
            if (P_Mahalle.ReferansNo != ConvertF1.IntX(txtSemt.Value))
                P_Mahalle.Data.Clear();
            await FunctionAnimation.OpenPage(this, P_Mahalle);
            if (load)
                await P_Mahalle.LoadData();
            await FunctionAnimation.HideLoader(this);
        }
    }
}
