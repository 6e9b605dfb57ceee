/*
 * A row view that holds a tb_tanim in a two-way bindable property and raises Select with it when
 * the row is clicked.
 */
using System;
using RO.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RO.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VIEWTANIMROW : ContentView
	{
        public static readonly BindableProperty TanimProperty = BindableProperty.Create(propertyName: nameof(Tanim), returnType: typeof(tb_tanim), declaringType: typeof(tb_tanim), defaultValue: new tb_tanim(), defaultBindingMode: BindingMode.TwoWay, propertyChanged: (b, o, n) =>
        {
            // The callback stores the new value again through Tanim, which is the value already
            // set; a null new value skips this.
            if (b != null && n != null)
            {
                ((VIEWTANIMROW)b).Tanim = (tb_tanim)n;
            }
        });
        public tb_tanim Tanim
        {
            get
            {
                return (tb_tanim)GetValue(TanimProperty);
            }
            set
            {
                SetValue(TanimProperty, value);
            }
        }
        /// <summary>
        /// The empty delegate lets Select be invoked without a null check when nothing has
        /// subscribed.
        /// </summary>
        public event EventHandler<tb_tanim> Select = delegate { };

        public VIEWTANIMROW()
        {
            InitializeComponent();
        }

        private void click_Satir(object sender, EventArgs e)
        {
            // The view is the sender and its current Tanim is the argument.
            Select(this, Tanim);
        }
    }
}
