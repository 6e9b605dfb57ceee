/*
 * Holds the app-wide setup as static state and drives startup. Createlib stores the folder and
 * file names, and each path property joins one of them onto ApplicationFolder. AppStart runs
 * KurulumKontrol, which creates the folders and files, opens the settings SQLite database and
 * loads the active branch into AktifSube, then either raises StartCompleted or shows an error page
 * whose button retries. OpenKurulumPage walks the setup pages, saves the branch through
 * KurulumKayit and calls AppStart again, which now finds the saved row. LisansKontrol and
 * GetOnlineFirma call the HTTP services using AktifSube and the license file.
 */
using SQLite;
using VelvoRio.Models;
using System;
using System.IO;
using System.Text;
using VelvoRio.Pages.Kurulum;
using System.Threading.Tasks;
using VelvoRio.RServices;
using Xamarin.Forms;
using VelvoRio.Pages.PElements;
using VelvoRio.Modelss;
using Newtonsoft.Json;
using System.Linq;

namespace VelvoRio
{
    public class VallavexAppL : Application
    {
        /// <summary>
        /// JSON body posted by LisansKontrol; Newtonsoft uses these property names as the keys.
        /// durum is never assigned here, so it goes out as 0.
        /// </summary>
        public class tb_mobil_giris
        {
            public int durum { get; set; }
            public int app_tip { get; set; }
            public string firma_kodu { get; set; }
            public string kullanici_adi { get; set; }
            public string sube_adi { get; set; }
            public string posno { get; set; }
            public string lisans_numarasi { get; set; }
            public string telefon_model { get; set; }
            public DateTime duzeltme_tarih { get; set; }
        }

        public static MdlYazici Bluet { get; set; }
        public static tb_pos AktifPos { get; set; }
        public static ClsSube AktifSube { get; set; }
        /// <summary>
        /// Set by Createlib; LisansKontrol sends it as app_tip, and AppStart uses it to name the
        /// folder in an error message.
        /// </summary>
        private static APPTYPE UygulamaTipi { get; set; }
        public static string DbName { get; set; }
        public static string bDbName { get; set; }
        public static string AppName { get; set; }
        public static string ApplicationFolder { get; set; }
        public static object ContextActivity { get; set; }
        public static string AyarDbName { get; set; }
        public static string LisansDbName { get; set; }
        public static string DocumentFolder { get; set; }
        public static string AppPathName { get; set; }
        public static string LisansServisAdresi { get; set; } = "http://203.0.113.20:54344";
        public static string KurulumServisAdresi { get; set; } = "http://203.0.113.10:80";
        public static string DemoSunucuIP { get; set; } = "203.0.113.10";
        public static string DemoSunucuPort { get; set; } = "80";
        public static string TasarimAdresi { get; set; } = "https://tasarim.example/";
        public static string GuncellemeAdresi { get; set; } = "https://resim.example/";
        /// <summary>
        /// These paths are plain string joins with no separator added, so ApplicationFolder must
        /// end in one: "root/" plus "ayar.vallavex" gives "root/ayar.vallavex", but "root" would
        /// give "rootayar.vallavex". All of them depend on Createlib having run first.
        /// </summary>
        public static string DownloadFolder { get { return ApplicationFolder + "Belgelerim"; } }
        public static string AyarDbPath { get { return ApplicationFolder + AyarDbName; } }
        public static string DbPath { get { return ApplicationFolder + DbName; } }
        public static string bDbPath { get { return ApplicationFolder + bDbName; } }
        public static string LisansPath { get { return ApplicationFolder + LisansDbName; } }
        public static string FrzLocation { get { return ApplicationFolder + "Tasarim/"; } }
        public static string urlpdf
        {
            get
            {
                return "http://" + AktifSube.IP + pdfurldevami + "Pdf/";
            }
        }
        public static string pdfurldevami
        {
            get
            {
                // Only the exact firm code "demo", which the demo setup in OpenKurulumPage writes,
                // selects the demo API segment; every other code, including a different letter
                // case, gets the normal one.
                if (VallavexAppL.AktifSube.FirmaKodu == "demo")
                {
                    return "/demo_api/";
                }
                else
                {
                    return "/ws_api/";
                }
            }
        }

