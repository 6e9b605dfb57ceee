// Stand-in for Xamarin.CommunityToolkit (not served by NuGet here): the MediaElement that
// PAGELOGINYONETICI.xaml puts behind its login form. It holds the properties the page sets and plays
// nothing (no video here).
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]

namespace Xamarin.CommunityToolkit.UI.Views
{
    public class MediaElement : View
    {
        public string Source { get; set; }
        public bool ShowsPlaybackControls { get; set; }
        public bool IsLooping { get; set; }
        public double Volume { get; set; }
        public Aspect Aspect { get; set; }
        public bool AutoPlay { get; set; }
    }
}
