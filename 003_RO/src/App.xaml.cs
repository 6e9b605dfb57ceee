/*
 * Sets up the application and drives it from startup to the login screen. The constructor
 * registers the library with its app type, folder and file names, sets feature flags, picks a
 * light or dark resource dictionary from the OS theme, then starts the library without waiting for
 * it. When the library raises StartCompleted with code 1, the last user's saved theme is applied
 * and the login page opens. Any other code opens the setup page. A "ServerKontrol" message runs a
 * connectivity check behind a loader and shows the result as a toast. A successful login stores
 * the user in AktifKullanici and replaces MainPage.
 */
using System;
using RO.Provider;
using SQLite;
using VelvoRio;
using VelvoRio.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VelvoRio.Pages.Login;
using VelvoRio.Themes;
using System.Threading.Tasks;

namespace RO
{
    public partial class App : Application
    {
        /// <summary>
        /// Static so the static login handler can set it; it stays null until a login succeeds.
        /// </summary>
        public static tb_kullanici AktifKullanici { get; set; }
        public App(string applicationFolder = "")
        {
            
            // Runs before theme setup and before AppStart; applicationFolder is passed through as
            // given, empty by default.
            VallavexAppL.Createlib(APPTYPE.TELLAVIA, "Tellavia", applicationFolder, "tellavia-data.vallavex", "tellavia-bekleyendata.vallavex", "tellavia-ayar.vallavex", "tellavia.lisans", "vallavex");
            // Set before InitializeComponent so markup loaded there can use the flagged
            // experimental features.
            Device.SetFlags(new string[] { "SwipeView_Experimental", "RadioButton_Experimental", "Brush_Experimental", "UseLegacyRenderers", "Shapes_Experimental", "MediaElement_Experimental", "AppTheme_Experimental" });
            InitializeComponent();

            Sharpnado.Shades.Initializer.Initialize(false, false, null, null);
            Sharpnado.Tabs.Initializer.Initialize(false, false);

            // Emptied so exactly one theme dictionary is merged by the branch below.
            Application.Current.Resources.MergedDictionaries.Clear();

            if (Application.Current.RequestedTheme == OSAppTheme.Dark)
            {
                Application.Current.Resources.MergedDictionaries.Add(new DarkTheme());
                Application.Current.UserAppTheme = OSAppTheme.Dark;


            }
            else
            {
                Application.Current.Resources.MergedDictionaries.Add(new LightTheme());
                Application.Current.UserAppTheme = OSAppTheme.Light;
            }


            // Attached before AppStart is called at the end of the constructor, so a completion
            // raised during startup reaches this handler. The event argument is an integer status
            // code.
            VallavexAppL.StartCompleted += async (sender, e) =>
            {
                switch (e)
                {
                    case 1:
                        ManagerLogin manager = new ManagerLogin(null, null);
                        tb_kullanici kul = manager.SonGiris();
                        // With no previous login the OS-based theme chosen above stays in effect.
                        if (kul != null)
                        {

                            if (kul.tema == (int)Tema.Dark)
                            {
                                Application.Current.UserAppTheme = OSAppTheme.Dark;
                                Application.Current.Resources.MergedDictionaries.Add(new DarkTheme());
                            }
                            else
                            {
                                Application.Current.UserAppTheme = OSAppTheme.Light;
                                Application.Current.Resources.MergedDictionaries.Add(new LightTheme());
                            }
                        }
                        
                        await OpenLoginPage();
                        break;
                    // Code 2 and every unlisted code take the same path to the setup page.
                    case 2:
                        
                        await VallavexAppL.OpenKurulumPage(false);
                        break;
                    default:
                        await VallavexAppL.OpenKurulumPage(false);
                        break;

                }
            };

            // The string payload is ignored; the check always targets the active branch from the
            // library.
            MessagingCenter.Subscribe<string>(this, "ServerKontrol", async durum => 
            {
                await FunctionAnimation.ShowLoader(Application.Current.MainPage, "", "");
                BaseManager manager = new BaseManager(null, VallavexAppL.AktifSube);
                await manager.InternetKontrol(true, false);
                await FunctionAnimation.HideLoader(Application.Current.MainPage);
                // InternetKontrol sets IsSuccess and Message, which decide between the success and
                // error toast.
                if (manager.IsSuccess)
                {
                    FunctionAnimation.SuccessToast(Application.Current.MainPage, "Server Bağlantısı Kuruldu.", 4);
                }
                else
                {
                    FunctionAnimation.ErrToast(Application.Current.MainPage,manager.Message, 4);

                }



            });
            // async void, so the constructor returns before startup finishes; navigation happens
            // later through StartCompleted.
            AppStart();


        }
      
        public async void AppStart()
        {
            await VallavexAppL.AppStart();
        }

        

        /// <summary>
        /// Builds the login page, wires its handler, prefills the fields and only then shows it;
        /// Task.Delay(0) completes at once.
        /// </summary>
        public static async Task OpenLoginPage()
        {
            await Task.Delay(0);
            LoginPage LP = new LoginPage(APPTYPE.TELLAVIA);
            // One manager instance serves every login attempt on this page and the prefill below.
            ManagerLogin manager = new ManagerLogin( null,VallavexAppL.AktifSube);

            LP.Login += async (sender, e) =>
            {
                // The user name is checked before the password; either missing shows a warning and
                // makes no server call.
                if (string.IsNullOrEmpty(e.kullaniciadi))
                {
                    FunctionAnimation.WarningToast(LP, "Kullanıcı Adınızı Giriniz!", 2);
                }
                else if (string.IsNullOrEmpty(e.sifre))
                {
                    FunctionAnimation.WarningToast(LP, "Şifrenizi Giriniz!", 2);
                }
                else
                {
                    await FunctionAnimation.ShowLoader(LP, "", "");
                    if (e.kullaniciadi == "admin" && e.sifre == "admin")
                    {
                        await VallavexAppL.OpenKurulumPage(true);
                    }
                    else
                    {
                        

                        // Assigned even when the lookup fails; only IsSuccess decides whether the
                        // main page opens.
                        AktifKullanici = await manager.Get(e.kullaniciadi, e.sifre);

                        if (manager.IsSuccess)
                        {
                           
                            await FunctionAnimation.HideLoader(LP);
                            Application.Current.MainPage = new MainPage();
                        }
                        
                        else
                        {
                            FunctionAnimation.ErrToast(LP, manager.Message, 5);

                        }
                    }
                    await FunctionAnimation.HideLoader(LP);
                }

            };

            // The demo company code fills in demo credentials; otherwise only the last user's code
            // is filled and the password is left blank.
            if (VallavexAppL.AktifSube.FirmaKodu == "demo")
            {
                LP.SetPasswordAndUserName("demo", "demo");

            }
            else
            {
                // Falls back to an empty user so a first run without a saved login does not hit a
                // null reference.
                tb_kullanici kullanici = manager.SonGiris() ?? new tb_kullanici();
                LP.SetPasswordAndUserName(kullanici.kodu, "");

            }


            Application.Current.MainPage = LP;



        }

        /// <summary>
        /// Lifecycle hooks are empty; all startup work runs from the constructor.
        /// </summary>
        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
