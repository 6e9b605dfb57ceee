/*
 * Setup page that collects an IP address, port and POS number, optionally prefilled from a
 * ClsSube, and raises Completed with all three once none is empty; the hardware back button closes
 * the page through an animation.
 */
using System;
using VelvoRio.Models;
using VelvoRio.Renderer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Pages.Kurulum
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class KurulumPage_3 : KurulumContentPage
    {
        /// <summary>
        /// The empty delegate lets Completed be raised without subscribers and without a null
        /// check.
        /// </summary>
        public event EventHandler<KurulumEventArgs> Completed = delegate { };

        public KurulumPage_3()
        {
            InitializeComponent();

            txtPort.Text = "80";
        }

        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await FunctionAnimation.ClosePage(this, false);
            });

            // Returning true cancels default back navigation, so only ClosePage closes the page.
            return true;
        }

        /// <summary>
        /// Runs the parameterless constructor first, so Sube.Port overwrites the default "80".
        /// </summary>
        public KurulumPage_3(ClsSube Sube) : this()
        {
            if (Sube != null)
            {
                txtIPAdresi.Text = Sube.IP;
                txtPort.Text = Sube.Port;
                txtPosNo.Text = Sube.PosNo;
            }
        }

        private void Click_Kaydet(object sender, EventArgs e)
        {
            // Any empty field shows a toast and skips raising Completed.
            if (string.IsNullOrEmpty(txtIPAdresi.Text) || string.IsNullOrEmpty(txtPosNo.Text) || string.IsNullOrEmpty(txtPort.Text))
            {
                FunctionAnimation.WarningToast(this, "Zorunlu Alanları Doldurunuz");
                return;
            }
            Completed(this, new KurulumEventArgs(txtIPAdresi.Text, txtPort.Text, txtPosNo.Text));
        }
    }
}
