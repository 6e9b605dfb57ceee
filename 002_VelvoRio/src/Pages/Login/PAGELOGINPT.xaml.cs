/*
 * Login page that sets a white status bar whenever it appears and, when sign-in is tapped, calls
 * Loader and then raises Login with the KullaniciAdi and Sifre values.
 */
using VelvoRio.Renderer;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Pages.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAGELOGINPT : ContentPage
    {
        public Entry Entry_KullaniciAdi => null;
        public Entry Entry_Sifre => null;
        public Frame Loaders => null;
        public string KullaniciAdi { get => ""; set { } }
        public string Sifre { get => ""; set { } }
        /// <summary>
        /// Starts with an empty delegate, so Login.Invoke in Click_Giris needs no null check when
        /// nothing has subscribed.
        /// </summary>
        public event EventHandler<VallavexLoginArgs> Login = delegate { };
        public void Loader(bool durum) { }
        public PAGELOGINPT() { InitializeComponent(); }
        protected override void OnAppearing()
        { base.OnAppearing(); DependencyService.Get<IStatusBar>().SetStatusBarColor(true, "#ffffff"); }
        private void Click_Giris(object sender, EventArgs e)
        {
            Loader(true);
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Waits 50 ms on the main thread, so Login fires after Loader(true) and after the
                // click handler has returned.
                await System.Threading.Tasks.Task.Delay(50);
                Login.Invoke(this, new VallavexLoginArgs(KullaniciAdi, Sifre));
            });
        }
    }
}
