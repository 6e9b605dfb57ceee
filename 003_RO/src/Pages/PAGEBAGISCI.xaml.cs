/*
 * Shows a searchable list of donor records (CaKartTip.Bagisci) in a collection view, taking the
 * full list from ManagerCari.GetList and showing it 20 items at a time. LoadData clears Data and
 * adds the first 20; Aktarimli_Yukleme adds the next 20 from the stored Liste as scrolling nears
 * the end, using page and loadok. A row's Select is raised again by the page, and the add button
 * opens an edit page whose completion reloads from page zero.
 */
using Newtonsoft.Json;
using RO.Models;
using RO.Provider;
using RO.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using VelvoRio;
using VelvoRio.Models;
using VelvoRio.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RO.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAGEBAGISCI : VelvoRio.Renderer.TellaviaContentPage
    {
        /// <summary>
        /// Index of the last 20-item slice added to Data; loadok turns true once the final slice is
        /// added and stays so until a reload resets both.
        /// </summary>
        int page = 0;
        bool loadok = false;

        private ManagerCari ManagerCari { get; set; }
        private List<m_tb_cari> Liste { get; set; }

        /// <summary>
        /// Starts with an empty delegate, so raising it needs no null check.
        /// </summary>
        public event EventHandler<m_tb_cari> Select = delegate { };
        public ObservableCollection<m_tb_cari> Data = new ObservableCollection<m_tb_cari>();

        public PAGEBAGISCI()
        {
            ManagerCari = new ManagerCari(App.AktifKullanici, VallavexAppL.AktifSube);

            InitializeComponent();
            colView.ItemsSource = Data;

            var itemTemplate = new DataTemplate(() =>
            {
                VIEWBAGISCIROW yr = new VIEWBAGISCIROW();
                yr.Select += Yr_Select;
                return yr;
            });

            // Each row's Cari is bound to the list item itself.
            itemTemplate.SetBinding(RO.Views.VIEWBAGISCIROW.CariProperty, new Binding("."));
            colView.ItemTemplate = itemTemplate;

            Title = "BAĞIŞÇI LİSTESİ";

            colView.RemainingItemsThresholdReached += Aktarimli_Yukleme;
        }

        private void Yr_Select(object sender, m_tb_cari e)
        {
            Select(this, e);
        }

        private async void refresh_Page(object sender, EventArgs e)
        {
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

            Liste = await ManagerCari.GetList(CaKartTip.Bagisci, searchBar.Text);

            if (ManagerCari.IsSuccess)
            {
                List<m_tb_cari> yBagiscilar = new List<m_tb_cari>();

                // Only the first 20 are shown at first; with 45 results, items 0 to 19 go into
                // Data.
                if (Liste.Count > 20)
                {
                    yBagiscilar = Liste.GetRange(0, 20);
                }
                else
                {
                    yBagiscilar = Liste;
                }

                foreach (var item in yBagiscilar)
                {
                    Data.Add(item);
                }
            }
            else
            {
                // On failure Data stays empty and the manager's message is shown as a toast.
                FunctionAnimation.ErrToast(this, ManagerCari.Message);
            }

            viewRefresh.IsRefreshing = false;
            pageLoader.IsVisible = false;

            IsBusy = false;
        }

        private void Aktarimli_Yukleme(object sender, EventArgs e)
        {
            // Skips while a load or another append is running, so a slice is not added twice.
            if (IsBusy)
            {
                return;
            }

            if (loadok)
            {
                return;
            }

            IsBusy = true;

            if (Liste != null)
            {
                page++;
                List<m_tb_cari> yBagiscilar = new List<m_tb_cari>();

                // With 45 items: page 1 has 45 > 40, so items 20 to 39 are added; page 2 has 45 >
                // 40 but not > 60, so GetRange(40, 5) adds the last 5 and sets loadok.
                if (Liste.Count > page * 20)
                {
                    if (Liste.Count > page * 20 + 20)
                    {
                        yBagiscilar = Liste.GetRange(page * 20, 20);
                    }
                    else
                    {
                        loadok = true;
                        yBagiscilar = Liste.GetRange(page * 20, Liste.Count - page * 20);
                    }
                }

                foreach (var item in yBagiscilar)
                {
                    Data.Add(item);
                }
            }

            IsBusy = false;
        }

        private async void SearchBar_SearchButtonPressed(object sender, EventArgs e)
        {
            // A new search restarts paging at zero and reloads the list.
            if (IsBusy) return;
            page = 0;
            IsBusy = true;
            loadok = false;

            await LoadData();

            IsBusy = false;
        }

        private async void Click_Plus(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this,"","");

            // The edit page gets a blank donor and a blank address from ManagerCari.
            PAGEBAGISCIEDIT pCyg = new PAGEBAGISCIEDIT(ManagerCari.GetBosBagisci(),ManagerCari.GetBosAdres());
            pCyg.Completed += refresh_Page;
            await FunctionAnimation.OpenPage(this, pCyg);

            await FunctionAnimation.HideLoader(this);
        }
    }
}
