using VelvoRio.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Views
{
    /// <summary>
    /// The six mail sender settings that KurulumMailHost checks and hands on.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VIEWMAILHOST : ContentView
    {
        public VIEWMAILHOST()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts with the settings stored for the branch.
        /// </summary>
        public VIEWMAILHOST(ClsSube Sube) : this()
        {
            TxtHost.Text = Sube.Host;
            TxtAdres.Text = Sube.Adres;
            TxtSifre.Text = Sube.Sifre;
            TxtPort.Text = Sube.Port;
            TxtParantez.Text = Sube.Parantezler;
            TxtGonderimAraligi.Text = Sube.GonderimAraligi;
        }
    }
}
