/*
 * Login page that checks that a user name and a password were entered, shows a loader and runs a
 * license check for the user name. When the check passes, it raises the Login event with both
 * values; when it fails, it shows the returned message and hides the loader. A separate handler
 * switches the password field between hidden and visible text.
 */
using System;
using System.Threading.Tasks;
using VelvoRio.Modelss;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Pages.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAGELOGINTELLAVIA : Renderer.TellaviaContentPage
    {
        /// <summary>
        /// The empty delegate lets the event be raised even when nothing has subscribed, so no null
        /// check is needed.
        /// </summary>
        public event EventHandler<VallavexLoginArgs> Login = delegate { };

        public Entry Entry_KullaniciAdi => txtKullaniciAdi;
        public Entry Entry_Sifre => txtSifre;

        /// <summary>
        /// Reads give an empty string while the entry is null, and writes are ignored until the
        /// entry exists.
        /// </summary>
        public string KullaniciAdi { get => txtKullaniciAdi != null ? txtKullaniciAdi.Text : ""; set { if (txtKullaniciAdi != null) txtKullaniciAdi.Text = value; } }
        public string Sifre { get => txtSifre != null ? txtSifre.Text : ""; set { if (txtSifre != null) txtSifre.Text = value; } }


        public PAGELOGINTELLAVIA()
        {
            InitializeComponent();
            lblVersion.Text = "Version: " + FunctionAnimation.AppVersion(this);
        }

        /// <summary>
        /// Login
        /// Izin kontrol eden kisim olusturuldu Login sayfasi
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void Click_Giris(object sender, EventArgs e)
        {
            // The user name is checked first, so if both fields are empty only the user name
            // warning appears.
            if (string.IsNullOrEmpty(KullaniciAdi))
            {
                FunctionAnimation.WarningToast(this, "Kullanıcı Adınızı Giriniz!", 2);
            }
            else if (string.IsNullOrEmpty(Sifre))
            {
                FunctionAnimation.WarningToast(this, "Şifrenizi Giriniz!", 2);
            }
            else
            {
                await FunctionAnimation.ShowLoader(this, "", "");

                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Task.Delay(50);
                    // Item1 tells whether the license check passed, and Item2 carries the message
                    // shown when it did not.
                    var lisans = await VallavexAppL.LisansKontrol(txtKullaniciAdi.Text);
                    if (!lisans.Item1)
                    {
                        FunctionAnimation.ErrToast(Xamarin.Forms.Application.Current.MainPage, lisans.Item2, 4);
                        await FunctionAnimation.HideLoader(this);
                        return;
                    }
                    else
                        Login(this, new VallavexLoginArgs(KullaniciAdi, Sifre));
                });
            }
        }

        private void Click_GoLink(object sender, EventArgs e)
        {
        }

        private void Click_Eye(object sender, EventArgs e)
        {
            // The frame's Tag holds the current state. Any value other than "EyeSlash", including
            // a null Tag, takes the else branch and hides the password.
            if (ConvertF1.StrX(frame_Eye.Tag) == "EyeSlash")
            {
                imageSourceEye.Glyph = Fonts.FontAwesome5Regular.Eye;
                frame_Eye.Tag = "Eye";
                txtSifre.IsPassword = false;
            }
            else
            {
                imageSourceEye.Glyph = Fonts.FontAwesome5Regular.EyeSlash;
                frame_Eye.Tag = "EyeSlash";
                txtSifre.IsPassword = true;
            }
            FunctionAnimation.ShakeAnimation(sifreShadow, false, 50u);
        }
    }
}
