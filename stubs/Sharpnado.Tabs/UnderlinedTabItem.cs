// Stand-in for Sharpnado.Tabs (not served by NuGet here): one tab of a TabHostView, showing its Label
// text (in SelectedTabColor when selected, UnselectedLabelColor otherwise) and an optional Badge. A tap
// calls OnTapped, which selects this tab in its host; a derived tab overrides it to learn of the tap.
using Xamarin.Forms;

namespace Sharpnado.Tabs
{
    /// <summary>
    /// The label's colour follows the last Select call and is reapplied whenever either colour
    /// property changes, and a new Badge replaces the old one in the grid cell that also holds the
    /// label. No underline is drawn here, unlike Sharpnado.Tabs, whose UnderlinedTabItem underlines
    /// the selected tab.
    /// </summary>
    public class UnderlinedTabItem : ContentView
    {
        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create(nameof(Label), typeof(string), typeof(UnderlinedTabItem), null,
                propertyChanged: (b, o, n) => ((UnderlinedTabItem)b).label.Text = (string)n);

        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(UnderlinedTabItem), null,
                propertyChanged: (b, o, n) => ((UnderlinedTabItem)b).label.FontFamily = (string)n);

        public static readonly BindableProperty LabelSizeProperty =
            BindableProperty.Create(nameof(LabelSize), typeof(double), typeof(UnderlinedTabItem), 14d,
                propertyChanged: (b, o, n) => ((UnderlinedTabItem)b).label.FontSize = (double)n);

        public static readonly BindableProperty SelectedTabColorProperty =
            BindableProperty.Create(nameof(SelectedTabColor), typeof(Color), typeof(UnderlinedTabItem), Color.Default,
                propertyChanged: (b, o, n) => ((UnderlinedTabItem)b).Select(((UnderlinedTabItem)b).selected));

        public static readonly BindableProperty UnselectedLabelColorProperty =
            BindableProperty.Create(nameof(UnselectedLabelColor), typeof(Color), typeof(UnderlinedTabItem), Color.Default,
                propertyChanged: (b, o, n) => ((UnderlinedTabItem)b).Select(((UnderlinedTabItem)b).selected));

        readonly Xamarin.Forms.Label label = new Xamarin.Forms.Label
        {
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            FontSize = 14
        };
        readonly Grid grid;
        BadgeView badge;
        bool selected;

        public UnderlinedTabItem()
        {
            Content = grid = new Grid { Children = { label } };
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => OnTapped();
            GestureRecognizers.Add(tap);
        }

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        public double LabelSize
        {
            get => (double)GetValue(LabelSizeProperty);
            set => SetValue(LabelSizeProperty, value);
        }

        public Color SelectedTabColor
        {
            get => (Color)GetValue(SelectedTabColorProperty);
            set => SetValue(SelectedTabColorProperty, value);
        }

        public Color UnselectedLabelColor
        {
            get => (Color)GetValue(UnselectedLabelColorProperty);
            set => SetValue(UnselectedLabelColorProperty, value);
        }

        public BadgeView Badge
        {
            get => badge;
            set
            {
                if (badge != null) grid.Children.Remove(badge);
                badge = value;
                if (value != null) grid.Children.Add(value);
            }
        }

        /// <summary>Selects this tab in its TabHostView.</summary>
        protected virtual void OnTapped()
        {
            if (Parent is TabHostView host) host.SelectedIndex = host.Tabs.IndexOf(this);
        }

        internal void Select(bool isSelected)
        {
            selected = isSelected;
            label.TextColor = isSelected ? SelectedTabColor : UnselectedLabelColor;
        }
    }
}
