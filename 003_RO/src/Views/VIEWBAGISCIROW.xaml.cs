/*
 * A row view that holds one m_tb_cari in a two-way bindable property and, when click_Satir runs,
 * raises Select with that bound item so listeners learn which row was chosen.
 */
using System;
using VelvoRio.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VIEWBAGISCIROW : ContentView
    {
        public m_tb_cari Cari
        {
            get { return (m_tb_cari)GetValue(CariProperty); }
            set { SetValue(CariProperty, value); }
        }
        public static readonly BindableProperty CariProperty = BindableProperty.Create("Cari", typeof(m_tb_cari), typeof(m_tb_cari), new m_tb_cari(), BindingMode.TwoWay, propertyChanged: (b, o, n) => { if (b != null && n != null) { ((VIEWBAGISCIROW)b).Cari = (m_tb_cari)n; } });
        /// <summary>
        /// Starts with an empty handler, so Invoke works even with no subscribers.
        /// </summary>
        public event EventHandler<m_tb_cari> Select = (b,e)=> { };
        public VIEWBAGISCIROW()
        {
            InitializeComponent();
        }
        void click_Satir(object sender, EventArgs e) { Select.Invoke(this, Cari); }
    }
}
