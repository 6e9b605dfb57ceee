/*
 * Runs the in-kind and cash aid forms on the phone host against the server, each test logged in on
 * a fresh demo setup. FormAc goes from a main page button, or the open list, through the TC page
 * to the form for that number. Sec opens a picker from the form, taps a row and waits to be back
 * on the same form. Saves are checked three ways: in the aid list, in the receipt file named after
 * the printer, and by reading the person back with ManagerKisi.
 */
using System;
using System.IO;
using System.Linq;
using PhoneHost;
using RO.Pages;
using RO.Provider;
using VelvoRio;
using Xunit;

namespace RO.Tests
{
    /// <summary>
    /// Jobs 7 and 8, in-kind and cash aid: the TC page, the person found or new, the address pickers, the
    /// project and document-type pickers, stock lines, the save, the list and the receipt; then the rules they rest on.
    /// </summary>
    [Collection("Telefon")]
    public class YardimTests : IDisposable
    {
        readonly string klasor = Path.Combine(Path.GetTempPath(), "ro-yardim-" + Guid.NewGuid().ToString("N"), "tellavia") + "/";
        /// <summary>
        /// One static generator for all tests, so TC numbers made in quick succession don't repeat
        /// a seed.
        /// </summary>
        static readonly Random rastgele = new Random();

        public YardimTests()
        {
            // A new process starts with MainPage's shared pickers empty.
            MainPage.PBL = null; MainPage.PSL = null; MainPage.PBT = null; MainPage.PPK = null;
        }

        public void Dispose()
        {
            // The printer list is shared, so the one added by the cash aid test is removed before
            // the next test.
            Phone.Printers.Clear();
            Directory.Delete(Path.GetDirectoryName(klasor.TrimEnd('/')), true);
        }

        /// <summary>
        /// A 15 second wait, longer than the other files' 10, since these steps include server
        /// calls.
        /// </summary>
        static void Bekle(Func<bool> kosul) => Assert.True(Phone.RunUntil(kosul, TimeSpan.FromSeconds(15)), Phone.ScreenText());

        static void Dokun(string anahtar, int satir = 0)
        {
            Phone.Tap(anahtar, satir);
            // The short settle after each tap lets the tap's page change or server call begin
            // before the next wait.
            Phone.Settle(200);
        }

        /// <summary>
        /// 11 characters: the length the TC page accepts, while the 10-digit number below is
        /// refused. A fresh number each run makes the person most likely unknown to the server.
        /// </summary>
        static string YeniTc() => "9" + string.Concat(Enumerable.Range(0, 10).Select(_ => rastgele.Next(10)));

        static void UyariBekle(string mesaj) => Bekle(() => Phone.Toasts.Contains(mesaj));

        /// <summary>The aid list of the main page's button (none: the list is open), its plus, the TC typed and Next: the form for that person.</summary>
        static T FormAc<T>(string dugme, string tc) where T : class
        {
            if (dugme != null) Dokun(dugme);
            // With a null button the list must already be on top.
            Bekle(() => Phone.TopPage is PAGEBAGIS);
            Dokun("Click_Plus");
            Bekle(() => Phone.TopPage is PAGETCKIMLIKKONTROL);
            Phone.Type("txtTC", tc);
            Dokun("Clicked_Next");
            Bekle(() => Phone.TopPage is T);
            return Phone.TopPage as T;
        }

        /// <summary>Opens an address or definition picker and picks the row showing the text.</summary>
        static void Sec(string dugme, string satir)
        {
            var form = Phone.TopPage;
            Dokun(dugme);
            // The loader must be gone too, or the row list may not yet be filled.
            Bekle(() => Phone.TopPage != form && !Phone.LoaderShown);
            Dokun(satir);
            Bekle(() => Phone.TopPage == form);
        }

