/*
 * Shows a searchable stock list for an aid or donation slip. It fetches all matches at once but
 * shows them in the collection view twenty at a time. LoadData fills the first twenty after a
 * search or pull-to-refresh, and Aktarimli_Yukleme appends the next slice each time the view nears
 * its end, with page and loadok tracking progress. IsBusy stops the search, refresh and append
 * handlers from starting while a load runs. A picked row raises Select with its stock item.
 */
using RO.Provider;
using VelvoRio;
using VelvoRio.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VelvoRio.Renderer;
using VelvoRio.Views;
using Sharpnado.Tabs;
using RO.Views;

namespace RO.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PAGESTOK : TellaviaContentPage
	{
		/// <summary>
		/// Raised with the chosen item; the empty default handler lets it be invoked without a null
		/// check.
		/// </summary>
		public event EventHandler<m_tb_stok> Select = (b, e) => { };
		public ObservableCollection<m_tb_stok> Data = new ObservableCollection<m_tb_stok>();
		private ManagerStok ManagerStok { get; set; }
		private List<m_tb_stok> Liste { get; set; }
		private int page = 0;
		private bool loadok;
		private FisTip Tipi { get; set; }
		public PAGESTOK(FisTip Tipi)
		{
			this.Tipi = Tipi;
			this.ManagerStok = new ManagerStok(App.AktifKullanici, VallavexAppL.AktifSube);
			InitializeComponent();
			colView.ItemsSource = Data;
			DataTemplate Templete = new DataTemplate();
			// Both row kinds bind the whole stock item and report a pick through Yr_Select; any
			// other slip type keeps an empty template.
			if (Tipi == FisTip.TellaviaAYardim)
			{
				Templete = new DataTemplate(() => { var yr = new VIEWSATISSTOKEDITROW { TrashVisible = false }; yr.Completed += Yr_Select; return yr; });
				Templete.SetBinding(VIEWSTOKEDIT.StokProperty, new Binding("."));
			}
			else if (Tipi == FisTip.TellaviaABagis)
			{
				Templete = new DataTemplate(() => { var yr = new VIEWALISSTOKEDITROW { TrashVisible = false }; yr.Completed += Yr_Select; return yr; });
				Templete.SetBinding(VIEWSTOKEDIT.StokProperty, new Binding("."));
			}

			colView.ItemTemplate = Templete;
			this.Title = "STOK LİSTESİ";
			colView.RemainingItemsThresholdReached += Aktarimli_Yukleme;
		}

		private void Yr_Select(object sender, m_tb_stok e)
		{
			// The picked item is tagged with its pricing code before it is reported to the caller:
			// aid is priced as a sale (761), a donation as a purchase (771).
			e.Tipi = (int)(Tipi == FisTip.TellaviaAYardim ? FisTip.PosSatis : FisTip.PosAlis);
			Select(this.searchBar, e);
		}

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
			// The short await yields before the fetch, so the cleared list and the loader can
			// appear first.
			await Task.Delay(20);
			Liste = await ManagerStok.GetList(searchBar.Text);
			if (ManagerStok.IsSuccess)
			{
				var ListCek = new List<m_tb_stok>();
				// Only the first twenty rows are shown here; the rest stay in Liste for
				// Aktarimli_Yukleme.
				if (Liste.Count > 20)
					ListCek = Liste.GetRange(0, 20);
				else
					ListCek = Liste;
				foreach (var item in ListCek)
					Data.Add(item);

			}
			else
				FunctionAnimation.ErrToast(this, ManagerStok.Message);

			// Ends the pull-to-refresh spinner whether or not the fetch succeeded.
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
				var List = new List<m_tb_stok>();
				// With 45 items, page 1 takes rows 20–39, and page 2 takes the last 5 and sets
				// loadok, which stops further appends; with exactly 40, page 1 takes rows 20–39
				// and sets loadok.
				if (Liste.Count > page * 20)
				{
					if (Liste.Count > (page * 20) + 20)
						List = Liste.GetRange(page * 20, 20);
					else
					{
						loadok = true;
						List = Liste.GetRange(page * 20, Liste.Count - (page * 20));
					}
				}
				foreach (var item in List)
					Data.Add(item);
			}
			IsBusy = false;
		}

		private async void SearchBar_SearchButtonPressed(object sender, EventArgs e)
		{
			if (IsBusy)
				return;
			// Resetting page and loadok restarts paging from the first slice of the new result.
			page = 0;
			IsBusy = true;
			loadok = false;
			await LoadData();
			IsBusy = false;
		}
	}
}
