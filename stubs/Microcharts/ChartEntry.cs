// Stand-in for Microcharts (not served by NuGet here): one value of a chart, as FunctionAnimation.CreateChart
// fills it from a report row (PAGENAMEVALUE takes an array of them too). It only holds its values.
using SkiaSharp;

namespace Microcharts
{
    public class ChartEntry
    {
        public ChartEntry(float value) { Value = value; }

        public float Value { get; }
        public string Label { get; set; }
        public string ValueLabel { get; set; }
        public SKColor Color { get; set; }
        public SKColor ValueLabelColor { get; set; }
    }
}
