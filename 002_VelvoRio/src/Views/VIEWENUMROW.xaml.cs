/*
 * Exposes a titled row with a description, an arbitrary value and a description-visibility flag as
 * bindable properties, and raises a Click event that hands subscribers the row's current Value.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VIEWENUMROW : ContentView
    {

        /// <summary>
        /// The changed callback writes the new value back through the setter; it equals the stored
        /// value, so this does not loop. Null new values are skipped, and TwoWay mode lets edits
        /// flow back to a bound source.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(propertyName: "Title", returnType: typeof(string), declaringType: typeof(string), defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay, propertyChanged: (b, o, n) => { if (b != null && n != null) { ((VIEWENUMROW)b).Title = (string)n; } });
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(propertyName: "Description", returnType: typeof(string), declaringType: typeof(string), defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay, propertyChanged: (b, o, n) => { if (b != null && n != null) { ((VIEWENUMROW)b).Description = (string)n; } });
        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }
        /// <summary>
        /// Value can hold any object and defaults to null; it is the argument Click passes to
        /// subscribers.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(propertyName: "Value", returnType: typeof(object), declaringType: typeof(object), defaultValue: null, defaultBindingMode: BindingMode.TwoWay, propertyChanged: (b, o, n) => { if (b != null && n != null) { ((VIEWENUMROW)b).Value = n; } });
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
        /// <summary>
        /// Defaults to true until a caller or binding sets it false.
        /// </summary>
        public static readonly BindableProperty DescriptionVisibleProperty = BindableProperty.Create(
            propertyName: "DescriptionVisible",
            returnType: typeof(bool),
            declaringType: typeof(bool),
            defaultValue: true,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (b, o, n) => { if (b != null && n != null) { ((VIEWENUMROW)b).DescriptionVisible = (bool)n; } });
        public bool DescriptionVisible
        {
            get { return (bool)GetValue(DescriptionVisibleProperty); }
            set { SetValue(DescriptionVisibleProperty, value); }
        }
        /// <summary>
        /// The empty starting handler keeps Click non-null, so raising it needs no null check even
        /// with no subscribers.
        /// </summary>
        public event System.EventHandler<object> Click = (b, c) => { return; };
        public VIEWENUMROW()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raises Click with this row as sender and the current Value, which is null if never set.
        /// </summary>
        private void click_Satir(object sender, System.EventArgs e)
        {
            Click(this, Value);
        }

    }
}
