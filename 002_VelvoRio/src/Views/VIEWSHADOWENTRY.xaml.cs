/*
 * A single-line entry control that exposes its text, placeholder, read-only state, return key
 * type, keyboard, accepted characters and an address flag as bindable properties. Text binds
 * two-way by default. The event wired to txt_Completed is re-raised as this view's Completed, with
 * the view as sender, so pages can react to the return key without reaching into the inner entry.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VIEWSHADOWENTRY : ContentView
    {
        /// <summary>
        /// Empty string rather than null by default, and TwoWay so typed text flows back to the
        /// bound source.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(VIEWSHADOWENTRY), string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(VIEWSHADOWENTRY), string.Empty);
        public static readonly BindableProperty IsReadOnlyProperty = BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(VIEWSHADOWENTRY), false);
        /// <summary>
        /// ReturnType.Default leaves the return key's look to the platform.
        /// </summary>
        public static readonly BindableProperty ReturnTypeProperty = BindableProperty.Create(nameof(ReturnType), typeof(ReturnType), typeof(VIEWSHADOWENTRY), ReturnType.Default);
        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(VIEWSHADOWENTRY), Keyboard.Default);
        public static readonly BindableProperty KeyboardStringProperty = BindableProperty.Create(nameof(KeyboardString), typeof(string), typeof(VIEWSHADOWENTRY), null);
        /// <summary>
        /// False by default; this class only stores the flag.
        /// </summary>
        public static readonly BindableProperty IPAdressProperty = BindableProperty.Create(nameof(IPAdress), typeof(bool), typeof(VIEWSHADOWENTRY), false);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
        public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }
        public ReturnType ReturnType { get => (ReturnType)GetValue(ReturnTypeProperty); set => SetValue(ReturnTypeProperty, value); }
        /// <summary>
        /// KeyboardTypeConverter lets XAML set Keyboard by name, such as Numeric.
        /// </summary>
        [TypeConverter(typeof(KeyboardTypeConverter))]
        public Keyboard Keyboard { get => (Keyboard)GetValue(KeyboardProperty); set => SetValue(KeyboardProperty, value); }
        public string KeyboardString { get => (string)GetValue(KeyboardStringProperty); set => SetValue(KeyboardStringProperty, value); }
        /// <summary>
        /// Marks an entry that takes an address or port typed with the number keyboard.
        /// </summary>
        public bool IPAdress { get => (bool)GetValue(IPAdressProperty); set => SetValue(IPAdressProperty, value); }

        /// <summary>
        /// Raised when the return key is pressed in the entry.
        /// </summary>
        public event EventHandler Completed = delegate { };

        public VIEWSHADOWENTRY()
        {
            InitializeComponent();
        }

        private void txt_Completed(object sender, EventArgs e)
        {
            // The empty default delegate means no null check is needed when nobody subscribed;
            // handlers receive this view, not the inner entry.
            Completed(this, e);
        }
    }
}
