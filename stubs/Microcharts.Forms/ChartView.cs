// Stand-in for Microcharts.Forms (not served by NuGet here): the view VIEWCHART shows its chart in. It holds
// the Chart that FunctionAnimation.CreateChart sets (and takes the HeightRequest it sets); it draws nothing.
using Xamarin.Forms;

namespace Microcharts.Forms
{
    public class ChartView : View
    {
        public static readonly BindableProperty ChartProperty =
            BindableProperty.Create(nameof(Chart), typeof(Chart), typeof(ChartView));

        public Chart Chart
        {
            get => (Chart)GetValue(ChartProperty);
            set => SetValue(ChartProperty, value);
        }
    }
}
