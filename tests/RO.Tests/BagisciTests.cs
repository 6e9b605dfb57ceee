/*
 * The tests drive the donor list page through the Phone host after a login into a temporary
 * folder. The constructor resets MainPage.PBL, and Dispose deletes the folder. The first test
 * covers search, the empty-title check, a new donor with phone, address and USD currency found
 * again by scrolling, and a fresh web password for each blank donor. The second test compares the
 * paged list with the full list read straight from ManagerCari: 20 rows at first, up to 20 more on
 * each scroll, and back to 20 after a pull.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using PhoneHost;
using RO.Pages;
using RO.Provider;
using VelvoRio;
using VelvoRio.Models;
using Xunit;

namespace RO.Tests
{
    /// <summary>Job 9, donors: the list with its search and paging by 20, a new donor with address and currency saved.</summary>
    [Collection("Telefon")]
    public class BagisciTests : IDisposable
    {
        readonly string klasor = Path.Combine(Path.GetTempPath(), "ro-bagisci-" + Guid.NewGuid().ToString("N"), "tellavia") + "/";

        public BagisciTests()
        {
            // A new process starts with MainPage's shared donor list empty.
            MainPage.PBL = null;
        }

        public void Dispose() => Directory.Delete(Path.GetDirectoryName(klasor.TrimEnd('/')), true);

        /// <summary>
        /// Waits up to 15 seconds; on timeout the screen text becomes the failure message.
        /// </summary>
        static void Bekle(Func<bool> kosul) => Assert.True(Phone.RunUntil(kosul, TimeSpan.FromSeconds(15)), Phone.ScreenText());

        /// <summary>
        /// Each tap is followed by Phone.Settle(200), so the page's reaction has run before the
        /// next step.
        /// </summary>
        static void Dokun(string anahtar)
        {
            Phone.Tap(anahtar);
            Phone.Settle(200);
        }

        static PAGEBAGISCI ListeAc()
        {
            Dokun("BAĞIŞÇILAR");
            // Not busy with rows present means the first page has finished loading before the page
            // is returned.
            Bekle(() => Phone.TopPage is PAGEBAGISCI liste && liste.Data.Count > 0 && !liste.IsBusy);
            return (PAGEBAGISCI)Phone.TopPage;
        }

        [Fact]
        public void YeniBagisci_AdresVeDovizleKaydedilir_AramaVeListedeBulunur()
        {
            // Six hex characters of a new Guid make the title unique on each run, so Single below
            // finds exactly this donor.
            var unvan = "Deneme Bağışçı " + Guid.NewGuid().ToString("N")[..6];
            Sunucu.GirisYap(klasor);
            var liste = ListeAc();
            Phone.Type("searchBar", "Işık");
            Phone.Done();
            Bekle(() => !liste.IsBusy && liste.Data.All(c => c.cari_unvani.Contains("Işık")));
            Assert.Contains(liste.Data, c => c.cari_kodu == "B0002");
            // Clearing the search must bring back the first page of exactly 20 rows.
            Phone.Type("searchBar", "");
            Phone.Done();
            Bekle(() => !liste.IsBusy && liste.Data.Count == 20);

            Dokun("Click_Plus");
            Bekle(() => Phone.TopPage is PAGEBAGISCIEDIT);
            // Saving with an empty title must give the title toast, which is why the fields are
            // filled only afterwards.
            Dokun("KAYDET");
            Bekle(() => Phone.Toasts.Contains("Bağışçı Ünvanı Giriniz!"));
            Phone.Type("Bağışçı Ünvanı", unvan);
            Phone.Type("Telefon", "05329998877");
            Phone.Type("Adres (Cad. Sk. Apt. No vb.)", "Bağdat Cad. No: 5");
            Dokun("Click_Doviz");
            Bekle(() => Phone.TopPage is PAGETANIM doviz && doviz.Data.Count == 4);
            Dokun("USD");
            Phone.Back();
            Bekle(() => Phone.TopPage is PAGEBAGISCIEDIT);
            Dokun("KAYDET");
            Bekle(() => Phone.TopPage == liste && Phone.Toasts.Contains("Bağışçı Kaydı Yapıldı."));

            // The list reloads after the save; the new donor, after the seeded ones, is reached by scrolling.
            Phone.Settle();
            // At most 10 scrolls; at 20 rows each, after the reloaded first 20, the new donor must
            // be within the first 220 rows.
            for (int i = 0; i < 10 && !liste.Data.Any(c => c.cari_unvani == unvan); i++)
                Phone.Scroll();
            var bagisci = liste.Data.Single(c => c.cari_unvani == unvan);
            Assert.Equal((unvan, 1, "USD", "05329998877"), (bagisci.cari_unvani, (int)bagisci.dovizno, bagisci.doviz_adi, bagisci.telefon_cep));

            // Each new donor gets a web password of its own.
            var cari = Phone.Run(() => Task.FromResult(new ManagerCari(App.AktifKullanici, VallavexAppL.AktifSube)));
            // Two blank donors from the same ManagerCari must differ in web_sifre.
            Assert.NotEqual(cari.GetBosBagisci().web_sifre, cari.GetBosBagisci().web_sifre);
        }

        [Fact]
        public void BagisciListesi_20Sayfalanir_YirmidenSonrakilerKaydirincaGelir()
        {
            Sunucu.GirisYap(klasor);
            // The full donor list, read directly, is the reference order for every paging check.
            var tumu = Phone.Run(() => new ManagerCari(App.AktifKullanici, VallavexAppL.AktifSube).GetList(CaKartTip.Bagisci, "")).Select(c => c.cari_kodu).ToList();
            Assert.True(tumu.Count > 20);
            var liste = ListeAc();
            Assert.Equal(tumu.Take(20), liste.Data.Select(c => c.cari_kodu));
            while (liste.Data.Count < tumu.Count)
            {
                var onceki = liste.Data.Count;
                Phone.Scroll();
                // Each scroll adds up to 20 rows, e.g. with 47 donors the count goes 20, 40, 47.
                Assert.Equal(Math.Min(onceki + 20, tumu.Count), liste.Data.Count);
            }
            // One scroll past the end adds nothing, and the whole list must match the reference in
            // order.
            Phone.Scroll();
            Assert.Equal(tumu, liste.Data.Select(c => c.cari_kodu));

            // A pull starts again from the first 20, and paging goes on from there.
            Phone.Pull();
            // After the pull the list holds the first 20 again, and one scroll gives exactly the
            // first 40.
            Bekle(() => !liste.IsBusy && liste.Data.Count == 20);
            Phone.Scroll();
            Assert.Equal(tumu.Take(40), liste.Data.Select(c => c.cari_kodu));
        }
    }
}
