/*
 * Collects input for online setup. The constructor fills txtKurulumNumarasi with the device ID
 * from a platform service and txtTelefonModel with device details. The save handler checks
 * txtFirmaKodu, txtKurulumNumarasi and txtPosNo, then raises Completed with txtFirmaKodu and
 * txtPosNo for subscribers to act on.
 */
using VelvoRio.RServices;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Pages.Kurulum
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KurulumOnline : Renderer.KurulumContentPage
    {
        public KurulumOnline()
        {
            InitializeComponent();
            var deviceid = DependencyService.Get<IGetDeviceInfo>().GetDeviceID();
            txtKurulumNumarasi.Text = deviceid;
            // Joins four values with single spaces: manufacturer, model, platform, then OS version
            // string.
            txtTelefonModel.Text = string.Format("{0} {1} {2} {3}",
            Xamarin.Essentials.DeviceInfo.Manufacturer,
            Xamarin.Essentials.DeviceInfo.Model,
            Xamarin.Essentials.DeviceInfo.Platform,
            Xamarin.Essentials.DeviceInfo.VersionString);
        }

        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await FunctionAnimation.ClosePage(this, false, 250);
            });
            // Returning true cancels the default back navigation, so the page closes only through
            // the animated ClosePage.
            return true;
        }

        /// <summary>
        /// The empty delegate keeps Invoke from throwing when nothing has subscribed.
        /// </summary>
        public event EventHandler<KurulumEventArgs> Completed = delegate { };
        void Click_Kaydet(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtFirmaKodu.Text) || string.IsNullOrEmpty(txtKurulumNumarasi.Text))
            {
                FunctionAnimation.WarningToast(this, "Online Kurulum Yapabilmek İçin Melnolin Yazılım Tarafından Temin Ettiğiniz Firma Kodunu Giriniz.", 2);
                return;
            }
            if (string.IsNullOrEmpty(txtPosNo.Text))
            {
                FunctionAnimation.WarningToast(this, "Pos Numarası Giriniz.", 2);
                return;
            }
            try
            {
                // Subscribers run synchronously here, so any exception they throw reaches the
                // catch and is shown as an alert.
                Completed.Invoke(this, new KurulumEventArgs(txtFirmaKodu.Text, txtPosNo.Text));
            }
            catch (Exception ex)
            {
                DisplayAlert("mesaj", ex.Message + Environment.NewLine + ex.StackTrace, "ok");
            }
        }
    }
}
