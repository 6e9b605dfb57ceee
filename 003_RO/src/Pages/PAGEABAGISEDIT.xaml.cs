/*
 * Edits one in-kind donation record: a header bound through Baslik and a list of stock rows held
 * in Data. The constructor copies the given rows, picks a row view by the record's tipi and keeps
 * the row count and total labels in step with Data. Picker pages are kept on MainPage and shared
 * between instances; EventFill hooks each picker once and Birak unhooks them when this page leaves
 * the modal stack. Click_Kaydet checks the header and rows, sends them through ManagerBagis,
 * prints when a printer is present, then closes the page and raises Completed.
 */
using RO.Models;
using RO.Provider;
using RO.Views;
using LorveRio;
using VelvoRio;
using VelvoRio.Models;
using VelvoRio.Modelss;
using VelvoRio.Pages;
using VelvoRio.RServices.YaziciIslem;
using VelvoRio.Renderer;
using VelvoRio.Views;
using Sharpnado.Tabs;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RO.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAGEABAGISEDIT : TellaviaContentPage
    {
        /// <summary>
        /// Starts as an empty handler so Click_Kaydet can raise it without a null check; it is
        /// raised only after a successful save and once the page has closed.
        /// </summary>
        public event EventHandler Completed = (b, e) => { };

        /// <summary>
        /// Two-way bindable header record whose default is a new empty m_te_fis_detay; this page
        /// reads its tipi, carino, seri_kodu and fisno.
        /// </summary>
        public static readonly BindableProperty BaslikProperty = BindableProperty.Create(nameof(Baslik), typeof(m_te_fis_detay), typeof(m_te_fis_detay), new m_te_fis_detay(), BindingMode.TwoWay, null, (b, o, n) => { if (b != null && n != null) { ((PAGEABAGISEDIT)b).Baslik = ((m_te_fis_detay)n); }; }, null, null, null);
        public m_te_fis_detay Baslik
        {
            get { return (m_te_fis_detay)GetValue(BaslikProperty); }
            set { SetValue(BaslikProperty, value); }
        }
        /// <summary>
        /// Rows shown in colView; once the constructor attaches Data_CollectionChanged, every add
        /// or remove refreshes the count badge and the total.
        /// </summary>
        public ObservableCollection<m_tb_stok> Data = new ObservableCollection<m_tb_stok>();

        m_tb_cari Bagisci { get; set; }

        /// <summary>
        /// The setters write back to MainPage, so a picker created by a Click_ handler here is
        /// reused by later edit pages instead of being built again.
        /// </summary>
        PAGETANIM P_ProjeKodu { get { return MainPage.PPK; } set { MainPage.PPK = value; } }
        PAGESTOK P_StokListe { get { return MainPage.PSL; } set { MainPage.PSL = value; } }
        PAGETANIM P_BelgeTipi { get { return MainPage.PBT; } set { MainPage.PBT = value; } }
        PAGEBAGISCI P_BagisciListe { get { return MainPage.PBL; } set { MainPage.PBL = value; } }

        /// <summary>
        /// Rows are copied one by one into the observable collection, so adding or removing rows
        /// here leaves the caller's list unchanged, though the row objects themselves are shared.
        /// </summary>
        public PAGEABAGISEDIT(m_te_fis_detay Baslik, List<m_tb_stok> Data, string SBaslik = "YENİ AYNİ BAĞIŞ")
        {
            this.Baslik = Baslik;
            foreach (var item in Data)
            {
                this.Data.Add(item);
            }
            InitializeComponent();
            Title = SBaslik;
            // Hooks only pickers that already exist from an earlier page; any still null are
            // hooked later by the Click_ handler that creates them.
            EventFill();

            colView.ItemsSource = this.Data;
            var template = new DataTemplate();
            // tipi must have a value here. Only TellaviaAYardim and TellaviaABagis get a row view;
            // any other type keeps the empty DataTemplate.
            if (Baslik.tipi.Value == (short)FisTip.TellaviaAYardim)
            {
                // Each generated row has its trash button shown; its Completed refreshes the total
                // and its TrashClick removes the row from Data.
                template = new DataTemplate(() =>
                {
                    var cv = new VIEWSATISSTOKEDITROW() { TrashVisible = true };
                    cv.Completed += Yr_Select;
                    cv.TrashClick += Yr_TrashClick;
                    return cv;
                });
                // The "." binding hands the whole m_tb_stok item to the row's StokProperty.
                template.SetBinding(VIEWSTOKEDIT.StokProperty, new Binding(".", BindingMode.Default, null, null, null, null));
            }
            else if (Baslik.tipi.Value == (short)FisTip.TellaviaABagis)
            {
                template = new DataTemplate(() =>
                {
                    // Same wiring as the other branch, with the receipt-side row view.
                    var cv = new VIEWALISSTOKEDITROW() { TrashVisible = true };
                    cv.Completed += Yr_Select;
                    cv.TrashClick += Yr_TrashClick;
                    return cv;
                });
                template.SetBinding(VIEWSTOKEDIT.StokProperty, new Binding(".", BindingMode.Default, null, null, null, null));
            }
            colView.ItemTemplate = template;
            // Attached after the initial fill, so the badge and the total are set once by hand on
            // the next lines.
            this.Data.CollectionChanged += Data_CollectionChanged;
            countData.Text = this.Data.Count.ToString();
            // The sum of btutar goes through ConvertF1.DblX and is shown with two decimals, e.g.
            // rows of 10.5 and 4 give 14.50 in the current culture's format.
            spanTutar.Text = ConvertF1.DblX(this.Data.Sum(x => x.btutar)).ToString("N2");
        }

        private void Yr_TrashClick(object sender, m_tb_stok stok)
        {
            // Removing raises CollectionChanged, which updates the count and the total; the toast
            // names the removed stock code.
            Data.Remove(stok);
            FunctionAnimation.SuccessToast(this, stok.stok_kodu + " Stok Çıkarıldı.");
        }

        /// <summary>
        /// Recomputes both labels from the whole collection on any kind of change rather than
        /// applying the change as a delta.
        /// </summary>
        private void Data_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            countData.Text = this.Data.Count.ToString();
            spanTutar.Text = ConvertF1.DblX(Data.Sum(x => x.btutar)).ToString("N2");
        }

        /// <summary>
        /// Editing a row changes btutar without changing the collection, so no CollectionChanged
        /// fires; this refreshes only the total, since the count is unchanged.
        /// </summary>
        private void Yr_Select(object sender, m_tb_stok e)
        {
            spanTutar.Text = ConvertF1.DblX(Data.Sum(x => x.btutar)).ToString("N2");
        }

        /// <summary>
        /// Pickers this page has already attached its handler to.
        /// </summary>
        readonly HashSet<Page> Bagli = new HashSet<Page>();

        /// <summary>
        /// Takes this page's handlers off the shared pickers again.
        /// </summary>
        Action Birak = delegate { };

        /// <summary>
        /// Attaches a handler once to each picker page that is non-null at that moment. The
        /// pages live on MainPage and outlive this page instance, so OnDisappearing takes the
        /// handlers off once this page is closed.
        /// </summary>
        private void EventFill()
        {
            // HashSet.Add returns false for a picker already in Bagli, so a second call
            // (constructor, then a Click_ handler) does not attach a second handler.
            if (P_StokListe != null && Bagli.Add(P_StokListe))
            {
                // The local copy is captured so the Birak lambda unhooks this exact instance even
                // if the MainPage slot is replaced later.
                PAGESTOK secici = P_StokListe;
                EventHandler<m_tb_stok> isleyici = (s, stok) =>
                {
                    // Only a positive miktar adds the row; zero or a negative amount gets a
                    // warning and the picker stays open.
                    if (stok.miktar > 0)
                    {
                        Data.Add(stok);
                        FunctionAnimation.SuccessToastV1(s as VisualElement, stok.stok_kodu + " Stok Eklendi.", 1);
                    }
                    else
                    {
                        FunctionAnimation.WarningToastV1(s as VisualElement, "Miktar Giriniz!", 2);
                    }
                };
                secici.Select += isleyici;
                // Delegate combination chains each unhook onto Birak, so one call removes every
                // handler this page attached.
                Birak += () => secici.Select -= isleyici;
            }
            if (P_ProjeKodu != null && Bagli.Add(P_ProjeKodu))
            {
                PAGETANIM secici = P_ProjeKodu;
                EventHandler<tb_tanim> isleyici = async (s, tanim) =>
                {
                    // The description is shown as text and refno becomes the field's value, then
                    // the picker closes.
                    txtProjeKodu.Text = tanim.aciklama;
                    txtProjeKodu.Value = tanim.refno;
                    await FunctionAnimation.ClosePage(P_ProjeKodu);
                };
                secici.Select += isleyici;
                Birak += () => secici.Select -= isleyici;
            }
            if (P_BagisciListe != null && Bagli.Add(P_BagisciListe))
            {
                PAGEBAGISCI secici = P_BagisciListe;
                EventHandler<m_tb_cari> isleyici = async (s, cari) =>
                {
                    // The donor is stored on the page, and its name and carino go into the donor
                    // field before the picker closes.
                    Bagisci = cari;
                    txtBagisci.Text = cari.cari_unvani;
                    txtBagisci.Value = cari.carino;
                    await FunctionAnimation.ClosePage(P_BagisciListe);
                };
                secici.Select += isleyici;
                Birak += () => secici.Select -= isleyici;
            }
        }

        /// <summary>
        /// A picker opened over this page leaves it on the modal stack; once it is off the stack
        /// (saved or closed with back), the shared pickers let go of its handlers.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            if (!Application.Current.MainPage.Navigation.ModalStack.Contains(this))
                Birak();
        }

        private void TabHost_SelectedTabIndexChanged(object sender, SelectedPositionChangedEventArgs e)
        {
            // Tab 0 shows only the header frame; any other index shows only the detail frame.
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

        private async void Click_Kaydet(object sender, EventArgs e)
        {
            // Checks run in order (donor, project code, at least one row); the first failure shows
            // its message and returns before the loader appears. A carino that is null, zero or
            // negative fails.
            if (!Baslik.carino.HasValue || ConvertF1.IntX(Baslik.carino) <= 0)
            {
                FunctionAnimation.ErrToast(this, "Bağışçı Seçiniz!");
                return;
            }
            if (string.IsNullOrEmpty(Baslik.seri_kodu))
            {
                FunctionAnimation.ErrToast(this, "Proje Kodu Seçiniz!");
                return;
            }
            if (Data.Count < 1)
            {
                FunctionAnimation.ErrToast(this, "Ürün Seçiniz!");
                return;
            }
            await FunctionAnimation.ShowLoader(this);
            ManagerBagis Manager = new ManagerBagis(App.AktifKullanici, VallavexAppL.AktifSube);
            var resultx = await Manager.Send(Baslik, Data.ToList());
            if (Manager.IsSuccess)
            {
                // The saved record number comes from the first returned record and is needed by
                // the print step below.
                Baslik.fisno = resultx.FirstOrDefault().fisno;

                // With a printer present, the saved record is reloaded by type and number, copied
                // into MdlAktarimRapor and prepared by Fill; Yazdir returns a message when
                // printing had a problem and an empty string when it finished.
                if (VallavexAppL.Bluet.YaziciVarYok)
                {
                    var fTip = (FisTip)Baslik.tipi.Value;
                    var result = await Manager.Get(fTip, Baslik.fisno);
                    if (Manager.IsSuccess)
                    {
                        FisHazirla Engine = new FisHazirla();
                        var srch = new MdlAktarimRapor();
                        srch._det = result._det;
                        srch._car = result._car;
                        srch._bas = result._bas;
                        srch._stokL = result._stokL;
                        srch.Fill(fTip);
                        if (srch != null)
                        {

                            var fres = await Engine.Yazdir(srch);
                            if (!string.IsNullOrEmpty(fres))
                            {
                                FunctionAnimation.WarningToast(this, fres, 2);
                            }
                            else
                            {
                                FunctionAnimation.SuccessToast(this, $"Yazdırma Tamamlandı.");
                            }
                        }
                    }
                    else { FunctionAnimation.ErrToast(this, Manager.Message); }
                }
                else { FunctionAnimation.SuccessToast(this, "Ayni Bağış Kaydı Yapıldı"); }
                // The page closes and Completed is raised whether or not printing succeeded; a
                // failed Send leaves the page open with the error shown.
                await FunctionAnimation.ClosePage(this);
                Completed(sender, e);
            }
            else
            {
                FunctionAnimation.ErrToast(this, Manager.Message);
            }
            // Reached on both the success and the failure path, so the loader is always hidden.
            await FunctionAnimation.HideLoader(this);
            Manager = null;
        }

        private async void Click_Proje(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this);
            var load = false;
            // On first use the picker is created, stored in its MainPage slot and hooked through
            // EventFill; later clicks reuse it with the data it already holds.
            if (P_ProjeKodu == null)
            {
                load = true;
                P_ProjeKodu = new PAGETANIM(GenelTanim.ProjeKodu, "PROJE LİSTESİ");
                EventFill();
            }
            await FunctionAnimation.OpenPage(this, P_ProjeKodu);
            // Data is loaded only for a newly created picker, and only after it is opened, so the
            // picker appears before its list fills.
            if (load) await P_ProjeKodu.LoadData();
            await FunctionAnimation.HideLoader(this);
        }

        private async void Click_BelgeTip(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this);
            var load = false;
            if (P_BelgeTipi == null)
            {
                load = true;
                P_BelgeTipi = new PAGETANIM(GenelTanim.BelgeTipi, "BELGE LİSTESİ");
                EventFill();
            }
            await FunctionAnimation.OpenPage(this, P_BelgeTipi);
            if (load) await P_BelgeTipi.LoadData();
            await FunctionAnimation.HideLoader(this);
        }

        private async void Click_Bagisci(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this);
            var load = false;
            if (P_BagisciListe == null)
            {
                load = true;
                // Same create-once pattern as Click_Proje, for the donor list.
                P_BagisciListe = new PAGEBAGISCI();
                EventFill();
            }
            await FunctionAnimation.OpenPage(this, P_BagisciListe);
            if (load) await P_BagisciListe.LoadData();
            await FunctionAnimation.HideLoader(this);
        }

        private async void Click_Plus(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this);
            var load = false;
            if (P_StokListe == null)
            {
                load = true;
                // The stock picker is given the record's type, so tipi must have a value before
                // the first click.
                P_StokListe = new PAGESTOK((FisTip)Baslik.tipi.Value);
                EventFill();
            }
            await FunctionAnimation.OpenPage(this, P_StokListe);
            if (load) await P_StokListe.LoadData();
            await FunctionAnimation.HideLoader(this);
        }

        void Click_Tab(object sender, int e)
        {
            TabHost.SelectedIndex = e;
        }
    }
}
