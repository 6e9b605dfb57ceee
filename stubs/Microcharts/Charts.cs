// Stand-in for Microcharts (not served by NuGet here): the chart kinds FunctionAnimation.CreateChart
// chooses from, with the options it sets. They hold the entries and options and draw nothing (no chart
// renderer is rebuilt).
using System.Collections.Generic;
using SkiaSharp;

namespace Microcharts
{
    public enum LineMode { Straight }

    public enum Orientation { Horizontal }

    public abstract class Chart
    {
        public IEnumerable<ChartEntry> Entries { get; set; }
        public SKColor BackgroundColor { get; set; }
        public float LabelTextSize { get; set; }
    }

    public class PieChart : Chart
    {
        public float HoleRadius { get; set; }
    }

    public class DonutChart : Chart
    {
        public float HoleRadius { get; set; }
    }

    public class LineChart : Chart
    {
        public LineMode LineMode { get; set; }
    }

    public class BarChart : Chart
    {
        public Orientation ValueLabelOrientation { get; set; }
    }

    public class PointChart : Chart
    {
        public Orientation ValueLabelOrientation { get; set; }
    }

    public class RadarChart : Chart { }

    public class RadialGaugeChart : Chart { }
}
