/*
 * A tappable menu entry with a title and a font icon, each with its own colour, plus an icon size,
 * all held as bindable properties. The event wired to Click_Menu is forwarded as this view's
 * Click.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VIEWMENU : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(VIEWMENU), string.Empty);
        /// <summary>
        /// Color.Default leaves the colour to the platform or a style until a page sets one.
        /// </summary>
        public static readonly BindableProperty TitleColorProperty = BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(VIEWMENU), Color.Default);
        /// <summary>
        /// The icon's glyph in the FontAwesome font.
        /// </summary>
        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create(nameof(IconSource), typeof(string), typeof(VIEWMENU), string.Empty);
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(VIEWMENU), Color.Default);
        /// <summary>
        /// The default is the double 24.0 because BindableProperty checks a default against the
        /// declared type; an int 24 there would throw when the property is created.
        /// </summary>
        public static readonly BindableProperty IconSizeProperty = BindableProperty.Create(nameof(IconSize), typeof(double), typeof(VIEWMENU), 24.0);

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public Color TitleColor { get => (Color)GetValue(TitleColorProperty); set => SetValue(TitleColorProperty, value); }
        public string IconSource { get => (string)GetValue(IconSourceProperty); set => SetValue(IconSourceProperty, value); }
        public Color IconColor { get => (Color)GetValue(IconColorProperty); set => SetValue(IconColorProperty, value); }
        public double IconSize { get => (double)GetValue(IconSizeProperty); set => SetValue(IconSizeProperty, value); }

        public event EventHandler Click = delegate { };

        public VIEWMENU()
        {
            InitializeComponent();
        }

        private void Click_Menu(object sender, EventArgs e)
        {
            // Re-raised with this view as sender, so a handler shared by several entries can tell
            // which one was tapped.
            Click(this, e);
        }
    }
}
