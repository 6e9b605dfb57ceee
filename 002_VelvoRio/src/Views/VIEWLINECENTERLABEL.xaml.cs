/*
 * Exposes one bindable Text property for its XAML layout; the constructor only loads that layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Views
{
    /// <summary>
    /// A text between two lines across the page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VIEWLINECENTERLABEL : ContentView
    {
        /// <summary>
        /// One-way by default, since the view only displays the text.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(VIEWLINECENTERLABEL), string.Empty);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public VIEWLINECENTERLABEL()
        {
            InitializeComponent();
        }
    }
}
