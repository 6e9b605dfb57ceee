/*
 * An entry control that exposes its text, a picked value, placeholder, read-only state, picker
 * button visibility, keyboard, accepted characters, length limit and alignment as bindable
 * properties. Text and Value bind two-way by default, so a change made inside the view writes back
 * to the page's bound source. Click_Picker forwards the picker button's event as Click, with this
 * view as sender. Nothing in this class sets Text or Value itself; Click handlers are left to
 * choose and set them.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VIEWBORDERSHADOWENTRY : ContentView
    {
        /// <summary>
        /// Defaults to an empty string rather than null. TwoWay means an edit in the view reaches
        /// the bound source even when the binding does not ask for it.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(VIEWBORDERSHADOWENTRY), string.Empty, BindingMode.TwoWay);
        /// <summary>
        /// The key of the picked item (e.g. a carino) behind the text shown.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(object), typeof(VIEWBORDERSHADOWENTRY), null, BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(VIEWBORDERSHADOWENTRY), string.Empty);
        public static readonly BindableProperty IsReadOnlyProperty = BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(VIEWBORDERSHADOWENTRY), false);
        /// <summary>
        /// False by default, so the button is off until a page turns it on.
        /// </summary>
        public static readonly BindableProperty PickerButtonVisibleProperty = BindableProperty.Create(nameof(PickerButtonVisible), typeof(bool), typeof(VIEWBORDERSHADOWENTRY), false);
        /// <summary>
        /// Keyboard.Default applies when no keyboard is set. The TypeConverter on the Keyboard
        /// property lets XAML name one instead.
        /// </summary>
        public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(VIEWBORDERSHADOWENTRY), Keyboard.Default);
        public static readonly BindableProperty KeyboardStringProperty = BindableProperty.Create(nameof(KeyboardString), typeof(string), typeof(VIEWBORDERSHADOWENTRY), null);
        /// <summary>
        /// int.MaxValue as the default leaves the length unlimited until a page sets MaxLength.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(VIEWBORDERSHADOWENTRY), int.MaxValue);
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(VIEWBORDERSHADOWENTRY), TextAlignment.Start);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        /// <summary>
        /// Untyped, so any key type can be stored; readers cast it to the type they expect.
        /// </summary>
        public object Value { get => GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
        public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }
        public bool PickerButtonVisible { get => (bool)GetValue(PickerButtonVisibleProperty); set => SetValue(PickerButtonVisibleProperty, value); }
        [TypeConverter(typeof(KeyboardTypeConverter))]
        public Keyboard Keyboard { get => (Keyboard)GetValue(KeyboardProperty); set => SetValue(KeyboardProperty, value); }
        public string KeyboardString { get => (string)GetValue(KeyboardStringProperty); set => SetValue(KeyboardStringProperty, value); }
        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }
        public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }

        /// <summary>
        /// Raised by the picker button.
        /// </summary>
        public event EventHandler Click = delegate { };

        public VIEWBORDERSHADOWENTRY()
        {
            // Loads the XAML layout; the named children exist only after this call.
            InitializeComponent();
        }

        private void Click_Picker(object sender, EventArgs e)
        {
            // Re-raises with this view as sender, so handlers get the whole control rather than
            // the inner button. The empty default delegate means no null check is needed when
            // nobody subscribed.
            Click(this, e);
        }
    }
}
