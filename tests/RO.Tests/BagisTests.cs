using System;
using System.IO;
using System.Linq;
using PhoneHost;
using RO.Pages;
using Xunit;

namespace RO.Tests
{
    /// <summary>
    /// Jobs 5 and 6, donations: the in-kind and cash forms from their lists on MainPage, saved to the
    /// server stand-in, listed again, an in-kind one edited; the order of each form's checks; a pick
    /// from a shared picker handled once.
    /// </summary>
    [Collection("Telefon")]
    public class BagisTests : IDisposable
    {
        readonly string kok = Path.Combine(Path.GetTempPath(), "ro-bagis-" + Guid.NewGuid().ToString("N"));

        public BagisTests()
        {
            Directory.CreateDirectory(kok);
            // The pickers live on MainPage's statics; a new app process starts without them.
            MainPage.PBL = null; MainPage.PSL = null; MainPage.PPK = null; MainPage.PBT = null;
        }

        public void Dispose() => Directory.Delete(kok, true);

        internal static void Bekle(Func<bool> kosul) => Assert.True(Phone.RunUntil(kosul, TimeSpan.FromSeconds(10)), Phone.ScreenText());

        static bool Gorunur(string metin)
        {
            try { Phone.Find(metin); return true; }
            catch (ArgumentException) { return false; }
        }

        /// <summary>Opens a picker with its button and taps the row showing the text.</summary>
        static void Sec(string dugme, string satir)
        {
            var sayfa = Phone.TopPage;
            Phone.Tap(dugme);
            Bekle(() => Phone.TopPage != sayfa && Gorunur(satir));
            Phone.Tap(satir);
            Bekle(() => Phone.TopPage == sayfa);
        }

        /// <summary>Opens the stock picker from the form's list tab and enters the quantities (stock row, quantity).</summary>
        static void StokEkle(params (int satir, int miktar)[] stoklar)
        {
            var sayfa = Phone.TopPage;
            Phone.Tap("LİSTE");
            Phone.Tap("Click_Plus");
            Bekle(() => Phone.TopPage is PAGESTOK s && s.Data.Count > 0);
            foreach (var (satir, miktar) in stoklar)
            {
                Phone.Type("Miktar", miktar.ToString(), satir);
                Phone.Done();
            }
            Phone.Back();
            Bekle(() => Phone.TopPage == sayfa);
        }

        /// <summary>From the in-kind list: "+", a donor, a project, a note and the stock lines.</summary>
        internal static PAGEABAGISEDIT AyniBagisGir(string aciklama, params (int satir, int miktar)[] stoklar)
        {
            Phone.Tap("Click_Plus");
            Bekle(() => Phone.TopPage is PAGEABAGISEDIT);
            var form = (PAGEABAGISEDIT)Phone.TopPage;
            Sec("Click_Bagisci", "Işık Gıda Ltd. Şti.");
            Sec("Click_Proje", "PRJ01");
            Phone.Type("txtAciklama", aciklama);
            StokEkle(stoklar);
            return form;
        }

        /// <summary>Waits for the list to show the record with this note and gives it with its row number.</summary>
        internal static (VelvoRio.Models.m_te_fis_detay kayit, int satir) Listede(Func<VelvoRio.Models.m_te_fis_detay, bool> kosul)
        {
            Bekle(() => Phone.TopPage is PAGEBAGIS l && l.Data.Any(kosul));
            var liste = (PAGEBAGIS)Phone.TopPage;
            var kayit = liste.Data.First(kosul);
            return (kayit, liste.Data.IndexOf(kayit) + 1);
        }

        [Fact]
        public void AyniBagis_IkiStokSatiriylaKaydedilirToplamiylaListelenirVeDuzeltilir()
        {
            Sunucu.GirisYap(Path.Combine(kok, "tellavia") + "/");
            Phone.Tap("AYNİ BAĞIŞ");
            Bekle(() => Phone.TopPage is PAGEBAGIS);
            var aciklama = "ayni-" + Guid.NewGuid().ToString("N");

            // 2 x Pirinç 5 kg (150) + 3 x Ayçiçek Yağı 5 L (320)
            var form = AyniBagisGir(aciklama, (1, 2), (2, 3));
            Assert.Equal(2, form.Data.Count);
            Phone.Tap("KAYDET");

            var (kayit, satir) = Listede(x => x.aciklama == aciklama);
            Assert.Equal(1260, kayit.net_tutar);
            Assert.Equal("Işık Gıda Ltd. Şti.", kayit.cari_unvani);

            // A tap on the row opens the saved record with its lines and their total; 4 of the rice
            // instead of 2.
            Phone.Tap("Işık Gıda Ltd. Şti.", satir);
            Bekle(() => Phone.TopPage is PAGEABAGISEDIT f && f.Data.Count == 2);
            Assert.Equal(1260.0.ToString("N2"), ((Xamarin.Forms.Span)Phone.TopPage.FindByName("spanTutar")).Text);
            Phone.Tap("LİSTE");
            Phone.Type("Miktar", "4", 1);
            Phone.Done();
            Phone.Tap("KAYDET");

            var (duzeltilen, _) = Listede(x => x.aciklama == aciklama && x.net_tutar == 1560);
            Assert.Equal(kayit.fisno, duzeltilen.fisno);
        }

