/*
 * Hosts a settings view with six text fields inside FrameContent and checks them on save before
 * raising Completed with their raw text. The parameterless constructor and the one taking a
 * ClsSube both build the view and attach it through VMailHost, so the view exists before any click
 * reads it. The back button closes the page with an animation instead of the default navigation.
 */
using Sharpnado.Tabs;
using VelvoRio.Views;
using VelvoRio.Models;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace VelvoRio.Pages.Kurulum
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KurulumMailHost : ContentPage
    {

        public VIEWMAILHOST VIEWMAILHOST { get; set; }
        /// <summary>
        /// The empty delegate lets Click_Kaydet raise Completed without a null check when nothing
        /// is subscribed.
        /// </summary>
        public event EventHandler<KurulumEventArgs> Completed = delegate { };

        public KurulumMailHost()
        {
            InitializeComponent();
            VIEWMAILHOST = new VIEWMAILHOST();
            VMailHost();
        }
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await FunctionAnimation.ClosePage(this);
            });
            // Returning true stops the default back navigation, leaving only the queued close
            // animation to run.
            return true;
        }

        public KurulumMailHost(ClsSube Sube)
        {
            InitializeComponent();
            VIEWMAILHOST = new VIEWMAILHOST(Sube);
            VMailHost();
        }
        void VMailHost()
        {
            FrameContent.Content = VIEWMAILHOST;
        }
        
        void Click_Kaydet(object sender, EventArgs e)
        {
            // If any field is null or empty, Completed is not raised, but whitespace-only text
            // still passes this check.
            if (string.IsNullOrEmpty(VIEWMAILHOST.TxtHost.Text) || string.IsNullOrEmpty(VIEWMAILHOST.TxtAdres.Text) || string.IsNullOrEmpty(VIEWMAILHOST.TxtSifre.Text) || string.IsNullOrEmpty(VIEWMAILHOST.TxtPort.Text) || string.IsNullOrEmpty(VIEWMAILHOST.TxtParantez.Text)|| string.IsNullOrEmpty(VIEWMAILHOST.TxtGonderimAraligi.Text))
            {
                FunctionAnimation.WarningToast(this, "Zorunlu Alanları Doldurunuz", 2);
            }
            else
            {
                // Values go out as unparsed strings, so port and interval are not checked as
                // numbers here.
                Completed(this, new KurulumEventArgs(VIEWMAILHOST.TxtHost.Text, VIEWMAILHOST.TxtAdres.Text, VIEWMAILHOST.TxtSifre.Text, VIEWMAILHOST.TxtPort.Text, VIEWMAILHOST.TxtParantez.Text, VIEWMAILHOST.TxtGonderimAraligi.Text));
            }
        }
    }
}