        public VallavexAppL()
        {
            // Sets up the Sharpnado shadow and tab libraries when the Application object is built,
            // ahead of any page that uses them.
            Sharpnado.Shades.Initializer.Initialize();
            Sharpnado.Tabs.Initializer.Initialize();
        }
        
        /// <summary>
        /// Raised with 1 when a saved setup is found and with 2 when none exists. The empty
        /// delegate means raising it with no subscribers does not throw.
        /// </summary>
        public static event EventHandler<int> StartCompleted = delegate { };

        /// <summary>
        /// Must run before KurulumKontrol or any path property, since every path is built from the
        /// values stored here. The settings and license file names fall back to the defaults shown.
        /// </summary>
        public static void Createlib(APPTYPE UygulamaTipi, string AppName, string ApplicationFolder, string DbName, string bDbName, string AyarDbName = "ayar.vallavex", string LisansDbName = "vallavex.lisans", string AppPathName = "vallavex")
        {
            VallavexAppL.AppName = AppName;
            VallavexAppL.AppPathName = AppPathName;
            VallavexAppL.UygulamaTipi = UygulamaTipi;
            VallavexAppL.ApplicationFolder = ApplicationFolder;
            VallavexAppL.LisansDbName = LisansDbName;
            VallavexAppL.AyarDbName = AyarDbName;
            VallavexAppL.DbName = DbName;
            VallavexAppL.bDbName = bDbName;
        }

        /// <summary>
        /// The deger counter records how far the database step got: 0 before the settings
        /// connection opens, 1 after it opens and 2 after CreateTable. The catch block reads it
        /// together with the exception text to pick a state. An exception it does not recognise,
        /// raised after the connection has opened, leaves the state as NONE.
        /// </summary>
        public static KURULUMSTATE KurulumKontrol()
        {
            KURULUMSTATE state = KURULUMSTATE.NONE;
            int deger = 0;
            try
            {
                var dip = DependencyService.Get<IGetDeviceInfo>();
                // Without file permission nothing is created, and the state alone tells AppStart
                // to ask for permission.
                if (!dip.DosyaIzniVarmi())
                {
                    state = KURULUMSTATE.DOSYAYAZMAIZNIYOK;
                }
                else
                {
                    if (!Directory.Exists(VallavexAppL.DocumentFolder))
                    {
                        Directory.CreateDirectory(VallavexAppL.DocumentFolder);
                    }
                    if (!Directory.Exists(VallavexAppL.ApplicationFolder))
                    {
                        Directory.CreateDirectory(VallavexAppL.ApplicationFolder);
                    }
                    if (!Directory.Exists(VallavexAppL.DownloadFolder))
                    {
                        Directory.CreateDirectory(VallavexAppL.DownloadFolder);
                    }
                    if (!Directory.Exists(VallavexAppL.FrzLocation))
                    {
                        Directory.CreateDirectory(VallavexAppL.FrzLocation);
                    }
                    // File.Create returns an open stream, so it is disposed at once to release the
                    // file before SQLite opens it.
                    if (!File.Exists(VallavexAppL.AyarDbPath))
                    {
                        File.Create(VallavexAppL.AyarDbPath).Dispose();
                    }
                    if (!File.Exists(VallavexAppL.bDbPath))
                    {
                        File.Create(VallavexAppL.bDbPath).Dispose();
                    }
                    // The license file is written with the device ID only when it is missing; an
                    // existing file keeps its content, which LisansKontrol later compares with the
                    // saved installation number.
                    if (!File.Exists(VallavexAppL.LisansPath))
                    {
                        using (FileStream fs = new FileStream(VallavexAppL.LisansPath, FileMode.Create))
                        {
                        }
                        string devid = dip.GetDeviceID();
                        File.WriteAllText(VallavexAppL.LisansPath, devid);
                    }
                    using SQLiteConnection db_ayar = new SQLiteConnection(ApplicationFolder + VallavexAppL.AyarDbName, true);
                    deger++;
                    db_ayar.CreateTable<ClsSube>();
                    deger++;
                    // Only a row with Durum equal to 1 counts as a setup. KurulumKayit forces that
                    // value, and FirstOrDefault returns null when no row exists.
                    var sb = db_ayar.Query<ClsSube>("select * from ClsSube where Durum=?", 1).FirstOrDefault();
                    if (sb == null)
                    {
                        state = KURULUMSTATE.KURULUMYOK;
                    }
                    else
                    {
                        VallavexAppL.AktifSube = sb;
                        state = KURULUMSTATE.KURULUMVAR;
                    }
                }
            }
            catch (Exception ex)
            {
                // The checks below run in sequence, and each match overwrites the earlier ones.
                // For example, "Could not open database file" at deger 1 first gives
                // DOSYAVARYAZMAIZNIYOK, then the last check turns it into
                // KURULUMVARYAZMAIZNIVARYETKIYOK.
                if (deger == 0)
                {
                    state = KURULUMSTATE.DOSYAYAZMAIZNIYOK;
                }

                if (ex.Message.Contains("Could not open"))
                {
                    if (deger == 0)
                    {
                        state = KURULUMSTATE.DOSYAYAZMAIZNIYOK;
                    }
                    else if (deger == 1)
                    {
                        state = KURULUMSTATE.DOSYAVARYAZMAIZNIYOK;
                    }
                }

                if (ex.Message.Contains("Access to the path"))
                {
                    state = KURULUMSTATE.DOSYAYAZMAIZNIYOK;
                }
                // At deger 2 the table has already been created, so "no such table" can only come
                // from the query that reads the branch.
                if (ex.Message.Contains("no such table") && deger == 2)
                {
                    state = KURULUMSTATE.KURULUMVARYAZMAIZNIYOK;
                }
                if (ex.Message.Contains("Could not open database file"))
                {
                    state = KURULUMSTATE.KURULUMVARYAZMAIZNIVARYETKIYOK;
                }
            }
            return state;
        }

