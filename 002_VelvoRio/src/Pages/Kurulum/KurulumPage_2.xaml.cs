/*
 * Collects setup details for registering this device. On load, a device ID from a platform service
 * and a phone description from Xamarin.Essentials fill the fields. Company name and code can be
 * prefilled from a ClsSube. Saving checks the required fields and passes all four values to
 * subscribers of Completed.
 */
using VelvoRio.Models;
using VelvoRio.Pages.Kurulum;
using VelvoRio.RServices;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Pages.Kurulum
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KurulumPage_2 : Renderer.KurulumContentPage
    {
        
        /// <summary>
        /// The empty starting delegate lets Click_Kaydet raise the event without a null check when
        /// nobody subscribed.
        /// </summary>
        public event EventHandler<KurulumEventArgs> Completed = delegate { };
        public KurulumPage_2()
        {
            InitializeComponent();

            string DeviceID = DependencyService.Get<IGetDeviceInfo>().GetDeviceID();
            txtKurulumNumarasi.Text = DeviceID;
            txtTelefonModel.Text = $"{DeviceInfo.Manufacturer} {DeviceInfo.Model} {DeviceInfo.Platform} {DeviceInfo.VersionString}";
            
        }
        /// <summary>
        /// Runs the parameterless constructor first, so device fields are filled before company
        /// fields; a null Sube leaves company fields empty.
        /// </summary>
        public KurulumPage_2(ClsSube Sube) : this()
        {
            if (Sube !=null)
            {
                txtFirmaAdi.Text = Sube.FirmaAdi;
                txtFirmaKodu.Text = Sube.FirmaKodu;
            }
        }
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await this.ClosePage(false, 250);
            });
            // Returning true cancels default back navigation; the page closes through ClosePage
            // instead.
            return true;

        }

        private void Click_Kaydet(object sender, EventArgs e)
        {
            // The phone model field is not required.
            if (string.IsNullOrEmpty(txtFirmaKodu.Text) || string.IsNullOrEmpty(txtKurulumNumarasi.Text) || string.IsNullOrEmpty(txtFirmaAdi.Text))
            {
                this.WarningToast("Zorunlu Alanları Doldurunuz", 2);

                return;
            }
            try
            {
                Completed(this, new KurulumEventArgs(txtFirmaAdi.Text, txtKurulumNumarasi.Text, txtFirmaKodu.Text, txtTelefonModel.Text));

            }
            catch (Exception ex)
            {

                // Shows the message and stack trace of any exception thrown by a Completed
                // subscriber.
                DisplayAlert("mesaj", ex.Message + Environment.NewLine + ex.StackTrace, "ok");
            }
        }

        private void txtTelefonModel_Focused(object sender, FocusEventArgs e)
        {

        }

        private void txtTelefonModel_Unfocused(object sender, FocusEventArgs e)
        {

        }
    }
}
