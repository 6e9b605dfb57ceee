using Microcharts;
using System.Collections.Generic;
using System.Threading.Tasks;
using VelvoRio.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Views
{
    /// <summary>
    /// A report as a chart, filled by FunctionAnimation.CreateChart: the title, a tab per chart
    /// type (the chosen one highlighted), the chart and, when asked, the total.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VIEWCHART : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(VIEWCHART), string.Empty);
        public static readonly BindableProperty TotalProperty = BindableProperty.Create(nameof(Total), typeof(string), typeof(VIEWCHART), string.Empty);
        public static readonly BindableProperty TotalVisibleProperty = BindableProperty.Create(nameof(TotalVisible), typeof(bool), typeof(VIEWCHART), false);

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string Total { get => (string)GetValue(TotalProperty); set => SetValue(TotalProperty, value); }
        public bool TotalVisible { get => (bool)GetValue(TotalVisibleProperty); set => SetValue(TotalVisibleProperty, value); }
        public ChartTip chartTip { get; set; }
        public List<ClsRapor> RaporListe { get; set; }
        public ChartEntry[] ChartListe { get; set; }

        public VIEWCHART()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hides the loading indicator once the chart is set.
        /// </summary>
        public async Task FinishLoader()
        {
            await Task.Delay(0);
            loader.IsRunning = false;
            loader.IsVisible = false;
        }
    }
}
