/*
 * A header bar with bindable properties for its title, picker button, save button visibility and
 * text, and the page it belongs to. Tapping back closes a page, and tapping the save label raises
 * the Save event for whoever subscribed. The back handler checks CPage first. If that page has
 * AutoClose turned off, it hands closing to the page's PerformPageClosed. Otherwise it runs
 * FunctionAnimation.ClosePage on CPage, or on CPage1 when CPage is null.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VelvoRio.Renderer;

namespace VelvoRio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VIEWHEADER : ContentView
    {
        /// <summary>
        /// Defaults to false; the change callback pushes the new value through the CLR setter, and
        /// the null check on n guards the cast to bool.
        /// </summary>
        public static readonly BindableProperty PickerButtonVisibleProperty =
            BindableProperty.Create(
                nameof(PickerButtonVisible),
                typeof(bool),
                typeof(bool),
                false,
                BindingMode.OneWay,
                propertyChanged: (b, o, n) =>
                {
                    if (b is VIEWHEADER VIEWHEADER && n != null)
                        VIEWHEADER.PickerButtonVisible = (bool)n;
                });
        public bool PickerButtonVisible
        {
            get => (bool)GetValue(PickerButtonVisibleProperty);
            set => SetValue(PickerButtonVisibleProperty, value);
        }

        /// <summary>
        /// Starts as an empty string, so a header with no bound title shows no text.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(
                nameof(Title),
                typeof(string),
                typeof(string),
                string.Empty,
                BindingMode.OneWay,
                propertyChanged: (b, o, n) =>
                {
                    if (b is VIEWHEADER VIEWHEADER && n != null)
                        VIEWHEADER.Title = (string)n;
                });
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Defaults to false; the change callback follows the same pattern as the other properties.
        /// </summary>
        public static readonly BindableProperty SaveVisibleProperty =
            BindableProperty.Create(
                nameof(SaveVisible),
                typeof(bool),
                typeof(bool),
                false,
                BindingMode.OneWay,
                propertyChanged: (b, o, n) =>
                {
                    if (b is VIEWHEADER VIEWHEADER && n != null)
                        VIEWHEADER.SaveVisible = (bool)n;
                });
        public bool SaveVisible
        {
            get => (bool)GetValue(SaveVisibleProperty);
            set => SetValue(SaveVisibleProperty, value);
        }

        /// <summary>
        /// The save text defaults to "KAYDET" until a binding or caller gives another string.
        /// </summary>
        public static readonly BindableProperty SaveTextProperty =
            BindableProperty.Create(
                nameof(SaveText),
                typeof(string),
                typeof(string),
                "KAYDET",
                BindingMode.OneWay,
                propertyChanged: (b, o, n) =>
                {
                    if (b is VIEWHEADER VIEWHEADER && n != null)
                        VIEWHEADER.SaveText = (string)n;
                });
        public string SaveText
        {
            get => (string)GetValue(SaveTextProperty);
            set => SetValue(SaveTextProperty, value);
        }

        /// <summary>
        /// Page checked first when back is tapped; the change callback takes no action on the new
        /// value.
        /// </summary>
        public static readonly BindableProperty CPageProperty =
           BindableProperty.Create(
               nameof(CPage),
               typeof(BaseContentPage),
               typeof(BaseContentPage),
               null,
               BindingMode.OneWay,
               propertyChanged: (b, o, n) =>
               {
                   if (b is VIEWHEADER VIEWHEADER && n != null)
                   {
                   }
               });
        public BaseContentPage CPage
        {
            get => (BaseContentPage)GetValue(CPageProperty);
            set => SetValue(CPageProperty, value);
        }

        /// <summary>
        /// Used only when CPage is null, as the page handed to the closing animation.
        /// </summary>
        public static readonly BindableProperty CPage1Property =
           BindableProperty.Create(
               nameof(CPage1),
               typeof(ContentPage),
               typeof(ContentPage),
               null,
               BindingMode.OneWay,
               propertyChanged: (b, o, n) =>
               {
                   if (b is VIEWHEADER VIEWHEADER && n != null)
                   {
                   }
               });
        public ContentPage CPage1
        {
            get => (ContentPage)GetValue(CPage1Property);
            set => SetValue(CPage1Property, value);
        }

        /// <summary>
        /// Starting with an empty handler lets BaseLabel_Click raise Save with no null check, even
        /// when no one has subscribed.
        /// </summary>
        public event EventHandler Save = (b, c) => { };

        public VIEWHEADER()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is async void because it is an event handler; the empty catch absorbs anything
        /// thrown, including by the awaited animation.
        /// </summary>
        private async void ClickBackButton(object sender, EventArgs e)
        {
            try
            {
                if(CPage!=null)
                {
                    // With AutoClose false the page runs its own close logic through
                    // PerformPageClosed, and the return skips the animation.
                    if (CPage.AutoClose==false)
                    {
                        CPage.PerformPageClosed();
                        return;
                    }

                    // Animates CPage closing against the current MainPage, passing 250 as the last
                    // argument, the same value the CPage1 branch uses.
                    await FunctionAnimation.ClosePage(Application.Current.MainPage, CPage, 250);
                }
                else
                {
                    // Runs whenever CPage is null; any exception thrown here is swallowed by the
                    // catch below.
                    await FunctionAnimation.ClosePage(Application.Current.MainPage, CPage1, 250);
                }
            }
            catch { }
        }

        void BaseLabel_Click(object sender, EventArgs e)
        {
            // Forwards the label's own sender and event args to Save's subscribers unchanged.
            this.Save(sender, e);
        }
    }
}