        [Fact]
        public void AyniYardim_IkiStokSatiriVeAdresleKaydedilirListedeToplamiylaGorunur()
        {
            var tc = YeniTc();
            Sunucu.GirisYap(klasor);
            var form = FormAc<PAGEAYARDIMEDIT>("AYNİ YARDIM", tc);
            Phone.Type("txtAdi", "Ayşe");
            Phone.Type("txtSoyadi", "Arslan");
            Sec("Click_Il", "Ankara");
            Sec("Click_Ilce", "Çankaya");
            Sec("Click_Semt", "Kızılay");
            Sec("Click_Mahalle", "Kocatepe Mah.");
            Phone.Type("txtBNedeni", "Gıda");
            Dokun("LİSTE");
            Dokun("Click_Plus");
            Bekle(() => Phone.TopPage is PAGESTOK stok && stok.Data.Count > 0);
            // Quantities go to rows 1, 3 and again 1, so the first stock is entered twice.
            foreach (var (satir, miktar) in new[] { (1, "2"), (3, "5"), (1, "1") })
            {
                Phone.Type("Miktar", miktar, satir);
                Phone.Done();
                Phone.Settle(200);
            }
            Phone.Back();
            Bekle(() => Phone.TopPage == form);
            // STK001 picked twice is one line of 3: each pick is handled once.
            Assert.Equal(new[] { ("STK001", 3.0), ("STK003", 5.0) }, form.Data.Select(s => (s.stok_kodu, (double)s.miktar)));
            Assert.DoesNotContain("Miktar Giriniz!", Phone.Toasts);
            Dokun("KAYDET");

            Bekle(() => Phone.TopPage is PAGEBAGIS liste && liste.Data.Any(f => f.satir_not == tc));
            // The saved total is quantity times line amount: 3 x 175 + 5 x 42.75 = 525 + 213.75 =
            // 738.75.
            Assert.Equal(3 * 175 + 5 * 42.75, ((PAGEBAGIS)Phone.TopPage).Data.Single(f => f.satir_not == tc).net_tutar);
            // The person is read back from the server by TC, which shows the form also saved the
            // name and address.
            var kisi = Phone.Run(() => new ManagerKisi(App.AktifKullanici, VallavexAppL.AktifSube).Get(tc));
            Assert.Equal(("Ayşe", "Arslan"), (kisi.Kisi.adi, kisi.Kisi.soyadi));
            Assert.Equal(("Ankara", "Çankaya", "Kızılay", "Kocatepe Mah."), (kisi.IRAdres.il, kisi.IRAdres.ilce, kisi.IRAdres.semt, kisi.IRAdres.mahalle));
        }

        [Fact]
        public void NakdiYardim_YeniTcIleKaydedilirFisiYazdirilirKisisiGetkisiIleBulunur()
        {
            var tc = YeniTc();
            Phone.Printers.Add(("Yazıcı 1", "00:11:22:33:44:55"));
            Sunucu.GirisYap(klasor);
            // Phone.Pick names the menu choice before the tap, so the menu tap downloads the
            // designs.
            Phone.Pick("Tasarımları İndir");
            Dokun("Click_Menu");
            Bekle(() => Phone.Toasts.Any(t => t.EndsWith("Tasarım Dosyası Cihazınıza İndirildi.")));
            Phone.Pick("Yazıcı 1");
            Dokun("Click_Yazici");
            // The printer must be connected before saving, or the receipt is not printed.
            Bekle(() => VallavexAppL.Bluet.YaziciVarYok);

            var form = FormAc<PAGEYARDIMEDIT>("NAKDİ YARDIM", tc);
            Phone.Type("txtAdi", "Veli");
            Phone.Type("txtSoyadi", "Demir");
            Sec("Click_Il", "İzmir");
            Sec("Click_Ilce", "Konak");
            Phone.Type("txtBNedeni", "Kira yardımı");
            Dokun("YARDIM");
            Sec("Click_Proje", "Gıda Yardımı Projesi");
            Sec("Click_BelgeTip", "Teslim Tutanağı");
            Phone.Type("txtTutar", "250");
            Dokun("KAYDET");

            Bekle(() => Phone.TopPage is PAGEBAGIS liste && liste.Data.Any(f => f.cari_kodu == tc));
            var fis = ((PAGEBAGIS)Phone.TopPage).Data.Single(f => f.cari_kodu == tc);
            // cari_unvani is the first and last name joined by a space, and fis_not holds the
            // project's name.
            Assert.Equal((250.0, "Veli Demir", "Gıda Yardımı Projesi"), ((double)fis.net_tutar, fis.cari_unvani, fis.fis_not));
            Assert.Contains("Yazdırma Tamamlandı.", Phone.Toasts);
            // The printed receipt ends up in a text file named after the printer's address in the
            // app folder.
            Assert.Contains("Veli Demir", File.ReadAllText(klasor + "00:11:22:33:44:55.txt"));
            var kisi = Phone.Run(() => new ManagerKisi(App.AktifKullanici, VallavexAppL.AktifSube).Get(tc));
            Assert.Equal(("Veli", "Demir", "İzmir", "Konak"), (kisi.Kisi.adi, kisi.Kisi.soyadi, kisi.IRAdres.il, kisi.IRAdres.ilce));
        }

