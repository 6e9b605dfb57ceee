// Stand-in for Sharpnado.Tabs (not served by NuGet here): the tab strip the edit pages put above their
// two frames. It is a Grid with one column per tab, so the tabs are real views. Setting SelectedIndex
// (from code, or by tapping a tab) recolours the tabs and raises SelectedTabIndexChanged with the new
// index as Xamarin.Forms' own SelectedPositionChangedEventArgs.SelectedPosition (the pages' handlers
// name that type with only Xamarin.Forms imported, so this assembly defines no type of that name).
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://sharpnado.com", "Sharpnado.Tabs")]

namespace Sharpnado.Tabs
{
    public enum TabType { Fixed }

    public class TabHostView : Grid
    {
        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(TabHostView), 0,
                propertyChanged: (b, o, n) => ((TabHostView)b).OnSelectedIndexChanged((int)n));

        public static readonly BindableProperty TabTypeProperty =
            BindableProperty.Create(nameof(TabType), typeof(TabType), typeof(TabHostView), TabType.Fixed);

        public static readonly BindableProperty SegmentedOutlineColorProperty =
            BindableProperty.Create(nameof(SegmentedOutlineColor), typeof(Color), typeof(TabHostView), Color.Default);

        public TabHostView()
        {
            Tabs.CollectionChanged += (s, e) =>
            {
                foreach (UnderlinedTabItem tab in e.NewItems ?? new UnderlinedTabItem[0])
                {
                    Children.Add(tab, Tabs.IndexOf(tab), 0);
                    tab.Select(Tabs.IndexOf(tab) == SelectedIndex);
                }
            };
        }

        public event EventHandler<SelectedPositionChangedEventArgs> SelectedTabIndexChanged;

        public ObservableCollection<UnderlinedTabItem> Tabs { get; } = new ObservableCollection<UnderlinedTabItem>();

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public TabType TabType
        {
            get => (TabType)GetValue(TabTypeProperty);
            set => SetValue(TabTypeProperty, value);
        }

        public Color SegmentedOutlineColor
        {
            get => (Color)GetValue(SegmentedOutlineColorProperty);
            set => SetValue(SegmentedOutlineColorProperty, value);
        }

        void OnSelectedIndexChanged(int index)
        {
            for (int i = 0; i < Tabs.Count; i++) Tabs[i].Select(i == index);
            SelectedTabIndexChanged?.Invoke(this, new SelectedPositionChangedEventArgs(index));
        }
    }
}
