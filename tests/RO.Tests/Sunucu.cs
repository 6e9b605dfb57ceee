using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;
using PhoneHost;
using VelvoRio.Pages.Kurulum;
using VelvoRio.Pages.Login;
using Xunit;

namespace RO.Tests
{
    /// <summary>
    /// The server stand-in (stubs/WsApi) for the tests that talk to it: started once from its build output
    /// unless one already answers at Phone.Server (RO_SUNUCU, if set, names another address), and stopped
    /// when the tests end.
    /// </summary>
    public static class Sunucu
    {
        static Process islem;

        public static void Baslat()
        {
            lock (typeof(Sunucu))
            {
                Phone.Server = Environment.GetEnvironmentVariable("RO_SUNUCU") ?? Phone.Server;
                if (Cevapliyor())
                    return;
                var dll = Path.Combine(AppContext.BaseDirectory.Replace(Path.Combine("tests", "RO.Tests"), Path.Combine("stubs", "WsApi")), "WsApi.dll");
                islem = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --urls {Phone.Server}") { RedirectStandardOutput = true, RedirectStandardError = true });
                AppDomain.CurrentDomain.ProcessExit += (s, e) => islem.Kill();
                for (int i = 0; i < 100 && !Cevapliyor(); i++)
                    Thread.Sleep(300);
                Assert.True(Cevapliyor(), "stubs/WsApi did not start: " + dll);
            }
        }

        static bool Cevapliyor()
        {
            try
            {
                using var hc = new HttpClient { Timeout = TimeSpan.FromSeconds(2) };
                return hc.GetAsync(Phone.Server + "/ws_api/tellavia/control").Result.IsSuccessStatusCode;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A demo setup on a fresh folder, then, behind the licence check (the stand-in refuses every
        /// licence), the user and password typed on the app's LoginPage and its Login raised as the host's
        /// `login` does: App.OpenLoginPage's own handler opens MainPage.
        /// </summary>
        public static MainPage GirisYap(string klasor, string kodu = "demo", string sifre = "demo")
        {
            Baslat();
            Phone.StartApp(klasor);
            Assert.True(Phone.RunUntil(() => Phone.TopPage is KurulumPage_1), Phone.ScreenText());
            Phone.Tap("DEMO KURULUM");
            Assert.True(Phone.RunUntil(() => Phone.TopPage is LoginPage), Phone.ScreenText());
            Phone.Type("Kullanıcı Kodu", kodu);
            Phone.Type("Şifre", sifre);
            Phone.Login();
            Assert.True(Phone.RunUntil(() => Phone.TopPage is MainPage), Phone.ScreenText());
            return (MainPage)Phone.TopPage;
        }
    }
}
