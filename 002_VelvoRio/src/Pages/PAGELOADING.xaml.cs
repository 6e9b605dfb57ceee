using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAGELOADING : ContentPage
    {
        /// <summary>
        /// Raised by the cancel button, which shows only when a cancel text is given.
        /// </summary>
        public event EventHandler Vazgec = delegate { };

        public PAGELOADING(string message, string iptal)
        {
            InitializeComponent();
            SetText(message);
            btnIptal.Text = iptal;
            btnIptal.IsVisible = !string.IsNullOrEmpty(iptal);
        }

        public void SetText(string message)
        {
            lblMesaj.Text = message;
        }

        private void Click_Iptal(object sender, EventArgs e)
        {
            Vazgec(this, EventArgs.Empty);
        }
    }
}
