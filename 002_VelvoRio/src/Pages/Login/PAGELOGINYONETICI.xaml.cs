/*
 * Collects a username and password, checks that neither is empty, runs a license check on the
 * username and, if it passes, raises the Login event with both values for a subscriber to handle.
 * The two properties wrap the XAML entries and fall back to an empty string when an entry is
 * missing. The eye frame's Tag string holds the password visibility state between taps. Tappable
 * elements carry their link or phone number in AutomationId, and one handler dispatches on its
 * prefix.
 */
using VelvoRio.Modelss;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Pages.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAGELOGINYONETICI : ContentPage
    {
        public Entry Entry_KullaniciAdi => txtKullaniciAdi;
        public Entry Entry_Sifre => txtSifre;
        public string KullaniciAdi
        {
            set
            {
                if (txtKullaniciAdi != null) txtKullaniciAdi.Text = value;
            }
            get
            {
                if (txtKullaniciAdi != null) return txtKullaniciAdi.Text;
                else return "";
            }
        }
        public string Sifre
        {
            set
            {
                if (txtSifre != null) txtSifre.Text = value;
            }
            get
            {
                if (txtSifre != null) return txtSifre.Text;
                else return "";
            }
        }
        public PAGELOGINYONETICI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The empty default delegate means raising Login with no subscribers does not throw.
        /// </summary>
        public event EventHandler<VallavexLoginArgs> Login = delegate { };
        async void Click_Giris(object sender, EventArgs e)
        {
            // IsNullOrEmpty also covers an entry whose Text is still null.
            if (string.IsNullOrEmpty(KullaniciAdi))
            {
                FunctionAnimation.WarningToast(this, "Kullanıcı Adınızı Giriniz!");
            }
            else if (string.IsNullOrEmpty(Sifre))
            {
                FunctionAnimation.WarningToast(this, "Şifrenizi Giriniz!");
            }
            else
            {
                await FunctionAnimation.ShowLoader(this);
                // The license check runs in a main-thread callback, so the click handler returns
                // once the loader is shown.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Task.Delay(50);
                    var kontrolDeger = await VallavexAppL.LisansKontrol(txtKullaniciAdi.Text);
                    // Item1 is the pass flag and Item2 the message shown when it fails; the loader
                    // is hidden here only on failure.
                    if (!kontrolDeger.Item1)
                    {
                        FunctionAnimation.ErrToast(Application.Current.MainPage, kontrolDeger.Item2);
                        await FunctionAnimation.HideLoader(this);
                    }
                    else
                    {
                        Login(this, new VallavexLoginArgs(KullaniciAdi, Sifre));
                    }
                });
            }
        }
        void clickSifreyiGoster(object sender, EventArgs e)
        {
            // The Tag holds the current glyph name: for example "Eye" switches to "EyeSlash" and
            // masks the password, and any other value unmasks it and resets the Tag to "Eye".
            if (ConvertF1.StrX(frame_Eye.Tag) == "Eye")
            {
                imageSourceEye.Glyph = Fonts.FontAwesome5Regular.EyeSlash;
                frame_Eye.Tag = "EyeSlash";

                txtSifre.IsPassword = true;
            }
            else
            {
                imageSourceEye.Glyph = Fonts.FontAwesome5Regular.Eye;
                frame_Eye.Tag = "Eye";
                txtSifre.IsPassword = false;
            }
            FunctionAnimation.ShakeAnimation(frame_Eye, false, 50);
        }
        void click_BeniHatirla(object sender, EventArgs e)
        {
            checkBeniHatirla.IsChecked = !checkBeniHatirla.IsChecked;
        }
        async void click_Browser(object sender, EventArgs e)
        {
            if (sender is VisualElement grid)
                if (!string.IsNullOrEmpty(grid.AutomationId))
                {
                    // Prefixes are tested in this order: "http" opens a browser, "+90" opens
                    // WhatsApp, "05" places a call, and any other value does nothing.
                    if (grid.AutomationId.StartsWith("http"))
                    {
                        await FunctionAnimation.OpenBrowser(this, new Uri(grid.AutomationId));
                    }
                    else if (grid.AutomationId.StartsWith("+90"))
                    {
                        await FunctionAnimation.GoWhatsapp(this, grid.AutomationId);
                    }
                    else if (grid.AutomationId.StartsWith("05"))
                    {
                        FunctionAnimation.PlacePhoneCall(this, grid.AutomationId);
                    }
                }
        }
    }
}
