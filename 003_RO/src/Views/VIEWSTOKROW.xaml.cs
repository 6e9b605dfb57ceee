/*
 * A row view that holds an m_tb_stok item through a two-way bindable property and raises Select
 * with that item when its row is clicked.
 */
namespace RO.Views
{
	using VelvoRio.Models;
	using System;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VIEWSTOKROW : ContentView
	{
		/// <summary>
		/// Starting with an empty delegate lets Select be raised without a null check even when no
		/// handler is attached.
		/// </summary>
		public event EventHandler<m_tb_stok> Select = delegate { };
		public VIEWSTOKROW()
		{
			InitializeComponent();
		}
		public static readonly BindableProperty StokProperty = BindableProperty.Create(nameof(Stok), typeof(m_tb_stok), typeof(m_tb_stok), new m_tb_stok(), BindingMode.TwoWay, propertyChanged: (b, o, n) =>
		{
			if (b != null && n != null)
				((VIEWSTOKROW)b).Stok = (m_tb_stok)n;
		});
		public m_tb_stok Stok
		{
			get { return (m_tb_stok)GetValue(StokProperty); }
			set { SetValue(StokProperty, value); }
		}
		private void click_Satir(object sender, EventArgs e)
		{
			// Sends the currently bound Stok value, not the sender's data, as the event argument.
			Select(this, Stok);
		}
	}
}
