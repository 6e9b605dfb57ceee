using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Views
{
    /// <summary>
    /// Empty space under a list, so its last row is not hidden behind the bottom of the page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VIEWLISTFOOTER : ContentView
    {
        public VIEWLISTFOOTER()
        {
            InitializeComponent();
        }
    }
}