        /// <summary>
        /// Keeps a single branch row: the table is emptied and the new row is inserted with Durum
        /// forced to 1, so KurulumKontrol finds it. On success AktifSube is replaced and the result
        /// is empty. On failure the exception message is returned, and callers treat any non-empty
        /// result as an error.
        /// </summary>
        public static string KurulumKayit(ClsSube sube)
        {
            string hta = string.Empty;
            try
            {
                SQLiteConnection db_ayar = new SQLiteConnection(ApplicationFolder + AyarDbName, true);
                db_ayar.CreateTable<ClsSube>();
                db_ayar.DeleteAll<ClsSube>();
                sube.Durum = 1;
                db_ayar.Insert(sube);
                db_ayar.Close();
                VallavexAppL.AktifSube = sube;
            }
            catch (Exception ex)
            {
                hta = ex.Message;
            }
            return hta;
        }

        /// <summary>
        /// KurulumKontrol runs on every call, so retries and the end of setup both go through the
        /// full check again.
        /// </summary>
        public static async Task AppStart()
        {
            await Task.Delay(0);
            var ks = KurulumKontrol();
            if (ks == KURULUMSTATE.KURULUMVAR)
            {

                StartCompleted(null, 1);
            }
            else
            {
                VelvoRio.Pages.PElements.Page_Err PER = new VelvoRio.Pages.PElements.Page_Err();
                // The retry button runs AppStart again once permission is granted. Otherwise it
                // shows a toast, waits 2 seconds so the message can be read, and then asks for
                // permissions.
                PER.ButtonClick += async (sender, e) =>
                {
                    var dip = DependencyService.Get<IGetDeviceInfo>();
                    if (dip.DosyaIzniVarmi())
                        await AppStart();
                    else
                    {
                        FunctionAnimation.WarningToast(PER, "Uygulamaya Dosya Yazma İzni Veriniz." + Environment.NewLine + "Yönlendiriliyorsunuz Lütfen Bekleyiniz ...", 2);
                        await Task.Delay(2000);
                        PER.IzinleriIste();
                    }
                };
                // The four permission or access states all show the error page with different
                // text. KURULUMYOK hands control to the StartCompleted subscriber with 2. NONE,
                // from an unrecognised failure, does nothing, so no page is changed.
                switch (ks)
                {
                    case KURULUMSTATE.DOSYAYAZMAIZNIYOK:
                        {
                            Application.Current.MainPage = PER;
                            PER.Fill("Uygulamaya Dosya Erişim İzni Veriniz.", "dosya_yazma_izni", "Tekrar Kontrol Et");
                            break;
                        }
                    case KURULUMSTATE.KURULUMVARYAZMAIZNIVARYETKIYOK:
                        {
                            Application.Current.MainPage = PER;
                            PER.Fill("Document klasörü içerisindeki " + FunctionAnimation.GetAppFolderName(UygulamaTipi) + " klasörünü siliniz.", "dosya_yazma_izni", "Tekrar Kontrol Et");
                            break;
                        }
                    case KURULUMSTATE.DOSYAVARYAZMAIZNIYOK:
                        {
                            Application.Current.MainPage = PER;
                            PER.Fill("Daha Önce Yapılan Kuruluma Erişim Reddedildi." + Environment.NewLine + "Uygulamaya Dosya Erişim İzni Veriniz.", "dosya_yazma_izni", "Tekrar Kontrol Et");
                            break;
                        }
                    case KURULUMSTATE.KURULUMVARYAZMAIZNIYOK:
                        {
                            Application.Current.MainPage = PER;
                            PER.Fill("Daha Önce Yapılan Kuruluma Erişim Reddedildi." + Environment.NewLine + "Uygulamaya Dosya Erişim İzni Veriniz.", "dosya_yazma_izni", "Tekrar Kontrol Et");
                            break;
                        }
                    case KURULUMSTATE.KURULUMYOK:
                        {
                            StartCompleted(null, 2);
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// When kurulumkontrol is true, the check runs again only to reload AktifSube, and the
        /// standard pages use that branch; its returned state is ignored. Otherwise the pages get
        /// null. The first page's result picks one of three flows: standard, online or demo.
        /// </summary>
        public static async Task OpenKurulumPage(bool kurulumkontrol = false)
        {
            await Task.Delay(0);
            var sube = new ClsSube();
            if (kurulumkontrol)
            {
                KurulumKontrol();
                sube = VallavexAppL.AktifSube;
            }
            else
            {
                sube = null;
            }
            var Kp1 = new KurulumPage_1();
            Application.Current.MainPage = Kp1;
            Kp1.Completed += async (sender, e) =>
            {
                if (e == KURULUMTYPE.STANDART)
                {
                    await FunctionAnimation.ShowLoader(Kp1);
                    // The handlers are attached before each page opens, so a Completed event
                    // raised right after OpenPage still has a subscriber.
                    var Kp2 = new KurulumPage_2(sube);
                    Kp2.Completed += async (s, e2) =>
                    {
                        await FunctionAnimation.ShowLoader(Kp2);
                        var Kp3 = new KurulumPage_3(sube);
                        Kp3.Completed += async (s1, e3) =>
                        {
                            // The IP, POS number and port from the third page are copied into the
                            // second page's result so that a single object carries every field for
                            // the saved branch.
                            e2.IPAdresi = e3.IPAdresi;
                            e2.PosNo = e3.PosNo;
                            e2.Port = e3.Port;
                            var sonuc = KurulumKayit(new ClsSube { Durum = 1, Id = 1, IP = e2.IPAdresi, Port = e2.Port, PosNo = e2.PosNo, FirmaAdi = e2.FirmaAdi, FirmaKodu = e2.FirmaKodu, KurulumNumarasi = e2.KurulumNumarasi, TelefonModel = e2.TelefonBilgisi });
                            if (string.IsNullOrEmpty(sonuc))
                            {
                                IlkKurulum = true;
                                // After a successful save, AppStart runs the check again. It finds
                                // the new Durum 1 row, sets KURULUMVAR and raises StartCompleted
                                // with 1.
                                await AppStart();
                            }
                            else
                                FunctionAnimation.ErrToast(Kp3, sonuc, 5);
                        };
                        await FunctionAnimation.OpenPage(Kp2, Kp3);
                        await FunctionAnimation.HideLoader(Kp3);
                    };
                    await FunctionAnimation.OpenPage(Kp1, Kp2);
                    await FunctionAnimation.HideLoader(Kp1);
                }
                else if (e == KURULUMTYPE.ONLINE)
                {
                    await FunctionAnimation.ShowLoader(Kp1);
                    var Kpo = new KurulumOnline();
                    Kpo.Completed += async (so, ko) =>
                    {
                        await FunctionAnimation.ShowLoader(Kp1);
                        // The branch's server address and firm details come from the setup
                        // service. The POS number comes from the online page, and the installation
                        // number is this device's ID.
                        var rs = await GetOnlineFirma(ko.FirmaKodu);
                        if (rs.Item1 == true)
                        {
                            ClsSube sb = new ClsSube();
                            sb.Durum = 1;
                            sb.Id = 1;
                            sb.IP = rs.Item3.IP;
                            sb.Port = rs.Item3.Port;
                            sb.PosNo = ko.PosNo;
                            sb.FirmaAdi = rs.Item3.FirmaAdi;
                            sb.FirmaKodu = rs.Item3.FirmaKodu;
                            // The device ID stored here as KurulumNumarasi is the same value
                            // KurulumKontrol writes into a new license file, so LisansKontrol's
                            // comparison passes for this device.
                            sb.KurulumNumarasi = DependencyService.Get<IGetDeviceInfo>().GetDeviceID();
                            sb.TelefonModel = string.Format("{0} {1} {2} {3}", Xamarin.Essentials.DeviceInfo.Manufacturer, Xamarin.Essentials.DeviceInfo.Model, Xamarin.Essentials.DeviceInfo.Platform, Xamarin.Essentials.DeviceInfo.VersionString);
                            var sonuc = KurulumKayit(sb);
                            if (string.IsNullOrEmpty(sonuc))
                            {
                                IlkKurulum = true;
                                await AppStart();
                            }
                            else
                                FunctionAnimation.ErrToast(Kp1, sonuc, 5);
                            await FunctionAnimation.HideLoader(Kp1);
                        }
                        else
                            FunctionAnimation.WarningToast(Kpo, rs.Item2, 2);

                        await FunctionAnimation.HideLoader(Kp1);
                    };
                    await FunctionAnimation.OpenPage(Kp1, Kpo);
                    await FunctionAnimation.HideLoader(Kp1);
                }
                else
                {
                    // Demo setup needs no input. It saves the demo server, POS "0" and firm code
                    // "demo", and that code makes pdfurldevami choose the demo API path.
                    await FunctionAnimation.ShowLoader(Kp1);
                    IlkKurulum = true;
                    ClsSube sb = new ClsSube();
                    sb.Durum = 1;
                    sb.Id = 1;
                    sb.IP = DemoSunucuIP;
                    sb.Port = DemoSunucuPort;
                    sb.PosNo = "0";
                    sb.FirmaAdi = "Örnek Firma";
                    sb.FirmaKodu = "demo";
                    sb.KurulumNumarasi = DependencyService.Get<IGetDeviceInfo>().GetDeviceID();
                    sb.TelefonModel = string.Format("{0} {1} {2} {3}", Xamarin.Essentials.DeviceInfo.Manufacturer, Xamarin.Essentials.DeviceInfo.Model, Xamarin.Essentials.DeviceInfo.Platform, Xamarin.Essentials.DeviceInfo.VersionString);
                    var sonuc = KurulumKayit(sb);
                    if (string.IsNullOrEmpty(sonuc))
                    {
                        IlkKurulum = true;
                        await AppStart();
                    }
                    else
                        FunctionAnimation.ErrToast(Kp1, sonuc, 5);
                    await FunctionAnimation.HideLoader(Kp1);
                }
            };
        }

        /// <summary>
        /// Returns true with an empty message when no branch is loaded or there is no internet, so
        /// the check passes offline. It fails early when the license file differs from the saved
        /// installation number. Otherwise it posts the device, branch and user details to the
        /// license service.
        /// </summary>
        public static async Task<Tuple<bool, string>> LisansKontrol(string kullanici_adi)
        {
            Tuple<bool, string> result = new Tuple<bool, string>(true, "");
            if (AktifSube == null)
            {
                return result;
            }
            try
            {
                if (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
                {
                    var lisans_id = File.ReadAllText(VallavexAppL.LisansPath);

                    if (lisans_id != AktifSube.KurulumNumarasi)
                    {
                        result = new Tuple<bool, string>(false, "Lisans Dosyalarınızda Tutarsızlıklar Bulundu.");
                        return result;
                    }

                    // This runs only after the equality check above has passed.
                    if (string.IsNullOrEmpty(lisans_id))
                    {
                        File.WriteAllText(VallavexAppL.LisansPath, AktifSube.KurulumNumarasi);
                    }

                    // The license file's last write time is sent as duzeltme_tarih.
                    FileInfo fi = new FileInfo(VallavexAppL.LisansPath);
                    System.Net.Http.HttpClient hc = new System.Net.Http.HttpClient();
                    hc.DefaultRequestHeaders.Add("Accepty", "Application/json");
                    // The request is abandoned after 15 seconds, and the resulting exception is
                    // handled by the catch below.
                    hc.Timeout = new TimeSpan(0, 0, seconds: 15);
                    var fo = new tb_mobil_giris
                    {
                        kullanici_adi = kullanici_adi,
                        lisans_numarasi = lisans_id,
                        duzeltme_tarih = fi.LastWriteTime,
                        firma_kodu = AktifSube.FirmaKodu,
                        posno = AktifSube.PosNo,
                        sube_adi = AktifSube.FirmaAdi,
                        telefon_model = AktifSube.TelefonModel,
                        app_tip = (int)UygulamaTipi
                    };
                    var fstr = JsonConvert.SerializeObject(fo);
                    var rs = await hc.PostAsync(LisansServisAdresi + "/vallavex_lapi/mobil/lisans-control", new System.Net.Http.StringContent(fstr, Encoding.UTF8, "application/json"));
                    if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        var sonuc = JsonConvert.DeserializeObject<MobileResult>(await rs.Content.ReadAsStringAsync());
                        if (sonuc.Success)
                        {
                            // Only a successful reply with Result false and Message "-1" or "-2"
                            // fails the check. A non-OK status, Success false or any other message
                            // keeps the passing result.
                            if (!sonuc.Result)
                            {
                                switch (sonuc.Message)
                                {
                                    case "-1":
                                        result = new Tuple<bool, string>(false, "Lisansınız Bulunmamaktadır.");
                                        break;
                                    case "-2":
                                        result = new Tuple<bool, string>(false, "Lisansınız Bulunmamaktadır.");
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a timeout or an unreadable file, still passes the check but
                // carries the exception text as the message.
                result = new Tuple<bool, string>(true, ex.Message);
                return result;
            }
            return result;
        }
        
        /// <summary>
        /// Looks up a firm by code on the setup service and returns (found, message, branch).
        /// Without internet the default result stands. A non-OK status, Success false or Result
        /// false each give false with a message, and only Result true gives a branch.
        /// </summary>
        public static async Task<Tuple<bool, string, ClsSube>> GetOnlineFirma(string firma_kodu)
        {
            using System.Net.Http.HttpClient hc = new System.Net.Http.HttpClient();
            hc.DefaultRequestHeaders.Add("Accept", "Application/json");
            // Without internet nothing is looked up, so the setup is not saved.
            Tuple<bool, string, ClsSube> result = new Tuple<bool, string, ClsSube>(false, "İnternet Bağlantınız Bulunmamaktadır.", null);

            try
            {
                if (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
                {
                    var rs = await hc.GetAsync(KurulumServisAdresi + "/vallavex_lapi/mobil/online-kurulum?firma_kodu=" + firma_kodu);
                    if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        var sonuc = JsonConvert.DeserializeObject<MobileResult>(await rs.Content.ReadAsStringAsync());
                        if (sonuc.Success)
                        {
                            if (sonuc.Result)
                            {
                                result = new Tuple<bool, string, ClsSube>(false, "Lisansınız Bulunmamaktadır.", null);

                                // The payload is passed through ConvertF1.StrX, and the result is
                                // deserialized as the branch JSON.
                                var jsn = ConvertF1.StrX(sonuc.Data);
                                var ns = JsonConvert.DeserializeObject<ClsSube>(jsn);
                                result = new Tuple<bool, string, ClsSube>(true, "", ns);
                            }
                            else
                                result = new Tuple<bool, string, ClsSube>(false, sonuc.Message, null);
                        }
                        else
                            result = new Tuple<bool, string, ClsSube>(false, sonuc.Message, null);
                    }
                    else
                        result = new Tuple<bool, string, ClsSube>(false, "Sunucu İle Bağlantı Kurulamadı", null);
                }
            }
            catch (Exception ex)
            {
                // On an exception the branch is an empty ClsSube rather than null. The caller in
                // OpenKurulumPage reads only the message in that case.
                result = new Tuple<bool, string, ClsSube>(false, ex.Message, new ClsSube());
            }
            return result;
        }
        /// <summary>
        /// Set to true once a setup flow saves its branch.
        /// </summary>
        public static bool IlkKurulum { get; set; } = false;
    }
}
