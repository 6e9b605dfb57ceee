/*
 * A Xamarin.Forms row view that holds one te_adres_g through a one-way bindable property and, when
 * click_Satir runs, raises Select with that value.
 */
using System;
using VelvoRio.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VIEWADRESROW : ContentView
    {
        /// <summary>
        /// The empty default handler lets Select be raised without a null check, even when nothing
        /// has subscribed.
        /// </summary>
        public event EventHandler<te_adres_g> Select = (b, e) => { };

        public static readonly BindableProperty AdresProperty = BindableProperty.Create(
              "Adres", typeof(te_adres_g), typeof(te_adres_g), new te_adres_g(), propertyChanged: (b, o, n) =>
              {
                  if (b == null) return;
                  if (n != null) ((VIEWADRESROW)b).Adres = (te_adres_g)n;
              }, defaultBindingMode: BindingMode.OneWay);
        public te_adres_g Adres
        {
            get => (te_adres_g)GetValue(AdresProperty);
            set => SetValue(AdresProperty, value);
        }

        public VIEWADRESROW()
        {
            InitializeComponent();
        }

        void click_Satir(object sender, EventArgs e)
        {
            // Passes the Adres value held at the moment of the click, so subscribers get the
            // current binding.
            Select(this, Adres);
        }
    }
}
