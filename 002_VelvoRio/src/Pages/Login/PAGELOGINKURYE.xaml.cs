/*
 * Checks that the username and password fields are filled, runs a license check on the entered
 * username, and on success raises the Login event with both values for a subscriber to handle. A
 * separate handler switches the password field between masked and plain text.
 */
using System;
using System.Threading.Tasks;
using VelvoRio.Modelss;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Pages.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAGELOGINKURYE : Renderer.KuryeContentPage
    {
        public Entry Entry_KullaniciAdi { get { return txtKullaniciAdi; } }
        public Entry Entry_Sifre { get { return txtSifre; } }
        /// <summary>
        /// Gives an empty string while the entry is null, so the empty-input checks treat a missing
        /// control as blank; setting it then does nothing.
        /// </summary>
        public string KullaniciAdi { get { if (txtKullaniciAdi != null) return txtKullaniciAdi.Text; return ""; } set { if (txtKullaniciAdi != null) txtKullaniciAdi.Text = value; } }
        public string Sifre { get { if (txtSifre != null) return txtSifre.Text; return ""; } set { if (txtSifre != null) txtSifre.Text = value; } }
        /// <summary>
        /// Starts with an empty handler, so raising Login never fails for lack of subscribers.
        /// </summary>
        public event EventHandler<VallavexLoginArgs> Login = (b, c) =>
        {
        };
        public PAGELOGINKURYE()
        {
            InitializeComponent();
            lblVersion.Text = "Version: " + FunctionAnimation.AppVersion(this);
        }
        async void Click_Giris(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(KullaniciAdi))
            {
                FunctionAnimation.WarningToast(this, "Kullanıcı Adınızı Giriniz!", 2);
                return;
            }
            if (String.IsNullOrEmpty(Sifre))
            {
                FunctionAnimation.WarningToast(this, "Şifrenizi Giriniz!", 2);
                return;
            }
            await FunctionAnimation.ShowLoader(this);
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Yields for 50 ms after the loader is shown and before the license check begins.
                await Task.Delay(50);

                var res = await VallavexAppL.LisansKontrol(txtKullaniciAdi.Text);
                // A false Item1 means the check failed, and Item2 holds the message shown; this
                // path is the only place the loader is hidden here.
                if (!res.Item1)
                {
                    FunctionAnimation.ErrToast(Application.Current.MainPage, res.Item2, 4);
                    await FunctionAnimation.HideLoader(this);
                    return;
                }

                Login(this, new VallavexLoginArgs(KullaniciAdi, Sifre));
            });
        }
        void Click_GoLink(object sender, EventArgs e)
        {
        }
        void Click_Eye(object sender, EventArgs e)
        {
            // The frame's Tag holds the current state: EyeSlash means masked, so the click unmasks
            // the field and sets Eye; any other value masks it.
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
            FunctionAnimation.ShakeAnimation(sifreShadow);
        }
    }
}
