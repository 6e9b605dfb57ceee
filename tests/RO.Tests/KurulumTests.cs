/*
 * Runs the first-start setup on the phone host, each test in a fresh folder under the temp path. A
 * missing setup opens KurulumPage_1, and the demo, standard and online paths each end on
 * LoginPage. After each path the test reads the saved ClsSube row back from the settings database
 * and compares it with what was typed or sent back by the server. A path that cannot be created
 * shows Page_Err, which retries on tap until the folder can be made.
 */
using System;
using System.IO;
using System.Linq;
using PhoneHost;
using SQLite;
using VelvoRio;
using VelvoRio.Models;
using VelvoRio.Pages.Kurulum;
using VelvoRio.Pages.Login;
using VelvoRio.Pages.PElements;
using Xunit;

namespace RO.Tests
{
    /// <summary>Tests that run the app on the phone stand-in share its one main loop, so they never run in parallel.</summary>
    [CollectionDefinition("Telefon", DisableParallelization = true)]
    public class TelefonKoleksiyonu { }

    /// <summary>
    /// Job 1, first start: RO.App on a fresh folder opens the setup wizard; the demo setup is saved in the
    /// settings DB and leads to the login page; a folder that can't be written gives Page_Err until it can.
    /// </summary>
    [Collection("Telefon")]
    public class KurulumTests : IDisposable
    {
        /// <summary>
        /// A unique root per instance keeps the tests' databases and licence files apart.
        /// </summary>
        readonly string kok = Path.Combine(Path.GetTempPath(), "ro-kurulum-" + Guid.NewGuid().ToString("N"));

        public KurulumTests() => Directory.CreateDirectory(kok);

        public void Dispose() => Directory.Delete(kok, true);

        static void Bekle(Func<bool> kosul) => Assert.True(Phone.RunUntil(kosul, TimeSpan.FromSeconds(10)), Phone.ScreenText());

        [Fact]
        public void IlkAcilis_KurulumPage1Acilir()
        {
            // The licence file is written at start, before any setup is chosen.
            Phone.StartApp(Path.Combine(kok, "tellavia"));

            Bekle(() => Phone.TopPage is KurulumPage_1);
            Assert.Empty(Phone.ModalStack);
            Assert.True(File.Exists(Path.Combine(kok, "tellavia", "tellavia.lisans")));
        }

        [Fact]
        public void DemoKurulum_ClsSubeKaydedilirVeLoginPageDemoIleDolar()
        {
            var klasor = Path.Combine(kok, "tellavia") + "/";
            Phone.StartApp(klasor);
            Bekle(() => Phone.TopPage is KurulumPage_1);

            Phone.Tap("DEMO KURULUM");
            Bekle(() => Phone.TopPage is LoginPage);

            // The setup is stored as a single ClsSube row in this SQLite file inside the app
            // folder.
            using (var db = new SQLiteConnection(klasor + "tellavia-ayar.vallavex"))
            {
                var sube = db.Table<ClsSube>().Single();
                Assert.Equal(1, sube.Durum);
                Assert.Equal("demo", sube.FirmaKodu);
                Assert.Equal("Örnek Firma", sube.FirmaAdi);
                Assert.Equal(VallavexAppL.DemoSunucuIP, sube.IP);
                Assert.Equal(VallavexAppL.DemoSunucuPort, sube.Port);
                Assert.Equal("0", sube.PosNo);
                // The setup number is the licence file's text, which ties the setup to the file
                // written at start.
                Assert.Equal(File.ReadAllText(klasor + "tellavia.lisans"), sube.KurulumNumarasi);
            }
            var giris = ((LoginPage)Phone.TopPage).pO;
            Assert.Equal("demo", giris.KullaniciAdi);
            Assert.Equal("demo", giris.Sifre);
        }

        /// <summary>
        /// Single throws unless exactly one row was saved, so a second save would fail the test
        /// here.
        /// </summary>
        static ClsSube KayitliSube(string klasor)
        {
            using var db = new SQLiteConnection(klasor + "tellavia-ayar.vallavex");
            return db.Table<ClsSube>().Single();
        }

