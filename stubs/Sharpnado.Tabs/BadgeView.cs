// Stand-in for Sharpnado.Tabs (not served by NuGet here): the count badge a tab carries. It is a Label
// (Text, TextColor, FontFamily), with TextSize and BadgePadding as its font size and padding.
using Xamarin.Forms;

namespace Sharpnado.Tabs
{
    public class BadgeView : Label
    {
        public double TextSize
        {
            get => FontSize;
            set => FontSize = value;
        }

        public Thickness BadgePadding
        {
            get => Padding;
            set => Padding = value;
        }
    }
}
