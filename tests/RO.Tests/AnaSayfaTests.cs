/*
 * Both tests log in through Sunucu.GirisYap into a temporary folder of their own and then drive
 * the main page through the Phone host. The constructor adds two printers to Phone.Printers and
 * Dispose clears them, so each test sees the same two printers. Each step that opens a choice
 * first queues its answer in Phone.Answers and then taps. After that, the test waits on a visible
 * effect, such as a toast, a page or VallavexAppL state.
 */
using System;
using System.IO;
using System.Linq;
using PhoneHost;
using VelvoRio;
using VelvoRio.Models;
using VelvoRio.Pages.Login;
using Xamarin.Forms;
using Xunit;

namespace RO.Tests
{
    /// <summary>
    /// Jobs 3 and 4: the main page after a login (user, version, the printer chosen and removed) and its menu.
    /// </summary>
    [Collection("Telefon")]
    public class AnaSayfaTests : IDisposable
    {
        /// <summary>
        /// A random folder holding "tellavia/", e.g. "/tmp/ro-anasayfa-ab12/tellavia/"; the
        /// trailing slash lets later code append names such as "uygulamalarim".
        /// </summary>
        readonly string klasor = Path.Combine(Path.GetTempPath(), "ro-anasayfa-" + Guid.NewGuid().ToString("N"), "tellavia") + "/";

        public AnaSayfaTests()
        {
            Phone.Printers.Add(("Yazıcı 1", "00:11:22:33:44:55"));
            Phone.Printers.Add(("Yazıcı 2", "66:77:88:99:AA:BB"));
        }

        public void Dispose()
        {
            Phone.Printers.Clear();
            // Trimming the slash first makes GetDirectoryName give the random folder
            // ("/tmp/ro-anasayfa-ab12"), so the whole folder goes, not just "tellavia".
            Directory.Delete(Path.GetDirectoryName(klasor.TrimEnd('/')), true);
        }

        /// <summary>
        /// Runs the phone until the condition holds or 10 seconds pass; on timeout the assert fails
        /// with the current screen text as its message.
        /// </summary>
        static void Bekle(Func<bool> kosul) => Assert.True(Phone.RunUntil(kosul, TimeSpan.FromSeconds(10)), Phone.ScreenText());

        [Fact]
        public void AnaSayfa_KullaniciSurumYaziciUyarisiYaziciSecilirVeKaldirilir()
        {
            var sayfa = Sunucu.GirisYap(klasor);
            Assert.Equal("Demo Kullanıcı", sayfa.FindByName<Label>("lblKullaniciAdi").Text);
            Assert.Equal("Version: " + typeof(App).Assembly.GetName().Version.ToString(3), sayfa.FindByName<Label>("lblVersion").Text);
            Bekle(() => Phone.Toasts.Contains("Yazıcı Seçiniz!"));

            Phone.Answers.Add("Yazıcı 2");
            Phone.Tap("Click_Yazici");
            Bekle(() => VallavexAppL.Bluet.Name == "Yazıcı 2");
            // A new MdlYazici filled by Get must also carry the chosen printer, not only
            // VallavexAppL.Bluet.
            var kayitli = new MdlYazici();
            kayitli.Get();
            Assert.Equal(("Yazıcı 2", "66:77:88:99:AA:BB"), (kayitli.Name, kayitli.Address));

            Phone.Answers.Add("Yazıcı Seçimini Kaldır");
            Phone.Tap("Click_Yazici");
            Bekle(() => !VallavexAppL.Bluet.YaziciVarYok);
            kayitli = new MdlYazici();
            kayitli.Get();
            Assert.False(kayitli.YaziciVarYok);
        }

        [Fact]
        public void Menu_ServerTasarimGuncellemeCikisSorusuVeHesapDegistir()
        {
            Sunucu.GirisYap(klasor);
            void Sec(string secim)
            {
                Phone.Answers.Add(secim);
                Phone.Tap("Click_Menu");
            }

            Sec("Server Kontrolü Yap");
            Bekle(() => Phone.Toasts.Contains("Server Bağlantısı Kuruldu."));
            Sec("Tasarımları İndir");
            Bekle(() => Phone.Toasts.Contains("2 Tasarım Dosyası Cihazınıza İndirildi."));
            // Sorted because Directory.GetFiles gives no fixed order.
            Assert.Equal(new[] { "CikisFisi.frz", "GirisFisi.frz" }, Directory.GetFiles(VallavexAppL.FrzLocation).Select(Path.GetFileName).OrderBy(f => f));
            Sec("Son Güncellemeyi İndir");
            Bekle(() => Phone.Toasts.Any(t => t.StartsWith("Uygulamanız Dahili Depolama")));
            Assert.Single(Directory.GetFiles(klasor + "uygulamalarim", "*.apk"));
            Sec("Uygulamadan Çık");
            // The exit snackbar is only checked to be open with its choice; the next menu pick
            // follows without answering it.
            Bekle(() => Phone.OpenDialogs().Any(d => d.Kind == "snackbar" && d.Choices.Contains("Çıkış Yap")));
            Sec("Hesap Değiştir");
            Bekle(() => Phone.TopPage is LoginPage);
        }
    }
}
