/*
 * Drives the login flow on the phone host, and each test instance gets its own temporary folder.
 * The first test goes from a demo setup through three refused taps and their warnings, then uses
 * Phone.Login to reach the main page. It then restarts on the same folder, where admin/admin leads
 * back to setup and an online setup returns to a login page holding the last user. The other two
 * tests log in with Sunucu.GirisYap, then call ManagerLogin and LisansKontrol directly inside
 * Phone.Run.
 */
using System;
using System.IO;
using PhoneHost;
using RO.Provider;
using VelvoRio;
using VelvoRio.Pages.Kurulum;
using VelvoRio.Pages.Login;
using Xunit;

namespace RO.Tests
{
    /// <summary>
    /// Job 2, login: the page's empty-field warnings and the licence check (the stand-in refuses); behind it
    /// App.OpenLoginPage's checks against the service, admin/admin reopening setup and the last user remembered.
    /// </summary>
    [Collection("Telefon")]
    public class GirisTests : IDisposable
    {
        /// <summary>
        /// The folder ends in a slash because the app builds its file paths by appending names to
        /// it.
        /// </summary>
        readonly string klasor = Path.Combine(Path.GetTempPath(), "ro-giris-" + Guid.NewGuid().ToString("N"), "tellavia") + "/";

        /// <summary>
        /// TrimEnd drops the slash so GetDirectoryName returns the unique parent, and the whole
        /// test folder is removed, not just the inner one.
        /// </summary>
        public void Dispose() => Directory.Delete(Path.GetDirectoryName(klasor.TrimEnd('/')), true);

        /// <summary>
        /// On timeout the assertion message is the current screen text, which shows the page the
        /// app was stuck on.
        /// </summary>
        static void Bekle(Func<bool> kosul) => Assert.True(Phone.RunUntil(kosul, TimeSpan.FromSeconds(10)), Phone.ScreenText());

        [Fact]
        public void Giris_BosAlanlarLisansReddiArkasindaGirisAdminKurulumVeSonKullanici()
        {
            Sunucu.Baslat();
            Phone.StartApp(klasor);
            Bekle(() => Phone.TopPage is KurulumPage_1);
            Phone.Tap("DEMO KURULUM");
            Bekle(() => Phone.TopPage is LoginPage);

            Phone.Type("Kullanıcı Kodu", "");
            Phone.Tap("GİRİŞ YAP");
            Phone.Type("Kullanıcı Kodu", "ayse");
            Phone.Type("Şifre", "");
            Phone.Tap("GİRİŞ YAP");
            Phone.Type("Şifre", "1234");
            Phone.Tap("GİRİŞ YAP");
            // The three taps each fail for a different reason: empty user, empty password, and
            // then the licence check with both fields filled.
            Bekle(() => Phone.Toasts.Count == 3);
            Assert.Equal(new[] { "Kullanıcı Adınızı Giriniz!", "Şifrenizi Giriniz!", "Lisansınız Bulunmamaktadır." }, Phone.Toasts);
            Assert.IsType<LoginPage>(Phone.TopPage);

            // Phone.Login raises the page's Login past the refused licence, the same way
            // Sunucu.GirisYap does.
            Phone.Login();
            Bekle(() => Phone.TopPage is MainPage);
            Assert.Equal("ayse", App.AktifKullanici.kodu);

            // Started again: the setup is there, so the login page; admin/admin reopens setup, and after a
            // setup that is not the demo the login page offers the last user.
            Phone.StartApp(klasor);
            Bekle(() => Phone.TopPage is LoginPage);
            Phone.Type("Kullanıcı Kodu", "admin");
            Phone.Type("Şifre", "admin");
            Phone.Login();
            Bekle(() => Phone.TopPage is KurulumPage_1);
            Phone.Tap("ONLİNE KURULUM");
            Bekle(() => Phone.TopPage is KurulumOnline);
            Phone.Type("txtPosNo", "1");
            Phone.Type("txtFirmaKodu", "ornek");
            Phone.Tap("Kurulumu Tamamla");
            Bekle(() => Phone.TopPage is LoginPage);
            var giris = ((LoginPage)Phone.TopPage).pO;
            // Only the user code is remembered; the password field comes back empty.
            Assert.Equal(("ayse", ""), (giris.KullaniciAdi, giris.Sifre));
        }

        [Fact]
        public void ManagerLogin_KullaniciBulurYanlisSifreyiReddederSonGirisKalir()
        {
            Sunucu.GirisYap(klasor, "ayse", "1234");
            Assert.Equal(("Ayşe", "Yılmaz"), (App.AktifKullanici.adi, App.AktifKullanici.soyadi));

            Phone.Run(async () =>
            {
                // ManagerLogin is built with a null user and the saved branch.
                var manager = new ManagerLogin(null, VallavexAppL.AktifSube);
                Assert.Null(await manager.Get("demo", "yanlis"));
                Assert.False(manager.IsSuccess);
                Assert.Equal("Kullanıcı Kodu veya Şifre hatalı.", manager.Message);
                // A failed attempt does not overwrite the last successful login.
                Assert.Equal("ayse", manager.SonGiris().kodu);
            });
        }

        [Fact]
        public void LisansKontrol_LisansDosyasiKurulumlaTutmazsaTutarsizlik()
        {
            Sunucu.GirisYap(klasor);

            // Any content that differs from the setup's number makes LisansKontrol return false
            // with the inconsistency message.
            File.WriteAllText(VallavexAppL.LisansPath, "baska-bir-cihaz");
            Assert.Equal(Tuple.Create(false, "Lisans Dosyalarınızda Tutarsızlıklar Bulundu."), Phone.Run(() => VallavexAppL.LisansKontrol("demo")));
        }
    }
}