        [Fact]
        public void TcKontrolu_BosVe10HaneReddedilirKayitliKisininFormuDoluAcilir()
        {
            Sunucu.GirisYap(klasor);
            Dokun("NAKDİ YARDIM");
            Bekle(() => Phone.TopPage is PAGEBAGIS);
            Dokun("Click_Plus");
            Bekle(() => Phone.TopPage is PAGETCKIMLIKKONTROL);
            Dokun("Clicked_Next");
            UyariBekle("TC kimlik numarası giriniz !");
            Phone.Type("txtTC", "1234567890");
            Dokun("Clicked_Next");
            UyariBekle("Geçerli bir TC kimlik numarası giriniz !");
            Assert.IsType<PAGETCKIMLIKKONTROL>(Phone.TopPage);

            Phone.Type("txtTC", "12345678901");
            Dokun("Clicked_Next");
            Bekle(() => Phone.TopPage is PAGEYARDIMEDIT);
            var form = (PAGEYARDIMEDIT)Phone.TopPage;
            // An 11-digit number already on record opens the form with that person loaded.
            Assert.Equal(("12345678901", "Ali", "Kaya", 1), (form.Kisi.tc_kimlikno, form.Kisi.adi, form.Kisi.soyadi, form.Kisi.kisino));
            // For a person on record, typing into the name entry throws.
            Assert.Throws<InvalidOperationException>(() => Phone.Type("txtAdi", "Veli"));
        }

        [Fact]
        public void NakdiYardimKaydi_EksikleriSirayla_AdSoyadNedenProjeBelgeTutar()
        {
            Sunucu.GirisYap(klasor);
            FormAc<PAGEYARDIMEDIT>("NAKDİ YARDIM", YeniTc());
            Action[] duzelt =
            {
                () => Phone.Type("txtAdi", "Veli"),
                () => Phone.Type("txtSoyadi", "Demir"),
                () => Phone.Type("txtBNedeni", "Kira"),
                () => { Dokun("YARDIM"); Sec("Click_Proje", "Gıda Yardımı Projesi"); },
                () => Sec("Click_BelgeTip", "Bağış Makbuzu"),
            };
            var mesajlar = new[] { "Kişi Adını Giriniz!", "Kişi Soyadını Giriniz!", "Başvuru Nedenini Giriniz!", "Proje Kodu Seçiniz!", "Belge Tipi Seçiniz!", "Geçerli Bir Tutar Girişi Yapınız!" };
            // Each pass clears the warnings, saves and expects the next missing field, then fills
            // it. The last warning has no fix, so the loop ends on it.
            for (int i = 0; i < mesajlar.Length; i++)
            {
                Phone.Toasts.Clear();
                Dokun("KAYDET");
                UyariBekle(mesajlar[i]);
                Assert.IsType<PAGEYARDIMEDIT>(Phone.TopPage);
                if (i < duzelt.Length) duzelt[i]();
            }
        }

        [Fact]
        public void AyniYardimKaydi_EksikleriSirayla_AdSoyadNedenUrun()
        {
            Sunucu.GirisYap(klasor);
            FormAc<PAGEAYARDIMEDIT>("AYNİ YARDIM", YeniTc());
            Action[] duzelt = { () => Phone.Type("txtAdi", "Ayşe"), () => Phone.Type("txtSoyadi", "Arslan"), () => Phone.Type("txtBNedeni", "Gıda") };
            // The product check comes last, after name, surname and reason.
            var mesajlar = new[] { "Kişi Adını Giriniz!", "Kişi Soyadını Giriniz!", "Başvuru Nedenini Giriniz!", "Ürün Seçiniz!" };
            for (int i = 0; i < mesajlar.Length; i++)
            {
                Phone.Toasts.Clear();
                Dokun("KAYDET");
                UyariBekle(mesajlar[i]);
                Assert.IsType<PAGEAYARDIMEDIT>(Phone.TopPage);
                if (i < duzelt.Length) duzelt[i]();
            }
        }

