/*
 * Checks receipt printing end to end. The first test logs in, picks a listed printer, downloads
 * the designs and saves a same-kind donation. It then reads the text file the printer wrote and
 * reprints from the list row. The second test writes its own design file and calls
 * FisHazirla.Yazdir directly, expecting an empty string on success or a message when the design is
 * missing. The constructor and Dispose create and remove a temporary folder and the test printer
 * around each test.
 */
using System;
using System.IO;
using System.Linq;
using PhoneHost;
using RO.Pages;
using VelvoRio;
using VelvoRio.Models;
using VelvoRio.Modelss;
using VelvoRio.RServices.YaziciIslem;
using Xunit;

namespace RO.Tests
{
    /// <summary>
    /// Job 10, printing: a receipt laid out by FisHazirla from a design template and written by the
    /// phone's printer to "&lt;address&gt;.txt" in the app folder.
    /// </summary>
    [Collection("Telefon")]
    public class YazdirTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own folder.
        /// </summary>
        readonly string kok = Path.Combine(Path.GetTempPath(), "ro-yazdir-" + Guid.NewGuid().ToString("N"));
        const string Adres = "00:11:22:33:44:77";

        public YazdirTests()
        {
            Directory.CreateDirectory(kok);
            // These statics are cleared so no value left by an earlier test in the collection
            // carries over.
            MainPage.PBL = null; MainPage.PSL = null; MainPage.PPK = null; MainPage.PBT = null;
            Phone.Printers.Add(("Test Yazıcı", Adres));
        }

        public void Dispose()
        {
            Phone.Printers.Remove(("Test Yazıcı", Adres));
            Directory.Delete(kok, true);
        }

        [Fact]
        public void KaydedilenAyniBagis_SecilenYaziciyaIndirilenTasarimlaYazdirilir()
        {
            // The trailing slash matters because file names are appended by plain concatenation.
            var klasor = Path.Combine(kok, "tellavia") + "/";
            Sunucu.GirisYap(klasor);
            Phone.Tap("Click_Yazici");
            Phone.Pick("Test Yazıcı");
            BagisTests.Bekle(() => VallavexAppL.Bluet.Address == Adres);
            Phone.Tap("Click_Menu");
            Phone.Pick("Tasarımları İndir");
            // Designs must be downloaded first, or printing returns the missing-design message
            // instead of writing.
            BagisTests.Bekle(() => File.Exists(VallavexAppL.FrzLocation + "GirisFisi.frz"));

            Phone.Tap("AYNİ BAĞIŞ");
            BagisTests.Bekle(() => Phone.TopPage is PAGEBAGIS);
            var aciklama = "yazdir-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            BagisTests.AyniBagisGir(aciklama, (1, 2), (2, 3));
            Phone.Tap("KAYDET");
            var (_, satir) = BagisTests.Listede(x => x.aciklama == aciklama);

            // The printer writes to the folder plus the selected address plus ".txt".
            var dosya = klasor + Adres + ".txt";
            var sayfa = File.ReadAllLines(dosya);
            // Each line prints the amount the header sums (quantity x price), so the lines add up to TOPLAM.
            Assert.Contains($"{"Pirinç 5 kg",-16}{2,6}{300.0,10:N2}", sayfa);
            Assert.Contains($"{"Ayçiçek Yağı 5 L",-16}{3,6}{960.0,10:N2}", sayfa);
            // The total is 300 + 960 = 1260, formatted in the current culture.
            Assert.Contains(sayfa, x => x.StartsWith("TOPLAM") && x.EndsWith(1260.0.ToString("N2")));
            Assert.Contains("BAĞIŞÇI:  Işık Gıda Ltd. Şti.", sayfa);
            Assert.Contains(aciklama, sayfa);

            // "Yazdır" on the list row prints it once more.
            Phone.Tap("Click_Islemler", satir);
            Phone.Pick("Yazdır");
            // The file is appended to, not replaced, so a reprint makes the description appear
            // twice.
            BagisTests.Bekle(() => File.ReadAllLines(dosya).Count(x => x == aciklama) == 2);
        }

        [Fact]
        public void FisHazirla_TasarimdakiYerlereSatirlariVeToplamiDizer_TasarimYoksaUyarir()
        {
            Phone.Start();
            // The design folder is derived from this, so it must be set before the design is
            // written.
            VallavexAppL.ApplicationFolder = kok + "/";
            Directory.CreateDirectory(VallavexAppL.FrzLocation);
            File.WriteAllLines(VallavexAppL.FrzLocation + "GirisFisi.frz", new[]
            {
                "# Adi;Alan;Sol;Ust;Gen;Hiza;Duzen;Deger;Topla",
                "Baslik;;0;0;20;Orta;;MAKBUZ;0",
                "Kisi;Car.cari_unvani;0;1;20;Sol;;;0",
                "Stok;Det.stok_adi;0;2;12;Sol;;;0",
                "Miktar;Det.miktar;12;2;3;Sag;N0;;1",
                "Tutar;Det.net_tutar;15;2;8;Sag;N2;;0",
                "MiktarToplam;Toplam.Miktar;12;3;3;Sag;N0;;0",
                "Toplam;Bas.net_toplam;15;3;8;Sag;N2;;0",
            });
            // With address "kayit", output lands in kayit.txt in the application folder.
            VallavexAppL.Bluet = new MdlYazici { Name = "Kayıt", Address = "kayit" };
            var dosya = kok + "/kayit.txt";
            string Yazdir(MdlAktarimRapor r) => Phone.Run(() => new FisHazirla().Yazdir(r));

            // A donation with two stock lines (2 x 50, 3 x 50) and its total.
            var bagis = ConvertF1Tests.Rapor(2);
            bagis.Fill(FisTip.TellaviaABagis);
            // Empty string means the print succeeded. Centring MAKBUZ in width 20 gives (20-6)/2 =
            // 7 leading spaces, and trailing padding is not kept. Row 2 repeats for each stock
            // line. Row 3 sums only Miktar, whose Topla is 1, giving 2 + 3 = 5.
            Assert.Equal("", Yazdir(bagis));
            var nl = Environment.NewLine;
            Assert.Equal("       MAKBUZ" + nl + "Mehmet Öztürk" + nl
                + $"{"Pirinç 5 kg",-12}{2,3}{100.0,8:N2}" + nl
                + $"{"Ayçiçek Yağı",-12}{3,3}{150.0,8:N2}" + nl
                + $"{"",12}{5,3}{250.0,8:N2}" + nl, File.ReadAllText(dosya));

            // Without a line table (a cash receipt) the header and the amount are printed, no band.
            File.Delete(dosya);
            var nakdi = ConvertF1Tests.Rapor(99);
            // The type is set on the header because it chooses which design file is used.
            nakdi._bas.tipi = (short)FisTip.TellaviaNBagis;
            nakdi.Fill(FisTip.TellaviaNBagis);
            Assert.Equal("", Yazdir(nakdi));
            // With no lines, the summed quantity is 0 while the header total still prints.
            Assert.Equal("       MAKBUZ" + nl + "Mehmet Öztürk" + nl + $"{"",12}{0,3}{250.0,8:N2}" + nl, File.ReadAllText(dosya));

            // Aid prints with CikisFisi.frz, which is not there.
            File.Delete(dosya);
            // Only the type changes here, yet the design switches to one that does not exist.
            nakdi._bas.tipi = (short)FisTip.TellaviaNYardim;
            Assert.Equal("CikisFisi.frz Tasarımı Bulunamadı. Tasarımları İndiriniz.", Yazdir(nakdi));
            Assert.False(File.Exists(dosya));
        }
    }
}
