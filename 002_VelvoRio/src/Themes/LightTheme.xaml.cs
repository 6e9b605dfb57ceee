/*
 * Holds the light theme's resources, which are declared in the paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Sharpnado.Tabs;

namespace VelvoRio.Themes
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LightTheme : ResourceDictionary
	{
		public LightTheme()
		{
			// Loads those XAML resources into this dictionary.
			InitializeComponent();
		}
	}
}
