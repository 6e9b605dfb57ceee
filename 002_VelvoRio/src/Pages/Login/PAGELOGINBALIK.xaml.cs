/*
 * Code-behind for a login page that exposes its username and password entries and loading frame to
 * outside code. Pressing the login button shows the loader, checks the licence for the entered
 * username on the main thread, and either shows an error toast and hides the loader, or raises
 * Login with the entered credentials. The refresh button raises Refresh, and the eye button
 * toggles password masking.
 */
using System;
using System.Threading.Tasks;
using VelvoRio.Renderer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Pages.Login
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PAGELOGINBALIK : ContentPage
	{
		public Entry Entry_KullaniciAdi { get { return txtKullaniciAdi; } }
		public Entry Entry_Sifre { get { return txtSifre; } }
		public Frame Loaders { get { return FrameLoader; } }

		/// <summary>
		/// Both accessors tolerate a missing entry: the getter returns an empty string and the
		/// setter does nothing.
		/// </summary>
		public string KullaniciAdi { get { if (txtKullaniciAdi != null) return txtKullaniciAdi.Text; return ""; } set { if (txtKullaniciAdi != null) txtKullaniciAdi.Text = value; } }
		public string Sifre { get { if (txtSifre != null) return txtSifre.Text; return "";} set { if (txtSifre != null) txtSifre.Text = value; } }

		public void Loader(bool durum)
		{
			FrameLoader.IsVisible = durum;
		}

		/// <summary>
		/// The empty delegate means Invoke never throws a null reference when nobody has
		/// subscribed.
		/// </summary>
		public event EventHandler<VallavexLoginArgs> Login = delegate { };
		public event EventHandler Refresh = delegate { };

		public PAGELOGINBALIK()
		{
			InitializeComponent();
            if (VallavexAppL.AktifSube!=null)
            {
                lblFirmaAdi.Text = VallavexAppL.AktifSube.FirmaAdi;
            }
        }
        protected override void  OnAppearing()
        {
            base.OnAppearing();
            DependencyService.Get<IStatusBar>().SetStatusBarColor(true,"#ffffff");
        }

        #region ClickEvents
        private void Click_Giris(object sender, EventArgs e)
		{
            Loader(true);
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Task.Delay(50);
                // Item1 reports whether the licence check passed, and Item2 holds the message
                // shown in the toast when it failed.
                var k =await VallavexAppL.LisansKontrol(txtKullaniciAdi.Text);
                if (k.Item1==false)
                {
                    FunctionAnimation.ErrToast(Application.Current.MainPage, k.Item2, 4);
                    Loader(false);
                    return;
                }
                Login.Invoke(this, new VallavexLoginArgs(KullaniciAdi, Sifre));
            });
        }

		private void Click_Refresh(object sender, EventArgs e)
		{
            Refresh.Invoke(this, e);
        }

		private void Click_Sifre(object sender, EventArgs e)
		{
			// The icon is set for the state after the toggle: a masked password becomes visible,
			// so it shows Eye.
			if (txtSifre.IsPassword)
			{
				ImageEye.Glyph = Fonts.FontAwesome5Regular.Eye;
			}
			else
			{
				ImageEye.Glyph = Fonts.FontAwesome5Regular.EyeSlash;
			}
			txtSifre.IsPassword = !txtSifre.IsPassword;
		}
        #endregion
    }
}
