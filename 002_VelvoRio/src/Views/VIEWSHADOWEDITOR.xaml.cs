/*
 * A multi-line editor control that exposes Text, Placeholder and EditorHeight as bindable
 * properties. Text binds two-way by default, so edits reach the bound source. The constructor only
 * loads its XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VIEWSHADOWEDITOR : ContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(VIEWSHADOWEDITOR), string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(VIEWSHADOWEDITOR), string.Empty);
        /// <summary>
        /// Height defaults to 100.0 device-independent units. It is written as a double literal
        /// because the default must match the declared type.
        /// </summary>
        public static readonly BindableProperty EditorHeightProperty = BindableProperty.Create(nameof(EditorHeight), typeof(double), typeof(VIEWSHADOWEDITOR), 100.0);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
        public double EditorHeight { get => (double)GetValue(EditorHeightProperty); set => SetValue(EditorHeightProperty, value); }

        public VIEWSHADOWEDITOR()
        {
            InitializeComponent();
        }
    }
}
