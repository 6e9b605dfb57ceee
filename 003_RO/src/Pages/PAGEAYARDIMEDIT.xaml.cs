/*
 * Edits one voucher for one person. The constructor takes the person, address, identity,
 * application and voucher header, plus a starting list of stock rows, and tabs switch between a
 * header form and a detail list. Rows come from a stock picker built on first use: each pick
 * either adds a new row or adds its quantity to the row with the same stokno. Any change to the
 * row collection refreshes the count and the btutar total. Saving checks the person and
 * application fields, sends everything through ManagerYardim, closes the page and raises
 * Completed.
 */
using LorveRio;
using VelvoRio;
using VelvoRio.Models;
using VelvoRio.Modelss;
using VelvoRio.Pages;
using VelvoRio.Renderer;
using VelvoRio.Views;
using RO.Models;
using RO.Provider;
using RO.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RO.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAGEAYARDIMEDIT : TellaviaContentPage
    {
        /// <summary>
        /// Two-way bindable header. The default value is a single instance made once at
        /// registration, so it is shared by every page that never sets Baslik; the constructor
        /// always sets it. The callback writes the new value back through the setter and ignores a
        /// null new value.
        /// </summary>
        public static readonly BindableProperty BaslikProperty = BindableProperty.Create(nameof(Baslik), typeof(m_te_fis_detay), typeof(m_te_fis_detay), new m_te_fis_detay(), BindingMode.TwoWay, null, propertyChanged: (b, o, n) => { if (b is not null && n is not null) { ((PAGEAYARDIMEDIT)b).Baslik = (m_te_fis_detay)n; } });
        public m_te_fis_detay Baslik
        {
            get { return (m_te_fis_detay)GetValue(BaslikProperty); }
            set { SetValue(BaslikProperty, value); }
        }

        /// <summary>
        /// When the new person has a kisino of 0, the name and surname entries become editable.
        /// Nothing in this class sets them read-only again, so a later person with another kisino
        /// leaves them as they are. The callback reaches named XAML elements, so a kisino of 0 must
        /// not be set before InitializeComponent.
        /// </summary>
        public static readonly BindableProperty KisiProperty = BindableProperty.Create(nameof(Kisi), typeof(IRKisiTb), typeof(IRKisiTb), new IRKisiTb(), BindingMode.TwoWay, null, propertyChanged: (b, o, n) => { if (b is not null && n is not null) { IRKisiTb nn = (IRKisiTb)n; PAGEAYARDIMEDIT mPage = (PAGEAYARDIMEDIT)b; mPage.Kisi = nn; if (nn is not null && nn.kisino == 0) { mPage.txtAdi.IsReadOnly = false; mPage.txtSoyadi.IsReadOnly = false; } } });
        public IRKisiTb Kisi
        {
            get { return (IRKisiTb)GetValue(KisiProperty); }
            set { SetValue(KisiProperty, value); }
        }

        public static readonly BindableProperty BasvuruProperty = BindableProperty.Create(nameof(Basvuru), typeof(IRBasvuruTb), typeof(IRBasvuruTb), new IRBasvuruTb(), BindingMode.TwoWay, null, propertyChanged: (b, o, n) => { if (b is not null && n is not null) { ((PAGEAYARDIMEDIT)b).Basvuru = (IRBasvuruTb)n; } });
        public IRBasvuruTb Basvuru
        {
            get { return (IRBasvuruTb)GetValue(BasvuruProperty); }
            set { SetValue(BasvuruProperty, value); }
        }

        /// <summary>
        /// Adres and Kimlik are one-way and have no change callback. Click_Kaydet passes them to
        /// the manager exactly as they are held here.
        /// </summary>
        public static readonly BindableProperty AdresProperty = BindableProperty.Create(nameof(Adres), typeof(IRAdresTb), typeof(IRAdresTb), new IRAdresTb(), BindingMode.OneWay, null, null, null, null, null);
        public IRAdresTb Adres
        {
            get { return (IRAdresTb)GetValue(AdresProperty); }
            set { SetValue(AdresProperty, value); }
        }

        public static readonly BindableProperty KimlikProperty = BindableProperty.Create(nameof(Kimlik), typeof(IRKimlikTb), typeof(IRKimlikTb), new IRKimlikTb(), BindingMode.OneWay, null, null, null, null, null);
        public IRKimlikTb Kimlik
        {
            get { return (IRKimlikTb)GetValue(KimlikProperty); }
            set { SetValue(KimlikProperty, value); }
        }

        /// <summary>
        /// Lives as long as this page and is created on the first Click_Plus. Its picked items flow
        /// into Data through the handler that EventFill attaches.
        /// </summary>
        private PAGESTOK P_StokListe { get; set; }
        /// <summary>
        /// Read and written through MainPage.PBL rather than stored on this page. This page creates
        /// it only when that value is null.
        /// </summary>
        private PAGEBAGISCI P_BagisciListe { get { return MainPage.PBL; } set { MainPage.PBL = value; } }

        /// <summary>
        /// Starts with an empty handler, so Click_Kaydet can raise it without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event EventHandler Completed = (b, e) => { };
        /// <summary>
        /// The page's own collection. The constructor copies references from the caller's list, so
        /// adding or removing rows leaves that list unchanged, but the m_tb_stok objects themselves
        /// are shared with it.
        /// </summary>
        public ObservableCollection<m_tb_stok> Data { get; set; } = new ObservableCollection<m_tb_stok>();

        public PAGEAYARDIMEDIT(IRKisiTb Kisi, IRAdresTb Adres, IRKimlikTb Kimlik, IRBasvuruTb Basvuru, m_te_fis_detay Baslik, List<m_tb_stok> Data, string SBaslik = "YENİ AYNİ BAĞIŞ")
        {
            this.Kimlik = Kimlik;
            this.Adres = Adres;
            this.Basvuru = Basvuru;
            this.Baslik = Baslik;

            // The rows are copied before InitializeComponent and before the CollectionChanged
            // handler is attached, so no handler runs while countData and spanTutar do not exist
            // yet.
            foreach (m_tb_stok s in Data)
            {
                this.Data.Add(s);
            }

            InitializeComponent();

            // Kisi is set only after InitializeComponent, because its change callback may touch
            // txtAdi and txtSoyadi. Those are null before then.
            this.Kisi = Kisi;

            this.Title = SBaslik;
            EventFill();
            colView.ItemsSource = this.Data;
            // The row view depends on the voucher type: sales rows for TellaviaAYardim, purchase rows
            // for TellaviaABagis. Any other type keeps this empty template. Both row views report edits
            // through Completed so the total can be recomputed.
            DataTemplate iDataTemplate = new DataTemplate();
            // Baslik and its tipi must both be non-null here, since tipi.Value throws when tipi
            // has no value.
            if (Baslik.tipi.Value == (int)FisTip.TellaviaAYardim)
            {
                iDataTemplate = new DataTemplate(() =>
                {
                    VIEWSATISSTOKEDITROW item = new VIEWSATISSTOKEDITROW();
                    item.TrashVisible = true;
                    item.Completed += Yr_Select;
                    item.TrashClick += Yr_TrashClick;
                    return item;
                });
                // Binding "." hands each Data item itself to the row's Stok property, so the row
                // view edits the same object that is held in Data.
                iDataTemplate.SetBinding(VIEWSTOKEDIT.StokProperty, new Binding("."));
            }
            else if (Baslik.tipi.Value == (int)FisTip.TellaviaABagis)
            {
                iDataTemplate = new DataTemplate(() =>
                {
                    VIEWALISSTOKEDITROW item = new VIEWALISSTOKEDITROW();
                    item.TrashVisible = true;
                    item.Completed += Yr_Select;
                    item.TrashClick += Yr_TrashClick;
                    return item;
                });
                iDataTemplate.SetBinding(VIEWSTOKEDIT.StokProperty, new Binding("."));
            }
            colView.ItemTemplate = iDataTemplate;
            // The handler is attached after the initial fill, so the badge and the total are set
            // by hand just below. Later adds, removes and replacements update them through the
            // handler.
            this.Data.CollectionChanged += Data_CollectionChanged;
            countData.Text = this.Data.Count.ToString();
            spanTutar.Text = this.Data.Sum(x => x.btutar).DblX().ToString("N2");
        }

        private void Yr_TrashClick(object sender, m_tb_stok stok)
        {
            // Remove triggers Data_CollectionChanged, which updates the badge and the total.
            Data.Remove(stok);
            FunctionAnimation.SuccessToast(this, stok.stok_kodu + " Stok Çıkarıldı.");
        }

        private void Data_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Runs on every add, remove and replace. The total sums btutar over all rows and
            // formats it with N2, which means two decimals and group separators in the current
            // culture. For example, 1200 plus 34.5 shows as "1,234.50" under en-US.
            countData.Text = Data.Count.ToString();
            spanTutar.Text = Data.Sum(x => x.btutar).DblX().ToString("N2");
        }

        private void Yr_Select(object sender, m_tb_stok e)
        {
            // A row edit does not change the number of rows, so only the total is recomputed.
            spanTutar.Text = Data.Sum(x => x.btutar).DblX().ToString("N2");
        }

        /// <summary>The stock picker this page has subscribed to, so each pick is handled once.</summary>
        private readonly HashSet<Page> Bagli = new HashSet<Page>();

        /// <summary>
        /// Subscribes to the stock picker's Select event, once. It does nothing while the picker
        /// does not exist, so it takes effect only when called after the picker is created.
        /// </summary>
        private void EventFill()
        {
            // HashSet.Add returns false for a picker already subscribed, so calling this again
            // never adds a second handler.
            if (P_StokListe is not null && Bagli.Add(P_StokListe))
            {
                P_StokListe.Select += (s, stok) =>
                {
                    // A pick with a quantity of zero or less adds nothing and only shows a
                    // warning.
                    if (stok.miktar > 0)
                    {
                        // Rows are matched on stokno. This means a product appears at most once in
                        // Data as long as rows are added only through this handler.
                        m_tb_stok offer = Data.Where(x => x.stokno == stok.stokno).FirstOrDefault();
                        if (offer is null)
                        {
                            m_tb_stok m = new m_tb_stok();
                            // The row gets its own copy, so later changes to the picker's item do
                            // not reach the row held in Data.
                            Reflection.CopyProperties(stok, m);

                            // Clears the quantity on the picker's item after the copy, so that
                            // item no longer carries the amount that was just added.
                            stok.miktar = default;

                            Data.Add(m);

                            FunctionAnimation.SuccessToastV1(this, stok.stok_kodu + " Stok Eklendi.");
                        }
                        else
                        {
                            int index = Data.IndexOf(offer);

                            // Quantities are added together. For example, an existing row with
                            // miktar 2 plus a pick of 3 gives 5. The displayed total is still
                            // recomputed from btutar, which this branch does not change.
                            offer.miktar = offer.miktar + stok.miktar;

                            // Writing the same object back at its index raises a Replace
                            // notification. That refreshes the row on screen and runs
                            // Data_CollectionChanged.
                            Data[index] = offer;

                            FunctionAnimation.SuccessToastV1(this, stok.stok_kodu + " Stok Güncellendi.");
                        }
                    }
                    else
                    {
                        FunctionAnimation.WarningToastV1(this, "Miktar Giriniz!");
                    }
                };
            }
        }

        private void TabHost_SelectedTabIndexChanged(object sender, SelectedPositionChangedEventArgs e)
        {
            // Position 0 shows the header form. Any other position shows the detail list.
            if (e.SelectedPosition.IntX() == 0)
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

        private async void Click_Kaydet(object sender, EventArgs e)
        {
            // The checks run in order and only the first failure is reported. The identity number
            // is checked only for an exact length of 11 characters, so a 10-character value fails
            // here while any 11 characters pass.
            if (string.IsNullOrEmpty(Kisi.tc_kimlikno))
            {
                FunctionAnimation.ErrToast(this, "TC Kimlik Numarası Giriniz!");
            }
            else if (Kisi.tc_kimlikno.Length != 11)
            {
                FunctionAnimation.ErrToast(this, "Geçerli Bir TC Kimlik Numarası Giriniz!");
            }
            else if (string.IsNullOrEmpty(Kisi.adi))
            {
                FunctionAnimation.ErrToast(this, "Kişi Adını Giriniz!");
            }
            else if (string.IsNullOrEmpty(Kisi.soyadi))
            {
                FunctionAnimation.ErrToast(this, "Kişi Soyadını Giriniz!");
            }
            else if (string.IsNullOrEmpty(Basvuru.b_nedeni))
            {
                FunctionAnimation.ErrToast(this, "Başvuru Nedenini Giriniz!");
            }
            else if (Data.Count < 1)
            {
                FunctionAnimation.ErrToast(this, "Ürün Seçiniz!");
            }
            else
            {
                await FunctionAnimation.ShowLoader(this);
                // The manager is built with the active user and the active branch. It receives a
                // snapshot list of the rows, so changes to Data after this point are not sent.
                ManagerYardim manager = new ManagerYardim(App.AktifKullanici, VallavexAppL.AktifSube);
                await manager.Send(Kisi, Adres, Kimlik, Basvuru, Baslik, Data.ToList());
                if (manager.IsSuccess)
                {
                    // The page is closed before Completed is raised, so subscribers run after this
                    // page has left the screen.
                    await FunctionAnimation.ClosePage(this);
                    Completed(sender, e);
                }
                else
                {
                    FunctionAnimation.ErrToast(this, manager.Message);
                }
                // The loader is hidden after both success and failure. On failure the page stays
                // open with its input intact.
                await FunctionAnimation.HideLoader(this);
            }
        }

        private async void Click_Bagisci(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this);
            bool load = false;
            if (P_BagisciListe is null)
            {
                load = true;
                P_BagisciListe = new PAGEBAGISCI();
                EventFill();
            }
            // The page opens before its first LoadData, so the list appears while the data loads.
            // Later opens reuse the loaded picker without loading again.
            await FunctionAnimation.OpenPage(this, P_BagisciListe, false);
            if (load)
            {
                await P_BagisciListe.LoadData();
            }
            await FunctionAnimation.HideLoader(this);
        }

        private async void Click_Plus(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this);
            bool load = false;
            if (P_StokListe is null)
            {
                load = true;
                // The cast of Baslik.tipi throws if tipi is null. EventFill must follow the
                // creation, because it only subscribes when P_StokListe exists.
                P_StokListe = new PAGESTOK((FisTip)Baslik.tipi);
                EventFill();
            }
            await FunctionAnimation.OpenPage(this, P_StokListe, false);
            if (load)
            {
                // Loading happens only when the picker was just created. Reopening keeps its list
                // and state from the last visit.
                await P_StokListe.LoadData();
            }
            await FunctionAnimation.HideLoader(this);
        }

        private void Click_Tab(object sender, int e)
        {
            TabHost.SelectedIndex = e;
        }

        /// <summary>
        /// These address pickers belong to this edit page (their Select handlers fill its entries)
        /// and keep their lists between visits; a lower level is built again when the level above
        /// it changed.
        /// </summary>
        private PAGEADRES P_Il { get; set; }
        private PAGEADRES P_Ilce { get; set; }
        private PAGEADRES P_Semt { get; set; }
        private PAGEADRES P_Mahalle { get; set; }

        private async void Click_Il(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this);
            bool load = false;
            if (P_Il is null)
            {
                load = true;
                // The province picker is built once and never rebuilt. Its Select handler stores
                // aciklama as the entry text and arefno as the value that the district picker is
                // keyed on.
                P_Il = new PAGEADRES(AdresT.Il, 212, "İL LİSTESİ(TUR-TURKEY)");
                P_Il.Select += async (s, il) =>
                {
                    txtIl.Text = il.aciklama;
                    txtIl.Value = il.arefno;
                    // Only the picker is closed, so the user returns to this edit page.
                    await FunctionAnimation.ClosePage(this, P_Il);
                };
            }
            await FunctionAnimation.OpenPage(this, P_Il, false);
            if (load)
            {
                await P_Il.LoadData();
            }
            await FunctionAnimation.HideLoader(this);
        }

        private async void Click_Ilce(object sender, EventArgs e)
        {
            // Without a chosen province the tap does nothing, and no message is shown.
            if (txtIl.Value.IntX() > 0)
            {
                await FunctionAnimation.ShowLoader(this);
                bool load = false;
                // A new picker is built when none exists or when the stored picker's ReferansNo
                // differs from the current province id. Otherwise the picker with its loaded list
                // is reused.
                if (P_Ilce is null || P_Ilce.ReferansNo != txtIl.Value.IntX())
                {
                    load = true;
                    // The replaced picker is dropped together with the handler attached to it. The
                    // new picker gets a fresh handler and loads its own list.
                    P_Ilce = new PAGEADRES(AdresT.Ilce, txtIl.Value.IntX(), "İLÇE LİSTESİ(" + txtIl.Text + ")");
                    P_Ilce.Select += async (s, ilce) =>
                    {
                        txtIlce.Text = ilce.aciklama;
                        txtIlce.Value = ilce.arefno;
                        await FunctionAnimation.ClosePage(this, P_Ilce);
                    };
                }
                await FunctionAnimation.OpenPage(this, P_Ilce, false);
                if (load)
                {
                    await P_Ilce.LoadData();
                }
                await FunctionAnimation.HideLoader(this);
            }
        }

        /// <summary>
        /// This requires a chosen district and follows the same reuse and rebuild rule as the
        /// district picker, keyed on the district id.
        /// </summary>
        private async void Click_Semt(object sender, EventArgs e)
        {
            if (txtIlce.Value.IntX() > 0)
            {
                await FunctionAnimation.ShowLoader(this);
                bool load = false;
                if (P_Semt is null || P_Semt.ReferansNo != txtIlce.Value.IntX())
                {
                    load = true;
                    // Built from the chosen district's id, with the district name in the title.
                    P_Semt = new PAGEADRES(AdresT.Semt, txtIlce.Value.IntX(), "SEMT LİSTESİ(" + txtIlce.Text + ")");
                    P_Semt.Select += async (s, semt) =>
                    {
                        txtSemt.Text = semt.aciklama;
                        txtSemt.Value = semt.arefno;
                        // Closes whichever picker P_Semt holds when the pick arrives, which is the
                        // one that raised the event, since a rebuild replaces the field before
                        // that picker opens.
                        await FunctionAnimation.ClosePage(this, P_Semt);
                    };
                }
                await FunctionAnimation.OpenPage(this, P_Semt, false);
                if (load)
                {
                    await P_Semt.LoadData();
                }
                await FunctionAnimation.HideLoader(this);
            }
        }

        /// <summary>
        /// This requires a chosen semt and follows the same reuse and rebuild rule, keyed on the semt
        /// id.
        /// </summary>
        private async void Click_Mahalle(object sender, EventArgs e)
        {
            if (txtSemt.Value.IntX() > 0)
            {
                await FunctionAnimation.ShowLoader(this);
                bool load = false;
                // Rebuilt on the same condition as the district picker, comparing ReferansNo with
                // the semt id stored in txtSemt.Value.
                if (P_Mahalle is null || P_Mahalle.ReferansNo != txtSemt.Value.IntX())
                {
                    load = true;
                    P_Mahalle = new PAGEADRES(AdresT.Mahalle, txtSemt.Value.IntX(), "MAHALLE LİSTESİ(" + txtSemt.Text + ")");
                    P_Mahalle.Select += async (s, mahalle) =>
                    {
                        txtMahalle.Text = mahalle.aciklama;
                        // The mahalle's arefno becomes the entry value, the same way the higher
                        // levels store their ids.
                        txtMahalle.Value = mahalle.arefno;
                        await FunctionAnimation.ClosePage(this, P_Mahalle);
                    };
                }
                await FunctionAnimation.OpenPage(this, P_Mahalle, false);
                if (load)
                {
                    // Only a newly built mahalle picker loads data. A reused picker keeps the list
                    // it loaded before.
                    await P_Mahalle.LoadData();
                }
                await FunctionAnimation.HideLoader(this);
            }
        }
    }
}