        [Fact]
        public void NakdiBagis_KaydedilirGetlistVeGetIleGeriGelir()
        {
            Sunucu.GirisYap(Path.Combine(kok, "tellavia") + "/");
            Phone.Tap("NAKDİ BAĞIŞ");
            Bekle(() => Phone.TopPage is PAGEBAGIS);
            Phone.Tap("Click_Plus");
            Bekle(() => Phone.TopPage is PAGENBAGISEDIT);
            var aciklama = "nakdi-" + Guid.NewGuid().ToString("N");
            var tutar = new Random().Next(1000, 9999);

            Sec("Click_Bagisci", "Zeynep Çelik");
            Sec("Click_Proje", "PRJ03");
            Sec("Click_BelgeTip", "MKB");
            Phone.Type("txtTutar", tutar.ToString());
            Phone.Type("txtAciklama", aciklama);
            Phone.Tap("KAYDET");

            // getlist: the header with the donor and the amount.
            var (kayit, satir) = Listede(x => x.net_tutar == tutar && x.cari_unvani == "Zeynep Çelik");
            Assert.Equal(3, kayit.carino);

            // get: the row opens the saved line in the form.
            Phone.Tap("Zeynep Çelik", satir);
            Bekle(() => Phone.TopPage is PAGENBAGISEDIT);
            var satirKaydi = ((PAGENBAGISEDIT)Phone.TopPage).Data;
            Assert.Equal(aciklama, satirKaydi.aciklama);
            Assert.Equal(tutar, satirKaydi.net_tutar);
            Assert.Equal((short)1, satirKaydi.belge_tip);
            Assert.Equal("3", satirKaydi.seri_kodu);
        }

        static void Kaydet(string mesaj)
        {
            var sayfa = Phone.TopPage;
            Phone.Toasts.Clear();
            Phone.Tap("KAYDET");
            Bekle(() => Phone.Toasts.Any());
            Assert.Equal(mesaj, Phone.Toasts.Last());
            Assert.Same(sayfa, Phone.TopPage);
        }

        [Fact]
        public void AyniBagis_KayitBagisciProjeUrunSirasiylaDenetlenir()
        {
            Sunucu.GirisYap(Path.Combine(kok, "tellavia") + "/");
            Phone.Tap("AYNİ BAĞIŞ");
            Bekle(() => Phone.TopPage is PAGEBAGIS);
            Phone.Tap("Click_Plus");
            Bekle(() => Phone.TopPage is PAGEABAGISEDIT);

            Kaydet("Bağışçı Seçiniz!");
            Sec("Click_Bagisci", "Mehmet Öztürk");
            Kaydet("Proje Kodu Seçiniz!");
            Sec("Click_Proje", "PRJ02");
            Kaydet("Ürün Seçiniz!");
        }

        [Fact]
        public void NakdiBagis_KayitBagisciProjeBelgeTipiTutarSirasiylaDenetlenir()
        {
            Sunucu.GirisYap(Path.Combine(kok, "tellavia") + "/");
            Phone.Tap("NAKDİ BAĞIŞ");
            Bekle(() => Phone.TopPage is PAGEBAGIS);
            Phone.Tap("Click_Plus");
            Bekle(() => Phone.TopPage is PAGENBAGISEDIT);

            Kaydet("Bağışçı Seçiniz!");
            Sec("Click_Bagisci", "Mehmet Öztürk");
            Kaydet("Proje Kodu Seçiniz!");
            Sec("Click_Proje", "PRJ02");
            Kaydet("Belge Tipi Seçiniz!");
            Sec("Click_BelgeTip", "TSL");
            Kaydet("Geçerli Bir Tutar Girişi Yapınız!");

            // A form closed with back no longer hears the shared pickers: the next form's pick is its own.
            var ilk = (PAGENBAGISEDIT)Phone.TopPage;
            Phone.Back();
            Bekle(() => Phone.TopPage is PAGEBAGIS);
            Phone.Tap("Click_Plus");
            Bekle(() => Phone.TopPage is PAGENBAGISEDIT f && f != ilk);
            Sec("Click_Proje", "PRJ01");
            Assert.Equal(("2", "1"), (ilk.Data.seri_kodu, ((PAGENBAGISEDIT)Phone.TopPage).Data.seri_kodu));
        }

        [Fact]
        public void AyniBagis_BaskaSecicilerAcildiktanSonraStokSecimiBirKezEklenir()
        {
            Sunucu.GirisYap(Path.Combine(kok, "tellavia") + "/");
            Phone.Tap("AYNİ BAĞIŞ");
            Bekle(() => Phone.TopPage is PAGEBAGIS);
            Phone.Tap("Click_Plus");
            Bekle(() => Phone.TopPage is PAGEABAGISEDIT);
            var form = (PAGEABAGISEDIT)Phone.TopPage;

            // The stock picker first, then two more pickers are created.
            StokEkle();
            Phone.Tap("DETAY");
            Sec("Click_Bagisci", "Mehmet Öztürk");
            Sec("Click_Proje", "PRJ01");
            StokEkle((3, 4));

            Assert.Single(form.Data);
            Assert.Equal(154, form.Data[0].btutar);

            // Closed with back, the form no longer hears the shared stock picker; the next form does.
            Phone.Back();
            Bekle(() => Phone.TopPage is PAGEBAGIS);
            Phone.Tap("Click_Plus");
            Bekle(() => Phone.TopPage is PAGEABAGISEDIT f && f != form);
            var ikinci = (PAGEABAGISEDIT)Phone.TopPage;
            StokEkle((1, 1));
            Assert.Single(form.Data);
            Assert.Single(ikinci.Data);
        }
    }
}
