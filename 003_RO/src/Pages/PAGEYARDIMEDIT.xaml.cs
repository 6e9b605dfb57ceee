/*
 * Edits a record made of a header part and a detail part, holding the person, application, address
 * and identity data passed in, and fills its entry fields from lookup pages opened over it. Each
 * button handler does the same steps: show a loader, build its lookup page on first use, open it,
 * load the list only if the page was just built, and hide the loader. The project and document
 * type lookups live on MainPage and are shared between edit pages. Each edit page therefore adds
 * its own Select handler through EventFill and removes it through Birak once the page leaves the
 * modal stack. The four address lookups belong to this page and cascade from txtIl to txtIlce,
 * then txtSemt, then txtMahalle, each needing a value at the level above.
 */
using LorveRio;
using VelvoRio;
using VelvoRio.Models;
using VelvoRio.Modelss;
using VelvoRio.Renderer;
using RO.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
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
    /// These three read and write static slots on MainPage, so a lookup page built by one edit page
    /// is reused by every later one.
    /// </summary>
    private PAGETANIM P_ProjeKodu { get { return MainPage.PPK; } set { MainPage.PPK = value; } }
    private PAGETANIM P_BelgeTipi { get { return MainPage.PBT; } set { MainPage.PBT = value; } }
    private PAGEBAGISCI P_BagisciListe { get { return MainPage.PBL; } set { MainPage.PBL = value; } }

    #endregion

    /// <summary>
    /// Starts with an empty delegate, so raising it never needs a null check.
    /// </summary>
    public event EventHandler Completed = delegate { };
    /// <summary>
    /// EventFill runs last, so it attaches handlers only to shared lookup pages that already exist;
    /// a missing one is attached by the click that creates it.
    /// </summary>
    public PAGEYARDIMEDIT(IRKisiTb Kisi, IRAdresTb Adres, IRKimlikTb Kimlik, IRBasvuruTb Basvuru, m_te_fis_detay Baslik, m_te_fis_detay Data, string SBaslik = "YENİ AYNİ BAĞIŞ")
    {
        this.Kimlik = Kimlik;
        this.Adres = Adres;
        this.Basvuru = Basvuru;
        this.Baslik = Baslik;
        this.Data = Data;
        InitializeComponent();
        this.Kisi = Kisi;
        Title = SBaslik;

        EventFill();
    }

    /// <summary>The shared lookup pages this page has subscribed to, so each pick is handled once.</summary>
    private readonly HashSet<Page> Bagli = new HashSet<Page>();
    /// <summary>Takes this page's handlers off the shared lookup pages again.</summary>
    private Action Birak = delegate { };

    /// <summary>
    /// Each handler writes to this page's own entries, and its unsubscribe is appended to Birak.
    /// The unsubscribe captures the page it was added to, so it comes off that same page even if
    /// the MainPage slot changes later.
    /// </summary>
    private void EventFill()
    {
        // A lookup page that has not been created yet gets its handler when a click creates it and
        // calls this method again; one already subscribed is skipped.
        if (P_ProjeKodu != null && Bagli.Add(P_ProjeKodu))
        {
            PAGETANIM secici = P_ProjeKodu;
            EventHandler<tb_tanim> isleyici = async (s, tanim) =>
            {
                txtProjeKodu.Text = tanim.aciklama;
                txtProjeKodu.Value = tanim.refno;
                // The page to close is read from the shared slot at the moment of the pick, not
                // from secici.
                await FunctionAnimation.ClosePage(P_ProjeKodu);
            };
            secici.Select += isleyici;
            Birak += () => secici.Select -= isleyici;
        }

        if (P_BelgeTipi != null && Bagli.Add(P_BelgeTipi))
        {
            PAGETANIM secici = P_BelgeTipi;
            EventHandler<tb_tanim> isleyici = async (s, tanim) =>
            {
                txtBelgeTipi.Text = tanim.aciklama;
                txtBelgeTipi.Value = tanim.refno;
                await FunctionAnimation.ClosePage(P_BelgeTipi);
            };
            secici.Select += isleyici;
            Birak += () => secici.Select -= isleyici;
        }
    }

    /// <summary>
    /// A lookup page opened over this page leaves it on the modal stack; once it is off the stack
    /// (saved or closed with back), the shared lookup pages let go of its handlers.
    /// </summary>
    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Removing a delegate that is no longer subscribed has no effect, so running Birak more
        // than once is harmless.
        if (!Application.Current.MainPage.Navigation.ModalStack.Contains(this))
            Birak();
    }

    private async void Click_Proje(object sender, EventArgs e)
    {
        await FunctionAnimation.ShowLoader(this);
        // load stays false when an existing page is reused, so its list is shown as it was and not
        // fetched again.
        bool load = false;
        if (P_ProjeKodu == null)
        {
            load = true;
            // EventFill runs right after creation, so this page's handler is on the new page
            // before it is opened.
            P_ProjeKodu = new PAGETANIM(GenelTanim.ProjeKodu, "PROJE LİSTESİ");
            EventFill();
        }
        // The page is opened before LoadData, so the loader stays up while the list fills behind
        // it.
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
            // Same flow as Click_Proje: the new page gets its handler before it opens and loads
            // once.
            P_BelgeTipi = new PAGETANIM(GenelTanim.BelgeTipi, "BELGE LİSTESİ");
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
            // Built and loaded once, then reused from the MainPage slot on later clicks.
            P_BagisciListe = new PAGEBAGISCI();
            EventFill();
        }
        await FunctionAnimation.OpenPage(this, P_BagisciListe);
        if (load)
            await P_BagisciListe.LoadData();
        await FunctionAnimation.HideLoader(this);
    }

    private void Click_Sil(object sender, EventArgs e)
    {
    }

    private void TabHost_SelectedTabIndexChanged(object sender, SelectedPositionChangedEventArgs e)
    {
        // Position 0 shows only the header frame, and every other position shows only the detail
        // frame, so the two frames are never visible together.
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

    private void Click_Tab(object sender, int e)
    {
        // The tab number comes from the sender and becomes TabHost's selected index.
        TabHost.SelectedIndex = e;
    }

    /// <summary>
    /// Each address lookup page belongs to this edit page (its Select handler fills this page's
    /// entries); a lower level is built again when the level above it changed.
    /// </summary>
    private PAGEADRES P_Il { get; set; }
    private PAGEADRES P_Ilce { get; set; }
    private PAGEADRES P_Semt { get; set; }
    private PAGEADRES P_Mahalle { get; set; }

    private async void Click_Il(object sender, EventArgs e)
    {
        await FunctionAnimation.ShowLoader(this);
        bool load = false;
        if (P_Il == null)
        {
            load = true;
            // The province list is built once per edit page with a fixed reference and is never
            // rebuilt, unlike the lower levels. Its handler stores arefno in txtIl.Value, which is
            // the value that unlocks Click_Ilce.
            P_Il = new PAGEADRES(AdresT.Il, 212, $"İL LİSTESİ(TUR-TURKEY)");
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
        // Without a positive province value the click does nothing at all, not even showing the
        // loader.
        if (ConvertF1.IntX(txtIl.Value) > 0)
        {
            await FunctionAnimation.ShowLoader(this);
            bool load = false;
            // The district page is rebuilt when its ReferansNo no longer matches the chosen
            // province. For example, a page with ReferansNo 34 checked against a new province
            // value of 6 gives 34 != 6, so a new page for 6 is built and loaded. The old page and
            // its handler are then no longer referenced by this page.
            if (P_Ilce == null || P_Ilce.ReferansNo != ConvertF1.IntX(txtIl.Value))
            {
                load = true;
                P_Ilce = new PAGEADRES(AdresT.Ilce, ConvertF1.IntX(txtIl.Value), $"İLÇE LİSTESİ({txtIl.Text})");
                P_Ilce.Select += async (s, ilce) =>
                {
                    txtIlce.Text = ilce.aciklama;
                    txtIlce.Value = ilce.arefno;
                    // Closes whichever page P_Ilce holds at pick time, which is the page that
                    // raised the event.
                    await FunctionAnimation.ClosePage(this, P_Ilce);
                };
            }
            await FunctionAnimation.OpenPage(this, P_Ilce);
            if (load)
                await P_Ilce.LoadData();
            await FunctionAnimation.HideLoader(this);
        }
    }
    private async void Click_Semt(object sender, EventArgs e)
    {
        // Same check one level down: txtIlce.Value must be positive, and it also keys the semt
        // list.
        if (ConvertF1.IntX(txtIlce.Value) > 0)
        {
            await FunctionAnimation.ShowLoader(this);
            bool load = false;
            // Rebuilt when the district value has changed since the page was built. Otherwise the
            // cached page opens without reloading.
            if (P_Semt == null || P_Semt.ReferansNo != ConvertF1.IntX(txtIlce.Value))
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
            await FunctionAnimation.OpenPage(this, P_Semt);
            if (load)
                await P_Semt.LoadData();
            await FunctionAnimation.HideLoader(this);
        }
    }
    private async void Click_Mahalle(object sender, EventArgs e)
    {
        // Same check again: the neighbourhood list opens only after a semt has been picked.
        if (ConvertF1.IntX(txtSemt.Value) > 0)
        {
            await FunctionAnimation.ShowLoader(this);
            bool load = false;
            // The neighbourhood page is keyed on txtSemt.Value, so choosing a different semt
            // forces a fresh page and load.
            if (P_Mahalle == null || P_Mahalle.ReferansNo != ConvertF1.IntX(txtSemt.Value))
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
            await FunctionAnimation.OpenPage(this, P_Mahalle);
            if (load)
                await P_Mahalle.LoadData();
            await FunctionAnimation.HideLoader(this);
        }
    }
}