        [Fact]
        public void AdresSecimi_IkinciFormdaVeBaskaIldeCalisir_Ilceler20Sayfalanir()
        {
            Sunucu.GirisYap(klasor);
            var ilk = FormAc<PAGEYARDIMEDIT>("NAKDİ YARDIM", YeniTc());
            Sec("Click_Il", "İstanbul");
            Dokun("Click_Ilce");
            // The district list loads 20 at a time, and a scroll brings it to 39.
            Bekle(() => Phone.TopPage is PAGEADRES ilce && ilce.Data.Count == 20);
            Phone.Scroll();
            Bekle(() => ((PAGEADRES)Phone.TopPage).Data.Count == 39);
            Dokun("Üsküdar");
            Bekle(() => Phone.TopPage == ilk);
            Assert.Equal("Üsküdar", ilk.Adres.ilce);
            Sec("Click_Il", "Ankara");
            Dokun("Click_Ilce");
            Bekle(() => Phone.TopPage is PAGEADRES ilce && !Phone.LoaderShown);
            // After the province changes, the district list holds only that province's districts.
            Assert.Equal(new[] { "Çankaya", "Keçiören", "Yenimahalle" }, ((PAGEADRES)Phone.TopPage).Data.Select(a => a.aciklama));
            Phone.Back();
            // Two backs close the district picker and then the form, leaving the TC page.
            Phone.Back();
            Phone.Settle(300);

            // A second form of the same session: its picks fill its own entries.
            Dokun("Geri Dön");
            Bekle(() => Phone.TopPage is PAGEBAGIS);
            var ikinci = FormAc<PAGEYARDIMEDIT>(null, YeniTc());
            Sec("Click_Il", "İzmir");
            Sec("Click_Ilce", "Bornova");
            // The second form's picks land in its own address.
            Assert.Equal(("İzmir", "Bornova"), (ikinci.Adres.il, ikinci.Adres.ilce));
        }

        [Fact]
        public void ProjeVeBelgeSecimi_HerSecimBirKezIslenir_Projeler20Sayfalanir()
        {
            Sunucu.GirisYap(klasor);
            var form = FormAc<PAGEYARDIMEDIT>("NAKDİ YARDIM", YeniTc());
            Dokun("YARDIM");
            Dokun("Click_Proje");
            // The project list also loads 20 at a time; one scroll brings it to 25.
            Bekle(() => Phone.TopPage is PAGETANIM proje && proje.Data.Count == 20);
            Phone.Scroll();
            Bekle(() => ((PAGETANIM)Phone.TopPage).Data.Count == 25);
            Phone.Pull();
            // A pull reloads from the first page, so the list goes back to 20 and another scroll
            // reaches 25 again.
            Bekle(() => ((PAGETANIM)Phone.TopPage).Data.Count == 20 && !((PAGETANIM)Phone.TopPage).IsBusy);
            Phone.Scroll();
            Bekle(() => ((PAGETANIM)Phone.TopPage).Data.Count == 25);
            Dokun("PRJ25");
            Bekle(() => Phone.TopPage == form);
            Sec("Click_BelgeTip", "Teslim Tutanağı");

            // The document type leaves the project name.
            Assert.Equal(("25", "Spor Malzemesi Projesi", (short?)2), (form.Data.seri_kodu, form.Data.fis_not, form.Data.belge_tip));

            // A second form, opened while the pickers exist, gets its own picks.
            Phone.Back();
            Bekle(() => Phone.TopPage is PAGETCKIMLIKKONTROL);
            Dokun("Geri Dön");
            Bekle(() => Phone.TopPage is PAGEBAGIS);
            var ikinci = FormAc<PAGEYARDIMEDIT>(null, YeniTc());
            Dokun("YARDIM");
            Sec("Click_Proje", "PRJ02");
            Sec("Click_BelgeTip", "Teslim Tutanağı");
            Assert.Equal(("2", "Kışlık Giyim Projesi", (short?)2), (ikinci.Data.seri_kodu, ikinci.Data.fis_not, ikinci.Data.belge_tip));
            // The first form, closed with back, heard none of them.
            Assert.Equal(("25", "Spor Malzemesi Projesi"), (form.Data.seri_kodu, form.Data.fis_not));
        }
    }
}
