/*
 * Shows a list of definition records of one kind in a collection view, twenty at a time, and
 * raises Select when a row reports a selection. LoadData fills Liste, either from
 * ManagerTanim.GetList with the search text or from a fixed currency list, and shows its first 20
 * items. Aktarimli_Yukleme adds the next slices from Liste as the view nears its end.
 * Pull-to-refresh and search reset the paging state and call LoadData again, and IsBusy keeps
 * these paths from running at the same time.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VelvoRio;
using RO.Models;
using RO;

using VelvoRio.Models;
using RO.Provider;
using RO.Views;
using VelvoRio.Views;
using VelvoRio.Renderer;

namespace RO.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAGETANIM : TellaviaContentPage
    {
        ManagerTanim ManagerTanim
        {
            get; set;
        }
        /// <summary>
        /// Counts the 20-item slices added after the first one; loadok turns true once the final
        /// slice has been added and stops further paging.
        /// </summary>
        int page = 0;
        bool loadok = false;
        List<tb_tanim> Liste
        {
            get; set;
        }
        GenelTanim Tipi
        {
            get; set;
        }
        /// <summary>
        /// Starts with an empty handler, so raising the event needs no null check.
        /// </summary>
        public event EventHandler<tb_tanim> Select = (b, e) => { };
        public ObservableCollection<tb_tanim> Data = new ObservableCollection<tb_tanim>();
        public PAGETANIM(GenelTanim Tipi, string Baslik)
        {
            this.Tipi = Tipi;
            ManagerTanim = new ManagerTanim(App.AktifKullanici, VallavexAppL.AktifSube);
            InitializeComponent();
            colView.ItemsSource = Data;
            colView.ItemTemplate = new DataTemplate(() =>
            {
                VIEWTANIMROW Yr = new VIEWTANIMROW();
                Yr.Select += Yr_Select;
                return Yr;
            });
            // The "." path binds each row's Tanim to the whole item, not to one of its properties.
            colView.ItemTemplate.SetBinding(VIEWTANIMROW.TanimProperty, new Binding(".", mode: BindingMode.Default));
            Title = Baslik;
            colView.RemainingItemsThresholdReached += Aktarimli_Yukleme;
        }

        /// <summary>
        /// Passes a row's selection on with this page as the sender.
        /// </summary>
        void Yr_Select(object sender, tb_tanim e)
        {
            Select(this,e);
        }
        private async void refresh_Page(object sender,EventArgs e)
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

            // Doviz selects a fixed currency list built here instead of a server call. With
            // Null nothing is assigned, so Liste keeps its previous value.
            if (Tipi == GenelTanim.Null || Tipi ==GenelTanim.Doviz )
            {
                if (Tipi == GenelTanim.Doviz)
                    Liste = new List<tb_tanim> { new tb_tanim { aciklama = "TL",refno = 0}, new tb_tanim { aciklama = "USD",refno = 1}, new tb_tanim { aciklama = "EUR",refno = 2}, new tb_tanim { aciklama = "GBP",refno = 3} };

            }
            else
                Liste = await ManagerTanim.GetList(Tipi, searchBar.Text);

            // The fixed currency list needs no call; otherwise GetList's IsSuccess decides what is
            // shown.
            if (Tipi == GenelTanim.Doviz || ManagerTanim.IsSuccess == true)
            {
                List<tb_tanim> Listele = new List<tb_tanim>();
                
                // Only the first 20 items go into Data here; the rest stay in Liste for
                // Aktarimli_Yukleme.
                if (Liste.Count > 20)
                {
                    Listele = Liste.GetRange(0, 20);
                }
                else
                {
                    Listele = Liste;
                }
                foreach (tb_tanim al in Listele)
                {
                    Data.Add(al);
                }
            }
            else
            {
                FunctionAnimation.ErrToast(this, ManagerTanim.Message, 4);
            }
            // Stops the pull-to-refresh spinner and hides the loader on both the success and the
            // error path.
            viewRefresh.IsRefreshing = false;
            pageLoader.IsVisible = false;
            IsBusy = false;
        }

        void Aktarimli_Yukleme(object sender, EventArgs e)
        {
            if (IsBusy)
                return;
            if (loadok)
                return;

            // Set so that threshold events raised while items are being added return early.
            IsBusy = true;
         

            if (Liste != null)
            {
                page = page + 1;
                List<tb_tanim> Listele = new List<tb_tanim>();
                // With 45 items, page 1 adds items 20–39 because 45 > 40, and page 2 adds the last
                // 5 from index 40 and sets loadok. With 20 or fewer items nothing is added and
                // loadok stays false, but page still rises on each call.
                if (Liste.Count > page * 20)
                {
                    if (Liste.Count > ((page * 20) + 20))
                    {
                        Listele = Liste.GetRange(page * 20, 20);
                    }
                    else
                    {
                        loadok = true;
                        Listele = Liste.GetRange(page * 20, Liste.Count - (page * 20));
                    }
                }
                foreach (tb_tanim al in Listele)
                {
                    Data.Add(al);
                }
            }

            IsBusy = false;
        }

        async void SearchBar_SearchButtonPressed(object sender, EventArgs e)
        {
            if (IsBusy)
                return;
            // Paging restarts at zero; LoadData passes the search bar text to GetList as the
            // filter.
            page = 0;
            IsBusy = true;
            loadok = false;
            await LoadData();
            IsBusy = false;
        }
    }
}
