/*
 * Shows the records of one FisTip type, fetched from ManagerBagis, in colView through the Data
 * collection, and draws each record with a VIEWBAGISROW. The plus button and PerformNewRow both
 * raise NewRow, which Event_NewRow handles: it builds a header stamped with the current time, user
 * and branch POS number, then opens a page chosen by Tipi. Editing a row fetches the stored record
 * and opens the matching edit page with it. When any page opened here raises Completed, four
 * static MainPage fields are cleared and the list reloads through LoadData.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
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
using Sharpnado.Shades;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;  
namespace RO.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAGEBAGIS : TellaviaContentPage
    {
        ManagerBagis ManagerBagis { get; set; }

        FisTip Tipi { get; set; }

        /// <summary>
        /// Starting with an empty handler means Invoke never meets a null delegate, even before the
        /// constructor subscribes Event_NewRow.
        /// </summary>
        public event EventHandler NewRow = (b, e) => { };

        public Xamarin.Forms.ActivityIndicator PageLoader { get { return pageLoader; } }

        /// <summary>
        /// This instance is colView's ItemsSource, and LoadData clears and refills it in place;
        /// assigning a new collection would leave the view bound to the old one.
        /// </summary>
        public ObservableCollection<m_te_fis_detay> Data = new ObservableCollection<m_te_fis_detay>();

        public PAGEBAGIS( FisTip Tipi,string Baslik)
        {
            this.Tipi = Tipi;
            ManagerBagis = new ManagerBagis(App.AktifKullanici, VallavexAppL.AktifSube);
            InitializeComponent();
            colView.ItemsSource = Data;
            // Each row view is built here, so every row gets its own Edit subscription to
            // Dtr_Edit.
            DataTemplate template = new DataTemplate(() =>
            {
                VIEWBAGISROW dtr = new VIEWBAGISROW();
                dtr.Edit += Dtr_Edit;
                return dtr;
            });
            // Binding to "." hands the whole m_te_fis_detay item to the row's DataProperty.
            template.SetBinding(VIEWBAGISROW.DataProperty, ".");
            colView.ItemTemplate = template;
            this.Title = Baslik;
            this.NewRow += Event_NewRow;
        }


        public void PerformNewRow(object sender, EventArgs e)
        {
            NewRow.Invoke(sender, e);
        }

        void Click_Plus(object sender, EventArgs e)
        {
            NewRow.Invoke(sender, e);
        }

        async void Event_NewRow(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this);
            m_te_fis_detay item = ManagerBagis.GetBaslik();
            item.ekleme_tarih = DateTime.Now;
            // tarih gets today's date sent as a "yyyy-MM-dd" string through ConvertF1.DtmX, while
            // ekleme_tarih keeps the full current time.
            item.tarih = ConvertF1.DtmX(DateTime.Today.ToString("yyyy-MM-dd"));
            item.tipi = (short)Tipi;
            item.ekleyen = App.AktifKullanici.kullanicino;
            item.posno =ConvertF1.IntX(VallavexAppL.AktifSube.PosNo);
            // Only these four types open a page; for any other Tipi the loader just shows and
            // hides.
            if (Tipi == FisTip.TellaviaNBagis)
            {
                PAGENBAGISEDIT nbgs = new PAGENBAGISEDIT(ManagerBagis.GetBaslik(), item);
                nbgs.Completed += P_Completed;
                await FunctionAnimation.OpenPage(this, nbgs, false);
            }
            else if (Tipi == FisTip.TellaviaNYardim)
            {
                // For help types a PAGETCKIMLIKKONTROL is opened with the type alone; the prepared
                // item is not passed on.
                PAGETCKIMLIKKONTROL pctk = new PAGETCKIMLIKKONTROL(FisTip.TellaviaNYardim);
                pctk.Completed += P_Completed1;
                await FunctionAnimation.OpenPage(this, pctk, false);
            }
            else if (Tipi == FisTip.TellaviaABagis)
            {
                // A new in-kind donation starts with an empty stock list.
                List<m_tb_stok> stokL = new List<m_tb_stok>();
                PAGEABAGISEDIT abgs = new PAGEABAGISEDIT(item, stokL, "YENİ AYNİ BAĞIŞ");
                abgs.Completed += P_Completed;
                await FunctionAnimation.OpenPage(this, abgs, false);
            }
            else if (Tipi == FisTip.TellaviaAYardim)
            {
                PAGETCKIMLIKKONTROL tck = new PAGETCKIMLIKKONTROL(FisTip.TellaviaAYardim);
                tck.Completed += P_Completed;
                await FunctionAnimation.OpenPage(this, tck, false);
            }
            await FunctionAnimation.HideLoader(this);
        }

        void P_Completed1(object sender, EventArgs e)
        {
            P_Completed(sender, e);
        }

        async void P_Completed(object sender, EventArgs e)
        {
           
            MainPage.PBL = null;
            MainPage.PSL = null;
            MainPage.PBT = null;
            MainPage.PPK = null;
            await LoadData();
        }

        async void Dtr_Edit(object sender, m_te_fis_detay e)
        {
            await FunctionAnimation.ShowLoader(this);
            MdlAktarimRapor rapor = await ManagerBagis.Get(Tipi, e.fisno);
            // On failure no page opens; ManagerBagis.Message is shown as an error toast.
            if (ManagerBagis.IsSuccess)
            {
                // The fetched header is restamped with the current time, user and POS number, just
                // as a new record is.
                rapor._bas.ekleme_tarih = DateTime.Now;
                rapor._bas.tarih = ConvertF1.DtmX(DateTime.Today.ToString("yyyy-MM-dd"));
                rapor._bas.tipi = (short)Tipi;
                rapor._bas.ekleyen = App.AktifKullanici.kullanicino;
                rapor._bas.posno = ConvertF1.IntX(VallavexAppL.AktifSube.PosNo);
                if (Tipi == FisTip.TellaviaNBagis)
                {
                    // FirstOrDefault gives null when the record has no detail lines.
                    PAGENBAGISEDIT nbgs = new PAGENBAGISEDIT(rapor._bas, rapor._det.FirstOrDefault());
                    nbgs.Completed += P_Completed;
                    await FunctionAnimation.OpenPage(this, nbgs, false);
                }
                else if (Tipi == FisTip.TellaviaABagis)
                {
                    // Copies each detail line's miktar onto the first stock entry with the same
                    // stokno; lines without a match are skipped.
                    foreach (m_te_fis_detay item in rapor._det)
                    {
                        m_tb_stok _stok = rapor._stokL.Where(x => x.stokno == item.stokno).FirstOrDefault();
                        if (_stok != null)
                            _stok.miktar = item.miktar;
                    }

                    PAGEABAGISEDIT abgs = new PAGEABAGISEDIT(rapor._bas, rapor._stokL, "YENİ AYNİ BAĞIŞ");
                    abgs.Completed += P_Completed;
                    await FunctionAnimation.OpenPage(this, abgs, false);
                }

            }
            else
                FunctionAnimation.ErrToast(this, ManagerBagis.Message);
            await FunctionAnimation.HideLoader(this);
        }

        async void refresh_Page(object sender, EventArgs e)
        {
            await LoadData();
        }

        public async Task LoadData()
        {
            // Clearing first leaves the list empty while fetching, and it stays empty if the fetch
            // fails.
            Data.Clear();
            pageLoader.IsRunning = true;
            // The pull-to-refresh spinner is stopped at once, and pageLoader shows progress
            // instead.
            viewRefresh.IsRefreshing = false;
            await Task.Delay(10);
            List<m_te_fis_detay> _RF = await ManagerBagis.GetList(Tipi);
            if (ManagerBagis.IsSuccess)
            {
                // For this type, each row's satir_not is overwritten with its cari_kodu before it
                // is added.
                if (Tipi == FisTip.TellaviaAYardim)
                    _RF.ForEach(x => x.satir_not = x.cari_kodu);
                foreach (m_te_fis_detay item in _RF)
                {
                    Data.Add(item);
                }
            }
            else
                FunctionAnimation.ErrToast(this, ManagerBagis.Message);
            await Task.Delay(10);
            pageLoader.IsRunning = false;
        }

        void Yr_Select(object sender, m_te_fis_detay e)
        {
        }
    }
}
