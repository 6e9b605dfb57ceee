/*
 * Lists seven chart kinds coded 0 through 6; default(ChartTip) is Pie.
 */
using VelvoRio.Models;
using Xamarin.Forms;

namespace VelvoRio.Models
{
    public enum ChartTip : int
    {
        Pie = 0,
        Line = 1,
        Bar = 2,
        Donut = 3,
        Point = 4,
        Radar = 5,
        Radial = 6
    }
}
