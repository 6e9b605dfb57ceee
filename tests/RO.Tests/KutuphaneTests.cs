/*
 * Opens screens one at a time on the phone host, each test in a fresh temporary folder. Login
 * designs are reached through GirisAc, which does a demo setup and then makes a LoginPage of the
 * given design the main page. Other pages go through Ac, which starts an app whose main page is an
 * empty ContentPage and opens the page over it with OpenPage. Screen.Opened is hooked for the life
 * of each instance so links tapped on a page can be checked by what they opened.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microcharts;
using PhoneHost;
using VelvoRio;
using VelvoRio.Models;
using VelvoRio.Pages.Enums;
using VelvoRio.Pages.Kurulum;
using VelvoRio.Pages.Login;
using VelvoRio.Pages.PElements;
using VelvoRio.Views;
using Xamarin.Forms;
using Xunit;

namespace RO.Tests
{
    /// <summary>
    /// Job 11, the library's screens that RO never opens, each from its constructor on the phone: the login
    /// designs BALIK, KURYE and RAVIYONETICI behind a demo setup (so the licence check runs and the stand-in
    /// refuses it), KurulumMailHost, PAGENAMEVALUE, a VIEWCHART filled by CreateChart and PAGEENUMTYPE.
    /// </summary>
    [Collection("Telefon")]
    public class KutuphaneTests : IDisposable
    {
        readonly string kok = Path.Combine(Path.GetTempPath(), "ro-kutuphane-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Each entry is the kind of screen and the address it was given, joined by one space.
        /// </summary>
        readonly List<string> acilan = new();

        public KutuphaneTests()
        {
            Directory.CreateDirectory(kok);
            // Screen.Opened is static, so the handler is removed in Dispose to keep one test's
            // openings out of the next.
            Xamarin.Essentials.Screen.Opened += Acildi;
        }

        public void Dispose()
        {
            Xamarin.Essentials.Screen.Opened -= Acildi;
            Directory.Delete(kok, true);
        }

        void Acildi(string ne, string adres) => acilan.Add(ne + " " + adres);

        static void Bekle(Func<bool> kosul) => Assert.True(Phone.RunUntil(kosul, TimeSpan.FromSeconds(10)), Phone.ScreenText());

        // The demo setup (VallavexAppL.AktifSube, the licence file), then the design's LoginPage as the main page.
        LoginPage GirisAc(APPTYPE tasarim)
        {
            Sunucu.Baslat();
            Phone.StartApp(Path.Combine(kok, "tellavia"));
            Bekle(() => Phone.TopPage is KurulumPage_1);
            Phone.Tap("DEMO KURULUM");
            Bekle(() => Phone.TopPage is LoginPage);
            LoginPage sayfa = null;
            // The page is built and set inside Phone.Run so it happens on the app's loop; the
            // returned page is then used to attach handlers and read its parts.
            Phone.Run(() => Application.Current.MainPage = sayfa = new LoginPage(tasarim));
            return sayfa;
        }

        // A page opened as its callers open it, over the main page.
        static void Ac(string klasor, Page sayfa)
        {
            // The factory makes the app start on an empty ContentPage instead of the setup wizard,
            // so nothing needs to be saved first.
            Phone.StartApp(klasor, _ => new VallavexAppL { MainPage = new ContentPage() });
            Phone.Run(() => Application.Current.MainPage.OpenPage(sayfa));
            // Reference equality confirms it is this exact instance on top, not just one of the
            // same type.
            Bekle(() => Phone.TopPage == sayfa);
        }

        static void Lisans()
        {
            Bekle(() => Phone.Toasts.Contains("Lisansınız Bulunmamaktadır."));
            // Settle lets the loader and the rest of the refused attempt finish before the test
            // reads the page.
            Phone.Settle();
        }

        [Fact]
        public void GirisBalik_LisansReddedilirSifreGozuVeYenile()
        {
            bool girildi = false, yenilendi = false;
            var giris = GirisAc(APPTYPE.BALIK);
            giris.Login += (s, e) => girildi = true;
            giris.Refresh += (s, e) => yenilendi = true;

            Phone.Type("Kullanıcı Adı", "demo");
            Phone.Type("Şifre", "1234");
            Phone.Tap("GİRİŞ YAP");
            Lisans();
            // The licence refusal stops the attempt before the page's Login event.
            Assert.False(girildi);
            Assert.False(giris.FrameLoader.IsVisible);

            // Each tap flips IsPassword, so two taps bring the entry back to hidden.
            Phone.Tap("Click_Sifre");
            Assert.False(giris.pB.Entry_Sifre.IsPassword);
            Phone.Tap("Click_Sifre");
            Assert.True(giris.pB.Entry_Sifre.IsPassword);
            Phone.Tap("Click_Refresh");
            Assert.True(yenilendi);
        }

        [Fact]
        public void GirisKurye_BosAlanlarLisansSifreGozuVeBaglanti()
        {
            bool girildi = false;
            var giris = GirisAc(APPTYPE.KURYE);
            giris.Login += (s, e) => girildi = true;

            Phone.Tap("GİRİŞ YAP");
            Bekle(() => Phone.Toasts.Contains("Kullanıcı Adınızı Giriniz!"));
            Phone.Type("Kullanıcı Kodu", "demo");
            // Done on the user entry starts an attempt of its own, which is why the password
            // warning follows without a tap.
            Phone.Done();
            Bekle(() => Phone.Toasts.Contains("Şifrenizi Giriniz!"));
            Phone.Type("Şifre", "1234");
            Phone.Done();
            Lisans();
            Assert.False(girildi);
            Assert.False(Phone.LoaderShown);

            Phone.Tap("Click_Eye");
            Assert.False(giris.pK.Entry_Sifre.IsPassword);
            Phone.Tap("Click_Eye");
            Assert.True(giris.pK.Entry_Sifre.IsPassword);
            Phone.Tap("Bizi Takip Edin");
            // Exactly one opening is recorded, so the earlier taps opened nothing.
            Assert.Equal(new[] { "Browser https://www.valtano.com/" }, acilan);
        }

        [Fact]
        public void GirisYonetici_BosAlanlarLisansSifreGozuVeBaglantilar()
        {
            bool girildi = false;
            var giris = GirisAc(APPTYPE.RAVIYONETICI);
            giris.Login += (s, e) => girildi = true;

            Phone.Tap("Giriş Yap");
            Bekle(() => Phone.Toasts.Contains("Kullanıcı Adınızı Giriniz!"));
            Phone.Type("Kullanıcı Adı", "demo");
            Phone.Tap("Giriş Yap");
            Bekle(() => Phone.Toasts.Contains("Şifrenizi Giriniz!"));
            Phone.Type("Şifre", "1234");
            Phone.Done();
            Lisans();
            Assert.False(girildi);
            Assert.False(Phone.LoaderShown);

            Phone.Tap("clickSifreyiGoster");
            Assert.False(giris.pY.Entry_Sifre.IsPassword);
            Phone.Tap("clickSifreyiGoster");
            Assert.True(giris.pY.Entry_Sifre.IsPassword);
            // The four links are tapped in this order, and the list below must match it: three
            // browser addresses, then one phone number.
            foreach (var baglanti in new[] { "'dan Bizi Takip Edin", "İletişime Geçin", "Destek Alın", "Examplesoft" })
                Phone.Tap(baglanti);
            Assert.Equal(new[]
            {
                "Browser https://www.instagram.com/examplesoft/", "Browser https://api.whatsapp.com/send?phone=+905550000000",
                "PhoneDialer 05550000000", "Browser https://www.examplesoft.example/anasayfa"
            }, acilan);
        }

        [Fact]
        public void KurulumMailHost_SubeyiGosterirBosAlanUyarirAltiDegerleCompletedVerir()
        {
            var sube = new ClsSube { Host = "smtp.ornek.test", Adres = "bilgi@ornek.test", Sifre = "gizli", Port = "587", Parantezler = "[]", GonderimAraligi = "15" };
            var sayfa = new KurulumMailHost(sube);
            KurulumEventArgs kayit = null;
            sayfa.Completed += (s, e) => kayit = e;
            Ac(Path.Combine(kok, "mail"), sayfa);

            // Clearing one required field is enough to block the save.
            Phone.Type("Gönderim Aralığı", "");
            Phone.Tap("Kaydet ve Devam Et");
            Bekle(() => Phone.Toasts.Contains("Zorunlu Alanları Doldurunuz"));
            // No Completed is raised while a required field is empty.
            Assert.Null(kayit);

            Phone.Type("Host", "mail.ornek.test");
            Phone.Type("Gönderim Aralığı", "30");
            Phone.Tap("Kaydet ve Devam Et");
            // Host and interval take the new values; the other four come through unchanged from
            // the ClsSube given to the constructor.
            Assert.Equal(new[] { "mail.ornek.test", "bilgi@ornek.test", "gizli", "587", "[]", "30" },
                new[] { kayit.Host, kayit.Adres, kayit.Sifre, kayit.Port, kayit.Parantezler, kayit.GonderimAraligi });
        }

        [Fact]
        public void PageNameValue_RaporSatirlariniListelerCompletedVerir()
        {
            var rapor = new List<ClsRapor> { new() { Title = "Ocak", Total = 1250.5 }, new() { Title = "Şubat", Total = 980 } };
            var sayfa = new PAGENAMEVALUE(new ChartEntry[0], rapor, "Aylık Bağış");
            int tamam = 0;
            sayfa.Completed += (s, p) => tamam++;
            Ac(Path.Combine(kok, "rapor"), sayfa);

            // Labels in grid rows above 0 are grouped by row, giving one title and one formatted
            // total per report entry.
            var satirlar = Phone.Elements().Where(s => s.Row > 0 && s.Element is Label).GroupBy(s => s.Row)
                .Select(g => g.Select(s => ((Label)s.Element).Text).ToArray()).ToList();
            Assert.Equal(new[] { new[] { "Ocak", rapor[0].TotalN2 }, new[] { "Şubat", rapor[1].TotalN2 } }, satirlar);
            Assert.Equal("Aylık Bağış", sayfa.FindByName<Label>("lblTitle").Text);

            Phone.Back();
            // Back raises Completed once.
            Assert.Equal(1, tamam);
            var arka = ((Grid)sayfa.Content).Children.OfType<Frame>().First();
            // The page's first Frame carries a tap recognizer, and tapping it raises Completed a
            // second time.
            Phone.Run(() => arka.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(arka));
            Assert.Equal(2, tamam);
        }

        [Fact]
        public void CreateChart_HerChartTipGirdileriVeGrafigiKurarToplamIstenirse()
        {
            var rapor = new List<ClsRapor> { new() { Title = "Ocak", Total = 1250.6 }, new() { Title = "Şubat", Total = 980.25 } };
            var grafik = new VIEWCHART();
            Phone.StartApp(Path.Combine(kok, "grafik"), _ => new VallavexAppL { MainPage = new ContentPage { Content = grafik } });
            var turler = new Dictionary<ChartTip, Type>
            {
                [ChartTip.Pie] = typeof(PieChart), [ChartTip.Line] = typeof(LineChart), [ChartTip.Bar] = typeof(BarChart),
                [ChartTip.Donut] = typeof(DonutChart), [ChartTip.Point] = typeof(PointChart), [ChartTip.Radar] = typeof(RadarChart),
                [ChartTip.Radial] = typeof(RadialGaugeChart)
            };
            foreach (var (tip, tur) in turler)
            {
                // Only Bar is asked for the total, so TotalVisible is checked both true and false
                // within the loop.
                var toplam = tip == ChartTip.Bar;
                Phone.Run(() => Application.Current.MainPage.CreateChart(grafik, "Bağışlar", rapor, toplam, tip));

                Assert.IsType(tur, grafik.chartView.Chart);
                // The chart holds the view's own entry list, not a copy.
                Assert.Same(grafik.ChartListe, grafik.chartView.Chart.Entries);
                // Value is the total rounded to a float (1250.6 gives 1251, 980.25 gives 980);
                // ValueLabel keeps two decimals.
                Assert.Equal(new[] { ("Ocak", 1250.6.ToString("N2"), 1251f), ("Şubat", 980.25.ToString("N2"), 980f) },
                    grafik.ChartListe.Select(g => (g.Label, g.ValueLabel, g.Value)));
                // Total is the sum of the totals in N2: 1250.6 + 980.25 = 2230.85.
                Assert.Equal(("Bağışlar", toplam, (1250.6 + 980.25).ToString("N2")), (grafik.Title, grafik.TotalVisible, grafik.Total));
            }
        }

        [Fact]
        public void PageEnumType_SatirSecilinceAnahtariVerirGeriOkuKapatir()
        {
            var sayfa = new PAGEENUMTYPE { EnumType = EnumType.Durum };
            var secilen = new List<int>();
            sayfa.Select += (s, n) => secilen.Add(n);
            Ac(Path.Combine(kok, "enum"), sayfa);
            // The rows are added after the page is open, on the app's loop.
            Phone.Run(() => { sayfa.Data.Add(new(7, "Aktif")); sayfa.Data.Add(new(12, "Pasif")); });

            Phone.Tap("Pasif", 2);
            // Select hands back the row's key, 12, not its position in the list.
            Assert.Equal(new[] { 12 }, secilen);

            Phone.Tap("ClickBackButton");
            // The page sits on the modal stack, so the back button has closed it once the stack is
            // empty.
            Bekle(() => Phone.ModalStack.Count == 0);
        }
    }
}
