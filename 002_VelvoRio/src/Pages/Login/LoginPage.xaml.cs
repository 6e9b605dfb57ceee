/*
 * Hosts one of several login views, picked once in the constructor by the given APPTYPE, and shows
 * that view's Content as its own. It subscribes to the chosen view's Login event, and for BALIK
 * also its Refresh event, then re-raises them with itself as sender, so callers subscribe only to
 * this page. Later calls such as SetPasswordAndUserName use the stored Design to reach the same
 * view that was built. For PETEKTAKIP, RAVIRES and RAVIM no view is created.
 */
using System;
using VelvoRio.Pages;
using VelvoRio.Renderer;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Pages.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {

        /// <summary>
        /// Assigned only in the BALIK branch of the constructor, from that view's Loaders frame.
        /// </summary>
        public Frame FrameLoader { get; set; }
        public APPTYPE Design { get; set; }


        /// <summary>
        /// At most one of these four is set, matching Design; the others stay null.
        /// </summary>
        public PAGELOGINBALIK pB { get; set; } = null;
        public PAGELOGINTELLAVIA pO { get; set; } = null;
        public PAGELOGINKURYE pK { get; set; } = null;
        public PAGELOGINYONETICI pY { get; set; } = null;
 



        /// <summary>
        /// Starting with an empty delegate lets Login and Refresh be raised without a null check
        /// when nobody has subscribed.
        /// </summary>
        public event EventHandler<VallavexLoginArgs> Login = delegate { };
        public event EventHandler Refresh = delegate { };


        public LoginPage(APPTYPE Design)
        {
            this.Design = Design;


            InitializeComponent();
            switch (Design)
            {
                case APPTYPE.BALIK:
                    pB = new PAGELOGINBALIK();
                    Content = pB.Content;
                    FrameLoader = pB.Loaders;
                    pB.Login += P_Login;
                    pB.Refresh += P_Refresh;
                    break;
                case APPTYPE.TELLAVIA:
                    pO = new PAGELOGINTELLAVIA();
                    Content = pO.Content;
                    pO.Login += P_Login;
                    break;
                case APPTYPE.KURYE:
                    pK = new PAGELOGINKURYE();
                    Content = pK.Content;
                    pK.Login += P_Login;
                    break;

                case APPTYPE.RAVIYONETICI:
                    pY = new PAGELOGINYONETICI();
                    Content = pY.Content;
                    pY.Login += P_Login;
                    break;
                case APPTYPE.PETEKTAKIP:
                case APPTYPE.RAVIRES:
                case APPTYPE.RAVIM:
                    break;
            }

  
        }



        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs each time the page appears, so the status bar colour is set again after other
            // pages change it.
            DependencyService.Get<IStatusBar>().SetStatusBarColor(false, "#f5561f");
        }

        /// <summary>
        /// Shows or hides the loading frame; relies on FrameLoader, which only the BALIK design
        /// sets.
        /// </summary>
        public void Loader(bool durum)
        {
            FrameLoader.IsVisible = durum;
        }



        private void P_Login(object sender, VallavexLoginArgs e)
        {
            Login(this, e);
        }

        private void P_Refresh(object sender, EventArgs e)
        {
            Refresh(this, e);
        }



        /// <summary>
        /// Raises Refresh the same way a forwarded view refresh does, with this page as sender.
        /// </summary>
        public void PerformRefresh()
        {
            Refresh(this, EventArgs.Empty);
        }


        public void SetPasswordAndUserName(string kullanici_adi, string sifre)
        {
            // Writes into the view built for the same Design in the constructor; for the three
            // designs without a view, the credentials are ignored.
            switch (Design)
            {
                case APPTYPE.BALIK:
                    pB.KullaniciAdi = kullanici_adi;
                    pB.Sifre =  sifre;
                    break;
                case APPTYPE.TELLAVIA:
                    pO.KullaniciAdi = kullanici_adi;
                    pO.Sifre = sifre;
                    break;
                case APPTYPE.KURYE:
                    pK.KullaniciAdi = kullanici_adi;
                    pK.Sifre = sifre;
                    break;
                case APPTYPE.RAVIYONETICI:
                    pY.KullaniciAdi = kullanici_adi;
                    pY.Sifre = sifre;
                    break;
                case APPTYPE.PETEKTAKIP:
                case APPTYPE.RAVIRES:
                case APPTYPE.RAVIM:
                    break;
            }
        } 
    }
}
