/*
 * Shows addresses of one type and reference number in a collection view, twenty at a time.
 * LoadData fetches the whole filtered list once, caches it in Liste and shows its first twenty.
 * When the view nears its end, Aktarimli_Yukleme adds the next slice from that cache without
 * fetching again. Pull-to-refresh and the search button reset the page counter and the done flag
 * before reloading, and IsBusy keeps these loaders from overlapping. Tapping a row raises this
 * page's Select with that address.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RO.Provider;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VelvoRio;
using VelvoRio.Renderer;
using VelvoRio.Models;
using System.Collections.ObjectModel;
using RO.Views;

namespace RO.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAGEADRES : TellaviaContentPage
    {

        /// <summary>
        /// Starts as an empty delegate, so raising it needs no null check when nobody subscribes.
        /// </summary>
        public event EventHandler<te_adres_g> Select = delegate { };
        public ObservableCollection<te_adres_g> Data = new ObservableCollection<te_adres_g>();
        ManagerAdres ManagerAdres { get; set; }
        List<te_adres_g> Liste { get; set; }
        AdresT Tipi { get; set; }
        public int ReferansNo { get; set; }
        /// <summary>
        /// Index of the last twenty-item slice added from Liste; 0 means only the first slice is
        /// shown.
        /// </summary>
        int page;
        /// <summary>
        /// Set once the last slice of the cache has been added, which stops further threshold loads
        /// until the next reset.
        /// </summary>
        bool loadok;
        //Constructor
        public PAGEADRES(AdresT Tipi, int ReferansNo, string Baslik)
        {
            this.ReferansNo = ReferansNo;
            this.Tipi = Tipi;
            ManagerAdres = new ManagerAdres(App.AktifKullanici, VallavexAppL.AktifSube);
            InitializeComponent();
            colView.ItemsSource = Data;

            DataTemplate satirlar = new DataTemplate(() =>
            {
                VIEWADRESROW Yr = new VIEWADRESROW();
                // Every row view created by the template is hooked here, so a tap on any row
                // reaches Yr_Select.
                Yr.Select += Yr_Select;
                return Yr;
            });
            // The "." path binds each row to the whole address item.
            satirlar.SetBinding(VIEWADRESROW.AdresProperty, new Binding("."));
            colView.ItemTemplate = satirlar;
            this.Title = Baslik;
            colView.RemainingItemsThresholdReached += Aktarimli_Yukleme;
        }

        //Select olayı
        private void Yr_Select(object sender, te_adres_g e)
        {
            Select(this, e);
        }
        
        //Listeyi Yeniden Yükleme
        private async void refresh_Page(object sender, EventArgs e)
        {
            // A pull while a load runs is left to that load, so the list is not filled twice.
            if (IsBusy)
                return;
            page = 0;
            loadok = false;
            await LoadData();
        }
        public async Task LoadData()
        {
            IsBusy = true;
            pageLoader.IsVisible = true;
            Data.Clear();
            await Task.Delay(20);
            // The result for the current search text is kept whole, and later slices are taken
            // from it.
            Liste = await ManagerAdres.GetList(Tipi, ReferansNo, searchBar.Text);
            if (ManagerAdres.IsSuccess)
            {
                List<te_adres_g> add = new List<te_adres_g>();
                if (Liste.Count > 20)
                    add = Liste.GetRange(0, 20);
                else
                {
                    add = Liste;
                }
                foreach (te_adres_g item in add)
                {
                    Data.Add(item);
                }
            }
            else
            {
                FunctionAnimation.ErrToast(this, ManagerAdres.Message, 4);
            }
            viewRefresh.IsRefreshing = false;
            pageLoader.IsVisible = false;
            IsBusy = false;
        }



        private void Aktarimli_Yukleme(object sender, EventArgs e)
        {
            if (IsBusy)
                return;
            if (loadok)
                return;
            IsBusy = true;

            if (Liste != null)
            {
                page++;
                List<te_adres_g> add = new List<te_adres_g>();

                // With 45 items the first load shows 0–19, page 1 takes 20–39, and page 2 takes
                // the last 5 and sets loadok. With 20 or fewer items nothing is added.
                if (Liste.Count > page * 20)
                {
                    if (Liste.Count > page * 20 + 20)
                        add = Liste.GetRange(page * 20, 20);
                    else
                    {
                        loadok=true;
                        add = Liste.GetRange(page * 20, Liste.Count - page * 20);
                    }
                }

                foreach (te_adres_g item in add)
                {
                    Data.Add(item);
                }
            }
            IsBusy = false;
        }

        private async void SearchBar_SearchButtonPressed(object sender, EventArgs e)
        {
            if (IsBusy)
                return;
            page = 0;
            IsBusy = true;
            // This handler sets IsBusy itself and clears it again once the reload finishes.
            loadok = false;
            await LoadData();
            IsBusy = false;
        }
    }
}