        [Fact]
        public void StandartKurulum_Sayfa2Ve3KaydedilirLoginPageAcilir()
        {
            var klasor = Path.Combine(kok, "tellavia") + "/";
            Phone.StartApp(klasor);
            Bekle(() => Phone.TopPage is KurulumPage_1);

            Phone.Tap("STANDART KURULUM");
            Bekle(() => Phone.TopPage is KurulumPage_2);
            Phone.Type("txtFirmaAdi", "Deneme Derneği");
            Phone.Type("txtFirmaKodu", "deneme");
            Phone.Tap("Kaydet ve Devam Et");
            Bekle(() => Phone.TopPage is KurulumPage_3);
            Phone.Type("txtIPAdresi", "localhost");
            Phone.Type("txtPort", "5081");
            Phone.Type("txtPosNo", "2");
            Phone.Tap("Kurulumu Tamamla");
            Bekle(() => Phone.TopPage is LoginPage);

            var sube = KayitliSube(klasor);
            // Each value typed on pages 2 and 3 is stored as text, the port and POS number
            // included.
            Assert.Equal(("Deneme Derneği", "deneme", "localhost", "5081", "2"), (sube.FirmaAdi, sube.FirmaKodu, sube.IP, sube.Port, sube.PosNo));
            Assert.Equal(File.ReadAllText(klasor + "tellavia.lisans"), sube.KurulumNumarasi);
        }

        [Fact]
        public void OnlineKurulum_BilinmeyenKodUyarirOrnekKoduLoginPageAcar()
        {
            // Only the online path talks to the server, so only this test starts it.
            Sunucu.Baslat();
            var klasor = Path.Combine(kok, "tellavia") + "/";
            Phone.StartApp(klasor);
            Bekle(() => Phone.TopPage is KurulumPage_1);

            Phone.Tap("ONLİNE KURULUM");
            Bekle(() => Phone.TopPage is KurulumOnline);
            Phone.Type("txtPosNo", "1");
            Phone.Type("txtFirmaKodu", "yok");
            Phone.Tap("Kurulumu Tamamla");
            // An unknown company code leaves the user on KurulumOnline and saves nothing.
            Bekle(() => Phone.Toasts.Contains("Firma Kodu Bulunamadı."));
            Assert.IsType<KurulumOnline>(Phone.TopPage);

            Phone.Type("txtFirmaKodu", "ornek");
            Phone.Tap("Kurulumu Tamamla");
            Bekle(() => Phone.TopPage is LoginPage);
            var sube = KayitliSube(klasor);
            // The company name comes from the server. IP and port are those the app used to reach
            // it: localhost and the port of Phone.Server.
            Assert.Equal(("Örnek Yardım Derneği", "ornek", "localhost", new Uri(Phone.Server).Port.ToString(), "1"), (sube.FirmaAdi, sube.FirmaKodu, sube.IP, sube.Port, sube.PosNo));
        }

        [Fact]
        public void YazilamayanKlasor_PageErrVerirIzinGelinceKurulumaGecer()
        {
            // As root a chmod'ed folder can still be written; a folder under a regular file cannot.
            var engel = Path.Combine(kok, "engel");
            // An empty regular file at this path means nothing can be created below it.
            File.WriteAllText(engel, "");
            Phone.StartApp(Path.Combine(engel, "tellavia"));
            Bekle(() => Phone.TopPage is Page_Err);

            Phone.Tap("Tekrar Kontrol Et");
            // StartsWith allows for text that may follow the warning.
            Bekle(() => Phone.Toasts.Any(t => t.StartsWith("Uygulamaya Dosya Yazma İzni Veriniz.")));
            Assert.IsType<Page_Err>(Phone.TopPage);

            // Removing the file lets the next check create the folder and move on to setup.
            File.Delete(engel);
            Phone.Tap("Tekrar Kontrol Et");
            Bekle(() => Phone.TopPage is KurulumPage_1);
        }
    }
}
