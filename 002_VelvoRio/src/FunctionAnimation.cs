/*
 * Extension helpers for a Xamarin.Forms app: they map enum values to label lists, folder names and
 * report titles, fill a chart view from report rows, download design files and APK packages over
 * HTTP, append to daily log files, set themes and status bar colors, show toasts and snackbars,
 * open and close modal pages with fades, run shake and fade animations, and store the chosen POS
 * row in SQLite. The download and navigation helpers share one loading overlay through the static
 * LoaderStatus and Loader members. While that overlay is open, ShowLoader returns null instead of
 * opening another, so HideLoader must run before the next ShowLoader. Both ClosePage overloads
 * share the IsBusyBack flag, so a close that starts while another is running is dropped. Many
 * toast overloads ignore their element argument and show on Application.Current.MainPage instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Essentials;
using Xamarin.Forms;
using VelvoRio.RServices;
using Sharpnado.Tabs;
using Xamarin.CommunityToolkit.Extensions;
using Microcharts;
using System.Net.Http;
using VelvoRio.Modelss;
using VelvoRio.Views;
using VelvoRio.Models;
using VelvoRio.Pages;
using SkiaSharp;

namespace VelvoRio
{
    public static class FunctionAnimation
    {

        #region Paket Tipleri

        /// <summary>
        /// Returns the status labels for package state t. Hazirla gives "Yolda" and "İptal Edildi",
        /// and Adisyon gives "Teslim Edildi" and "İptal Edildi". Kapali, Iptal, Yeni, Olustur, Ekle
        /// and any value not listed return an empty list, never null.
        /// </summary>
        public static List<string> UygulanabilirPaketTip(this PaketTip t) 
        {
            // The list starts empty, so cases that only break, and values the switch does not
            // match, still return an empty list.
            var m = new List<string>();

            switch (t)
            {
                case PaketTip.Hazirla:

                    m = new List<string>() { "Yolda", "İptal Edildi" };
                    break;

                case PaketTip.Adisyon:

                    m = new List<string>() { "Teslim Edildi", "İptal Edildi" };
                    break;

                case PaketTip.Kapali:

                    m = new List<string>();
                    break;

                case PaketTip.Iptal:

                    m = new List<string>();
                    break;

                case PaketTip.Yeni:
                   break;

                case PaketTip.Olustur:
                   break;

                case PaketTip.Ekle:
                   break;
            }

            return m;
        }

        #endregion

        #region AppTypes

        /// <summary>
        /// Maps an app type to its lowercase folder name. A value not listed in the switch returns
        /// an empty string, so callers that build paths from it get no folder segment.
        /// </summary>
        public static string GetAppFolderName(this APPTYPE t)
        {
            string Name = "";

            switch (t) 
            {
                case APPTYPE.BALIK :
                    
                    Name = "balik";
                    break;

                case APPTYPE.PETEKTAKIP :
                    
                    Name = "petektakip";
                    break;

                case APPTYPE.TELLAVIA :

                    Name = "tellavia";
                    break;

                case APPTYPE.RAVIRES:

                    Name = "ravires";
                    break;

                case APPTYPE.RAVIM:

                    Name = "vallavex-m";
                    break;

                case APPTYPE.RAVIYONETICI:

                    Name = "vallavex-yonetici";
                    break;

                case APPTYPE.KURYE:

                    Name = "kurye";
                    break;
            }

            return Name;
        }

        #endregion

        #region ChartCreate

        /// <summary>
        /// Fills vChart from the report rows. It makes one chart entry per row with a random color
        /// and sizes the view by row count. It resets all seven chart-type buttons to the
        /// unselected look, then builds the chart for chartTip and highlights that type's button. V
        /// is not used. An empty list gives an empty entry array, a total of zero and a height of
        /// 400.
        /// </summary>
        public static async Task CreateChart(this VisualElement V, VIEWCHART vChart, string Title, List<ClsRapor> RaporListe, bool Total, ChartTip chartTip = ChartTip.Pie) 
        {
            vChart.Title = Title;
            vChart.chartTip = chartTip;
            vChart.RaporListe = RaporListe;
            // The entry array is sized to the row count and filled index by index in the loop
            // below, so entries keep the row order.
            vChart.ChartListe = new ChartEntry[RaporListe.Count];

            // A new Random is made on each call, so the colors change every time the chart is
            // rebuilt and are not tied to a row.
            Random RND = new Random();

            for (int i = 0; i < RaporListe.Count; i++)
            {
                // The label keeps two decimals while the plotted value is the total formatted with
                // N0 (rounded to a whole number) and parsed back. For a total of 12.345 the label
                // reads 12.35 in the current culture's format and the bar or slice is drawn at 12.
                string  ValueLabel = RaporListe[i].Total.DblX().ToString("N2");
                float   Value      = RaporListe[i].Total.DblX().ToString("N0").FltX();

                // Next(0x1000000) returns 0 to 16777215, the full 24-bit range, and X6 pads with
                // zeros to six hex digits. The string is therefore always "#" plus six digits,
                // which SKColor.Parse accepts. Both the entry and its value label use this color.
                string HexColor = String.Format("#{0:X6}", RND.Next(0x1000000));

                vChart.ChartListe[i] = new ChartEntry(Value) 
                {
                    Label = RaporListe[i].Title.StrX(),
                    ValueLabel = ValueLabel,
                    Color = SKColor.Parse(HexColor),
                    ValueLabelColor = SKColor.Parse(HexColor)
                };
            }

            vChart.TotalVisible = Total;

            // The shown total sums the raw Total values, not the rounded values that were plotted,
            // so it can differ from the sum of the drawn values.
            vChart.Total = RaporListe.Sum(c => c.Total).ToString("N2");

            // Up to 8 rows the chart is 400 high. Beyond that it grows 50 per row: 9 rows give 9 /
            // 8 * 400 = 450, 16 rows give 800.
            if (RaporListe.Count > 8) 
            {
                // The count is turned into a double before the division so the fraction is kept.
                // Integer division would make 9 / 8 equal to 1 and give 400 instead of 450.
                double p = RaporListe.Count.DblX() / 8;
                vChart.chartView.HeightRequest = p * 400;
            }
            else 
            {
                vChart.chartView.HeightRequest = 400;
            }

            // All seven type buttons are first reset to a transparent background with blue text,
            // so only the case chosen below ends up highlighted.
            vChart.ChartBar.BackgroundColor       = Color.Transparent;
            vChart.ChartBarSource.Color           = Color.FromHex("#357ec7");

            vChart.ChartLine.BackgroundColor      = Color.Transparent;
            vChart.ChartLineSource.Color          = Color.FromHex("#357ec7");

            vChart.ChartPie.BackgroundColor       = Color.Transparent;
            vChart.ChartPieSource.Color           = Color.FromHex("#357ec7");

            vChart.ChartDonut.BackgroundColor     = Color.Transparent;
            vChart.ChartDonutSource.Color         = Color.FromHex("#357ec7");

            vChart.ChartPoint.BackgroundColor     = Color.Transparent;
            vChart.ChartPointSource.Color         = Color.FromHex("#357ec7");

            vChart.ChartRadar.BackgroundColor     = Color.Transparent;
            vChart.ChartRadarSource.Color         = Color.FromHex("#357ec7");
            
            vChart.ChartRadial.BackgroundColor    = Color.Transparent;
            vChart.ChartRadialSource.Color        = Color.FromHex("#357ec7");

            // Each case sets the chart and then swaps colors on its own button (blue background,
            // white text). The default case builds a pie chart but highlights no button.
            switch (chartTip) 
            {
                case ChartTip.Pie:

                    vChart.chartView.Chart = new PieChart()
                    {
                        Entries = vChart.ChartListe, HoleRadius = 0.3f,
                        BackgroundColor = SKColor.Parse(Color.Transparent.ToHex())
                    };

                    vChart.ChartPie.BackgroundColor     = Color.FromHex("#357ec7");
                    vChart.ChartPieSource.Color         = Color.White;
                    break;

                case ChartTip.Line:

                    vChart.chartView.Chart = new LineChart()
                    {
                        Entries = vChart.ChartListe, LineMode = LineMode.Straight,
                        BackgroundColor = SKColor.Parse(Color.Transparent.ToHex())
                    };

                    vChart.ChartLine.BackgroundColor  = Color.FromHex("#357ec7");
                    vChart.ChartLineSource.Color      = Color.White;
                    break;

                case ChartTip.Bar:

                    vChart.chartView.Chart = new BarChart()
                    {
                        Entries = vChart.ChartListe, ValueLabelOrientation = Orientation.Horizontal,
                        LabelTextSize = 30f,
                        BackgroundColor = SKColor.Parse(Color.Transparent.ToHex())
                    };

                    vChart.ChartBar.BackgroundColor    = Color.FromHex("#357ec7");
                    vChart.ChartBarSource.Color        = Color.White;
                    break;

                case ChartTip.Donut:

                    // The donut case sets no BackgroundColor, so it keeps the chart's default
                    // background, unlike the other types.
                    vChart.chartView.Chart = new DonutChart()
                    {                        
                        Entries = vChart.ChartListe, HoleRadius = 0.3f
                    };

                    vChart.ChartDonut.BackgroundColor = Color.FromHex("#357ec7");
                    vChart.ChartDonutSource.Color     = Color.White;
                    break;

                case ChartTip.Point:

                    vChart.chartView.Chart = new PointChart()
                    {
                        Entries = vChart.ChartListe, ValueLabelOrientation = Orientation.Horizontal,
                        LabelTextSize = 30f,
                        BackgroundColor = SKColor.Parse(Color.Transparent.ToHex())
                    };

                    vChart.ChartPoint.BackgroundColor   = Color.FromHex("#357ec7");
                    vChart.ChartPointSource.Color       = Color.White;
                    break;

                case ChartTip.Radar:

                    vChart.chartView.Chart = new RadarChart()
                    {
                        Entries = vChart.ChartListe,
                        LabelTextSize = 30f,
                        BackgroundColor = SKColor.Parse(Color.Transparent.ToHex())
                    };

                    vChart.ChartRadar.BackgroundColor   = Color.FromHex("#357ec7");
                    vChart.ChartRadarSource.Color       = Color.White;
                    break;

                case ChartTip.Radial:

                    vChart.chartView.Chart = new RadialGaugeChart()
                    {
                        Entries = vChart.ChartListe,
                        LabelTextSize = 30f,
                        BackgroundColor = SKColor.Parse(Color.Transparent.ToHex())
                    };

                    vChart.ChartRadial.BackgroundColor    = Color.FromHex("#357ec7");
                    vChart.ChartRadialSource.Color        = Color.White;
                    break;

                default:

                    vChart.chartView.Chart = new PieChart()
                    {
                        Entries         = vChart.ChartListe, HoleRadius = 0.3f,
                        BackgroundColor = SKColor.Parse(Color.Transparent.ToHex())
                    };   
                    break;
            }

            // FinishLoader is awaited only after the chart and all colors are set.
            await vChart.FinishLoader(); 
        }

        #endregion

        #region EkstreTipGet

        /// <summary>
        /// Returns the uppercase Turkish title for the four statement report types. Any other
        /// RaporTip returns an empty string.
        /// </summary>
        public static string GetEkstreBaslik(this RaporTip Tip)
        {
            string t = "";

            switch (Tip) 
            {
                case RaporTip.CariEkstre:
                    t = "CARİ EKSTRE";
                    break;
                case RaporTip.CariEkstreDetay:
                    t = "CARİ EKSTRE DETAY";
                    break;
                case RaporTip.StokEkstre:
                    t = "STOK EKSTRE";
                    break;
                case RaporTip.CariYaslandirma:
                    t = "CARİ YAŞLANDIRMA";
                    break;
            }

            return t;
        }

        #endregion

        #region DownloadDesign

        /// <summary>
        /// Downloads a fixed set of .frz design files for firma_kodu into FrzLocation, one after
        /// another, showing the file number and percent on the loading overlay. A failure on one
        /// file is swallowed and the loop moves on, so the success toast reports only the files
        /// that finished. Returns an empty string when the loop completes, even if no file was
        /// downloaded, and otherwise the exception message.
        /// </summary>
        public static async Task<string> TasarimDownload(this VisualElement P, string firma_kodu)
        {
            string Sonuc = string.Empty;

            try
            {
                await Task.Delay(0);

                PAGELOADING PL = await P.ShowLoader("Lütfen Bekleyiniz ..." + Environment.NewLine + "Tasarımlarınız İndiriliyor 1 / % 0", "");

                try
                {
                    // Sixteen file names are listed. Each one is fetched from TasarimAdresi +
                    // firma_kodu + "/" + name and saved under the same name.
                    List<string> TasarimList = new List<string>() 
                    {
                        "CikisFisi.frz", "GirisFisi.frz", "CikisIadeFisi.frz", "GirisIadeFisi.frz", "IrsaliyeAIade.frz", "IrsaliyeSatis.frz", 
                        "IrsaliyeSIade.frz", "PosABosalt.frz", "PosAIade.frz", "PosAlis.frz", "PosASiparis.frz", "PosAYukle.frz",
                        "PosOdeme.frz", "PosSatis.frz", "PosSIade.frz", "PosTahsilat.frz"
                    };

                    // tasarimno counts every attempt and is the 1-based number shown in the
                    // overlay text. indirilentasarimler counts only files whose copy loop
                    // finished.
                    int tasarimno = 0;
                    int indirilentasarimler = 0;

                    foreach (var element in TasarimList)
                    {
                        tasarimno++;

                        try
                        {
                            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(VallavexAppL.TasarimAdresi + firma_kodu + "/" + element);
                            httpWebRequest.AllowWriteStreamBuffering = true;
                            // The timeout is in milliseconds, so GetResponse waits at most 100
                            // seconds for each file.
                            httpWebRequest.Timeout = 100000;

                            using WebResponse webResponse = httpWebRequest.GetResponse();

                            Stream httpResponseStream = webResponse.GetResponseStream();
                            int bufferSize = 1024;
                            byte[] buffer = new byte[bufferSize];
                            int bytesRead = 0;

                            string filePaths = VallavexAppL.FrzLocation + element;

                            // The old copy is removed before the new one is written. If the
                            // request succeeded but the copy then fails, the file is left partly
                            // written or missing.
                            if (File.Exists(filePaths))
                            {
                                File.Delete(filePaths);
                            }

                            using FileStream fileStream = File.Create(filePaths);

                            // parcaOrani is the share of the file that one 1024-byte chunk stands
                            // for. With ContentLength 10240 it is 0.1, so ten full reads reach 1.0
                            // and the text shows 100. Reads can return fewer bytes than the buffer
                            // holds, so the percent is an estimate.
                            double parcaOrani = (1024.00 / webResponse.ContentLength.ToString().IntX());
                            // This ProgressBar is never added to a page. It only holds the running
                            // fraction, and Xamarin.Forms limits its Progress to the range 0 to 1,
                            // so the shown percent stays within 0 to 100.
                            ProgressBar progressBar = new ProgressBar();
                            progressBar.Progress = 0.00;

                            while ((bytesRead = httpResponseStream.Read(buffer, 0, bufferSize)) != 0)
                            {
                                fileStream.Write(buffer, 0, bytesRead);

                                progressBar.Progress += parcaOrani;

                                // The fraction is rounded to two decimals and multiplied by 100,
                                // so 0.4567 is shown as 46.
                                double y = Math.Round(progressBar.Progress, 2);

                                PL.SetText("Lütfen Bekleyiniz ..." + Environment.NewLine + "Tasarımlarınız İndiriliyor " + tasarimno.ToString() + " / % " + (y * 100).IntX().StrX());

                                // The synchronous Read would otherwise keep the thread busy. This
                                // short await gives the overlay a chance to redraw between chunks.
                                await Task.Delay(1);
                            }

                            // Closing here releases the file before the existence check below. The
                            // using declarations dispose these objects again at the end of the
                            // scope, which is allowed.
                            fileStream.Close();
                            httpResponseStream.Close();
                            webResponse.Close();

                            if (File.Exists(filePaths))
                            {
                                // The text goes back to "% 0" while still showing the number of
                                // the file just written, ready for the next download.
                                PL.SetText("Lütfen Bekleyiniz ..." + Environment.NewLine + "Tasarımlarınız İndiriliyor " + tasarimno.ToString() + " / % 0");
                            }

                            // This count is reached only if nothing above threw for this file.
                            indirilentasarimler++;
                        }
                        catch
                        {
                            
                        }
                    }

                    // SuccessToast is async void and is not awaited, so the overlay is hidden
                    // right away while the toast shows on the main page.
                    P.SuccessToast(indirilentasarimler.ToString() + " Tasarım Dosyası Cihazınıza İndirildi.");
                    await P.HideLoader();

                    Sonuc = string.Empty;
                }
                catch(Exception d)
                {
                    // This catch handles errors outside the per-file loop, such as one from the
                    // success toast or from hiding the overlay, and returns the message.
                    P.ErrToast("İndirme Sırasında Hata Oluştu " + Environment.NewLine + d.Message);
                    Sonuc = d.Message;
                }
            }
            catch (Exception hata)
            {
                // The outermost catch handles failures from ShowLoader itself.
                Sonuc = hata.Message;
            }

            return Sonuc;
        }

        #endregion

        #region App Log

        /// <summary>
        /// Adds the text as a line to a file named after today's date under the Log folder,
        /// creating the folder and file as needed. Any exception is swallowed, so logging never
        /// stops the caller.
        /// </summary>
        public static void LogYaz(this string text)
        {
            try
            {
                string KlasorYolu = VallavexAppL.ApplicationFolder + "Log/";

                if (!Directory.Exists(KlasorYolu))
                {
                    Directory.CreateDirectory(KlasorYolu);
                }

                // One file per calendar day, named by the date in yyyy-MM-dd form with no
                // extension, so lines from the same day are added to the same file.
                string dosya = KlasorYolu + DateTime.Today.ToString("yyyy-MM-dd");

                if (!File.Exists(dosya))
                {
                    // Dispose closes the handle that File.Create returns, so AppendAllText can
                    // open the file without a sharing conflict.
                    File.Create(dosya).Dispose();
                }

                File.AppendAllText(dosya, text + Environment.NewLine);
            }
            catch (Exception )
            {

            }
        }

        /// <summary>
        /// Same as the overload above, but the file name starts with dosyaAdi and a hyphen. With
        /// dosyaAdi "sync" each day gets its own "sync-" file, kept apart from the plain daily log.
        /// Exceptions are swallowed in the same way.
        /// </summary>
        public static void LogYaz(this string text, string dosyaAdi)
        {
            try
            {
                string KlasorYolu = VallavexAppL.ApplicationFolder + "Log/";

                if (!Directory.Exists(KlasorYolu))
                {
                    Directory.CreateDirectory(KlasorYolu);
                }

                string dosya = KlasorYolu + dosyaAdi + "-" + DateTime.Today.ToString("yyyy-MM-dd");

                if (!File.Exists(dosya))
                {
                    File.Create(dosya).Dispose();
                }

                File.AppendAllText(dosya, text + Environment.NewLine);
            }
            catch (Exception )
            {

            }
        }

        #endregion

        /// <summary>
        /// Only a Dark UserAppTheme picks the dark dictionary. Light and Unspecified both get the
        /// light one. Each call adds another merged dictionary and removes none, so repeated calls
        /// stack dictionaries.
        /// </summary>
        public static void SetTheme(this Page P)
        {
            if (Application.Current.UserAppTheme == OSAppTheme.Dark)
            {
                Application.Current.Resources.MergedDictionaries.Add(new Themes.DarkTheme());
            }
            else
            {
                Application.Current.Resources.MergedDictionaries.Add(new Themes.LightTheme());
            }
        }

        /// <summary>
        /// In dark mode the status bar is set to black with the flag false, and the page background
        /// becomes #222222. In any other mode the status bar is set to white with the flag true,
        /// and the page background is left unchanged.
        /// </summary>
        public static void SetStatusBarColor(this Page P) 
        {
            if (Application.Current.UserAppTheme == OSAppTheme.Dark)
            {
                DependencyService.Get<Renderer.IStatusBar>().SetStatusBarColor(false, "#000000");

                P.BackgroundColor = Color.FromHex("#222222");
            }
            else
            {
                DependencyService.Get<Renderer.IStatusBar>().SetStatusBarColor(true, "#ffffff");
            }
        }

        /// <summary>
        /// These four overloads pass dark and the color straight to the platform status bar
        /// service. Color values are turned into a hex RGBA string first. The page or element
        /// argument is not used.
        /// </summary>
        public static void SetStatusBarColor(this Page P, bool dark, Color color) 
        {
            DependencyService.Get<Renderer.IStatusBar>().SetStatusBarColor(dark, color.ToHexRgbaString());
        }

        public static void SetStatusBarColor(this Page P, bool dark, string color)
        {
            DependencyService.Get<Renderer.IStatusBar>().SetStatusBarColor(dark, color);
        }

        public static void SetStatusBarColor(this VisualElement P, bool dark, Color color)
        {
            DependencyService.Get<Renderer.IStatusBar>().SetStatusBarColor(dark, color.ToHexRgbaString());
        }

        public static void SetStatusBarColor(this VisualElement P, bool dark, string color)
        {
            DependencyService.Get<Renderer.IStatusBar>().SetStatusBarColor(dark, color);
        }

        /// <summary>
        /// Asks the platform service for the public app version. If that throws, including the null
        /// reference when no implementation is registered, it shows an error toast and returns
        /// "1.0.0".
        /// </summary>
        public static string AppVersion(this VisualElement element)
        {
            string Sonuc = "1.0.0";

            try
            {
                Sonuc = DependencyService.Get<VallavexApplicationVersion>().ApplicationsPublicVersion();
            }
            catch (Exception hata)
            {
                element.ErrToast(hata.Message);
            }

            return Sonuc;
        }

        #region Whatsapp Function

        public static async Task GoWhatsapp(this VisualElement element, string telefon)
        {
            try
            {
                // telefon is appended to the query string as given, so it must already be in the
                // form the link expects. Any failure to open the browser is shown as an error
                // toast.
                await Browser.OpenAsync("https://api.whatsapp.com/send?phone=" + telefon, BrowserLaunchMode.SystemPreferred);
            }
            catch (Exception hata)
            {
                element.ErrToast(hata.Message);
            }
        }

        #endregion

        #region Xamarin Essential Functions

        /// <summary>
        /// A null element makes the call do nothing, because errors are reported through that
        /// element's toast.
        /// </summary>
        public static async Task OpenBrowser(this VisualElement element, Uri uri)
        {
            if (element != null)
            {
                try
                {
                    await Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
                }
                catch (Exception hata)
                {
                    element.ErrToast(hata.Message);
                }
            }
        }

        /// <summary>
        /// Picks a map URI scheme by platform: Apple Maps on iOS, geo: on Android and bingmaps: on
        /// UWP. On any other platform nothing is opened. The address is appended as given.
        /// </summary>
        public static async Task OpenMap(this VisualElement element, string adress)
        {
            if (element != null)
            {
                try
                {
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        await Xamarin.Essentials.Launcher.OpenAsync("http://maps.apple.com/?q=" + adress);
                    }
                    else if (Device.RuntimePlatform == Device.Android)
                    {
                        await Xamarin.Essentials.Launcher.OpenAsync("geo:0,0?q=" + adress);
                    }
                    else if (Device.RuntimePlatform == Device.UWP)
                    {
                        await Xamarin.Essentials.Launcher.OpenAsync("bingmaps:?where=" + adress);
                    }
                }
                catch (Exception hata)
                {
                    element.ErrToast(hata.Message);
                }
            }
        }

        /// <summary>
        /// Downloads the Tellavia APK into the uygulamalarim folder with a progress overlay and a
        /// cancel button. It returns a message and a flag. The flag is true when the download
        /// finished and the file exists, and also when the user cancelled. It is false on any
        /// error. The overlay is hidden on every path before returning.
        /// </summary>
        public static async Task<Tuple<string, bool>> DownloadTellavia(this VisualElement E)
        {
            string result = string.Empty;
            bool   sonuc  = false;

            // The second argument is the label of the overlay's cancel button, which raises
            // Vazgec.
            var PL = await E.ShowLoader("Son Güncelleme İndiriliyor %0","İptal Et");

            bool iptal = false;

            try
            {
                // PL is null if another overlay was already open. Then this subscription throws and
                // the catch returns the error message.
                // The cancel button only sets a flag. The loop checks it before writing each chunk,
                // so the download stops at the next read.
                PL.Vazgec += (s, ee) => { iptal = true; };

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(VallavexAppL.GuncellemeAdresi + "raviapk/Vallavex_Tellavia.apk");
                httpWebRequest.AllowWriteStreamBuffering = true;
                httpWebRequest.Timeout = 100000;

                using WebResponse webResponse = httpWebRequest.GetResponse();

                Stream httpResponseStream = webResponse.GetResponseStream();
                int bufferSize = 1024;
                byte[] buffer = new byte[bufferSize];
                int bytesRead = 0;

                if (!Directory.Exists(VallavexAppL.ApplicationFolder + "/uygulamalarim")) 
                {
                    Directory.CreateDirectory(VallavexAppL.ApplicationFolder + "/uygulamalarim");
                }

                // The file name includes today's date, so a second download on the same day
                // replaces the earlier file, while downloads on different days stay as separate
                // files.
                string ApkPaths = VallavexAppL.ApplicationFolder + "/uygulamalarim/" + "Vallavex_Tellavia " + DateTime.Now.ToString("yyyy-MM-dd") + ".apk";
                
                if (File.Exists(ApkPaths))
                {
                    File.Delete(ApkPaths);
                }

                using FileStream fileStream = File.Create(ApkPaths);

                // This uses the same per-chunk share as the design download, but y here is a plain
                // double with no limit. With ContentLength 2500 the share is 0.4096, so reads of
                // 1024, 1024 and 452 bytes bring y to 0.41, 0.82 and 1.23.
                double parcaOrani = (1024.00 / webResponse.ContentLength.ToString().IntX());

                double y = 0.00;

                while ((bytesRead = httpResponseStream.Read(buffer, 0, bufferSize)) != 0)
                {
                    // The flag is checked after a read and before the write, so the chunk that was
                    // just read is dropped when the user cancels.
                    if (iptal)
                    {
                        break;
                    }

                    fileStream.Write(buffer, 0, bytesRead);

                    y += parcaOrani;

                    double r = Math.Round(y, 2);

                    PL.SetText("Son Güncelleme İndiriliyor % " + (r * 100).IntX().StrX());

                    await Task.Delay(1);
                }

                fileStream.Close();
                httpResponseStream.Close();
                webResponse.Close();

                // A cancelled download returns true with a cancel message. The partly written APK
                // is left on disk.
                if (iptal) 
                {
                    result = "İndirme İptal Edildi.";
                    sonuc  = true;
                }
                else 
                {
                    // The file was created above, so this check fails only if the file was removed
                    // while the download was running.
                    if (File.Exists(ApkPaths))
                    {
                        result = "Uygulamanız Dahili Depolama -> Documents -> valtano -> Uygulamalarım Klasörüne İndirildi." + Environment.NewLine + "Daha Önce Uygulama Kurulumunuz Var İse Öncelikle Uygulamayı Kaldırınız.";
                        sonuc = true;
                    }
                    else
                    {
                        result = "İndirme Sırasında Hata Oluştu !";
                        sonuc = false;
                    }
                }
            }
            catch (Exception hata)
            {
                result = hata.Message;
                sonuc = false;

                // A 404 is recognised by the text of the exception message, so it depends on that
                // message containing "(404) Not Found".
                if (hata.Message.Contains("(404) Not Found")) {
                    result = "Yüklü Uygulama Bulunamadı. Kaldırılmış olabilir. Lütfen bağlı olduğunuz şube ile iletişime geçiniz.";
                }
            }

            await E.HideLoader();

            return new Tuple<string, bool>(result, sonuc);
        }

        /// <summary>
        /// Works like DownloadTellavia but with no progress text, no cancel button and no 404
        /// message. It always writes to the same file name, replacing the previous copy. The
        /// overlay opens with an empty message and is hidden on every path.
        /// </summary>
        public static async Task<Tuple<string, bool>> DownloadVallavexKarekod(this VisualElement E)
        {
            string result   = string.Empty;
            bool   sonuc    = false;
            
            await E.ShowLoader("","");

            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(VallavexAppL.GuncellemeAdresi + "raviapk/Vallavex_Karekod.apk");
                httpWebRequest.AllowWriteStreamBuffering = true;
                httpWebRequest.Timeout = 100000;

                using WebResponse webResponse = httpWebRequest.GetResponse();

                Stream httpResponseStream = webResponse.GetResponseStream();
                int bufferSize = 1024;
                byte[] buffer = new byte[bufferSize];
                int bytesRead = 0;

                if (!Directory.Exists(VallavexAppL.ApplicationFolder + "/uygulamalarim"))
                {
                    Directory.CreateDirectory(VallavexAppL.ApplicationFolder + "/uygulamalarim");
                }

                string ApkPaths = VallavexAppL.ApplicationFolder + "/uygulamalarim/" + "Vallavex_Karekod.apk";

                if (File.Exists(ApkPaths))
                {
                    File.Delete(ApkPaths);
                }

                using FileStream fileStream = File.Create(ApkPaths);

                while ((bytesRead = httpResponseStream.Read(buffer, 0, bufferSize)) != 0)
                {
                    fileStream.Write(buffer, 0, bytesRead);
                }

                fileStream.Close();
                httpResponseStream.Close();
                webResponse.Close();

                if (File.Exists(ApkPaths))
                {
                    result = "Uygulamanız Dahili Depolama -> Documents -> valtano -> Uygulamalarım Klasörüne İndirildi." + Environment.NewLine + "Daha Önce Uygulama Kurulumunuz Var İse Öncelikle Uygulamayı Kaldırınız.";
                    sonuc = true;
                }
                else
                {
                    result = "İndirme Sırasında Hata Oluştu !";
                    sonuc = false;
                }
            }
            catch (Exception hata)
            { 
                result = hata.Message;
                sonuc = false;
            }

            await E.HideLoader();

            return new Tuple<string, bool>(result, sonuc);
        }

        /// <summary>
        /// PhoneDialer.Open throws ArgumentNullException for an empty number and
        /// FeatureNotSupportedException on devices without a dialer. All three catches handle the
        /// error the same way, by showing its message as an error toast. A null element does
        /// nothing.
        /// </summary>
        public static void PlacePhoneCall(this VisualElement element, string number)
        {
            if (element != null)
            {
                try
                {
                    PhoneDialer.Open(number);
                }
                catch (ArgumentNullException aex)
                {
                    element.ErrToast(aex.Message);
                }
                catch (FeatureNotSupportedException naex)
                {
                    element.ErrToast(naex.Message);
                }
                catch (Exception hata)
                {
                    element.ErrToast(hata.Message);
                }
            }
        }

        #endregion

        #region Loader

        /// <summary>
        /// True from a successful ShowLoader until HideLoader is called with a non-null element.
        /// While it is true, any further ShowLoader call returns null.
        /// </summary>
        public static bool LoaderStatus { get; set; }
        /// <summary>
        /// The overlay made by the last successful ShowLoader. HideLoader does not clear it.
        /// </summary>
        public static PAGELOADING Loader { get; set; }

        /// <summary>
        /// When P is null it returns the current Loader, which may be an old overlay or null,
        /// without showing anything. When an overlay is already open it returns null, so callers
        /// must check the result before using it. Otherwise it creates the overlay, passes it to
        /// the platform loading service, shows it, waits 10 ms and returns it.
        /// </summary>
        public static async Task<PAGELOADING> ShowLoader(this VisualElement P, string message = "", string iptal = "")
        {
            if (P != null)
            {               
                if (LoaderStatus)
                {
                    return null;
                }

                LoaderStatus = true;

                Loader = new PAGELOADING(message,iptal);

                DependencyService.Get<Renderer.ILoadingPageService>().InitLoadingPage(Loader);
                DependencyService.Get<Renderer.ILoadingPageService>().ShowLoadingPage();

                await Task.Delay(10);

                return Loader;
            }

            return Loader;
        }

        /// <summary>
        /// The flag is cleared before the platform hide call. A null P skips both steps, so the
        /// flag stays set and ShowLoader keeps refusing.
        /// </summary>
        public static async Task HideLoader(this VisualElement P)
        {
            if (P != null)
            {
                LoaderStatus = false;

                await Task.Delay(0);

                DependencyService.Get<Renderer.ILoadingPageService>().HideLoadingPage();
            }
        }

        #endregion  

        #region Toast Function

        /// <summary>
        /// Shows a toast with white text on black for Duration seconds, with square corners, on the
        /// given page.
        /// </summary>
        public static async Task ToastAsync(this Page P, string Message, int Duration = 2)
        {
            var messageOptions = new MessageOptions
            {
                Foreground = Color.White,
                Padding    = 10,
                Message    = Message
            };

            var options = new ToastOptions
            {
                Duration        = TimeSpan.FromSeconds(Duration),
                CornerRadius    = 0,
                MessageOptions  = messageOptions,
                BackgroundColor = Color.Black
            };

            await P.DisplayToastAsync(options);
        }

        /// <summary>
        /// Shows a red five-second snackbar asking to confirm exit. Its "Çıkış Yap" action calls
        /// CloseMainWindow on the current process. If the snackbar times out, nothing happens.
        /// </summary>
        public static async Task ApplicationExitQuery(this Page P)
        {
            var messageOptions = new MessageOptions
            {
                Message    = "Uygulamadan Çıkmak İstediğinize " + Environment.NewLine + "Emin misiniz ?",
                Font       = Font.OfSize("NinaNormal", 15),
                Foreground = Color.White
            };

            var options = new SnackBarOptions
            {
                MessageOptions  = messageOptions,
                Duration        = TimeSpan.FromMilliseconds(5000),
                BackgroundColor = Color.Red,
                Actions         = new List<SnackBarActionOptions>()
                {
                    new SnackBarActionOptions()
                    {
                        ForegroundColor = Color.White,
                        BackgroundColor = Color.Red,
                        Font            = Font.OfSize("NinaNormal", 15),
                        Padding         = new Thickness(20, 20),
                        Text            = "Çıkış Yap",
                        Action          = () =>
                        {
                            var surec = System.Diagnostics.Process.GetCurrentProcess();
                            surec.CloseMainWindow();
                            return Task.CompletedTask;
                        },
                    },
                },
            };

            await P.DisplaySnackBarAsync(options);
        }

        /// <summary>
        /// Uses the two-color overload with white button text on a DodgerBlue background.
        /// </summary>
        public static async Task<bool> ApplicationQuery(this VisualElement P, string query, string OnayBtnText, int Second = 3)
        {
            return await P.ApplicationQuery(query, OnayBtnText, Color.White, Color.DodgerBlue, Second);
        }

        /// <summary>
        /// Returns true only if the user tapped the confirm button before the snackbar finished. A
        /// timeout or dismissal leaves result false. The message text is always white; TextColor
        /// only colors the button.
        /// </summary>
        public static async Task<bool> ApplicationQuery(this VisualElement P, string query, string OnayBtnText, Color TextColor, Color BackColor, int Second = 3)
        {
            bool result = false;

            var messageOptions = new MessageOptions
            {
                Message    = query,
                Font       = Font.OfSize("NinaNormal", 15),
                Foreground = Color.White
            };

            var options = new SnackBarOptions
            {
                MessageOptions  = messageOptions,
                Duration        = TimeSpan.FromSeconds(Second),
                BackgroundColor = BackColor,
                Actions = new List<SnackBarActionOptions>() 
                {
                    new SnackBarActionOptions()
                    {
                        ForegroundColor = TextColor,
                        BackgroundColor = BackColor,
                        Font = Font.OfSize("NinaNormal", 15),
                        Padding = new Thickness(20, 20),
                        Text = OnayBtnText,
                        Action = () => { result = true; return Task.CompletedTask; }
                    },
                }
            };

            // result is read after this await, so it holds any change the button's action made
            // while the snackbar was showing.
            await P.DisplaySnackBarAsync(options);

            return result;
        }

        /// <summary>
        /// No BackgroundColor is set here, so the toast uses the toolkit's default background.
        /// </summary>
        public static async Task ToastAsync(this Page P, string Message, Color TextColor, int Duration = 2)
        {
            var messageOptions = new MessageOptions
            {
                Foreground = TextColor,
                Padding    = 10,
                Message    = Message
            };

            var options = new ToastOptions
            {
                Duration        = TimeSpan.FromSeconds(Duration),
                CornerRadius    = 0,
                MessageOptions  = messageOptions
            };

            await P.DisplayToastAsync(options);
        }

        public static async Task ToastAsync(this Page P, string Message, Color TextColor, Color BackColor, int Duration = 2)
        {
            var messageOptions = new MessageOptions
            {
                Foreground = TextColor,
                Padding    = 10,
                Message    = Message
            };

            var options = new ToastOptions
            {
                Duration        = TimeSpan.FromSeconds(Duration),
                CornerRadius    = 0,
                MessageOptions  = messageOptions,
                BackgroundColor = BackColor
            };

            await P.DisplayToastAsync(options);
        }

        /// <summary>
        /// DisplayToastAsync is started but not awaited, so this returns at once and any error from
        /// the toast task does not reach the caller.
        /// </summary>
        public static void Toast(this Page P, string Message, int Duration = 2)
        {
            var messageOptions = new MessageOptions
            {
                Foreground = Color.White,
                Padding    = 10,
                Message    = Message
            };

            var options = new ToastOptions
            {
                Duration        = TimeSpan.FromSeconds(Duration),
                CornerRadius    = 0,
                MessageOptions  = messageOptions,
                BackgroundColor = Color.Black
            };

            P.DisplayToastAsync(options);
        }

        public static void Toast(this Page P, string Message, Color BackColor, int Duration = 2)
        {
            var messageOptions = new MessageOptions
            {
                Foreground = Color.White,
                Padding    = 10,
                Message    = Message
            };

            var options = new ToastOptions
            {
                Duration        = TimeSpan.FromSeconds(Duration),
                CornerRadius    = 0,
                MessageOptions  = messageOptions,
                BackgroundColor = BackColor
            };

            P.DisplayToastAsync(options);
        }

        /// <summary>
        /// The success helpers use green #24695c with white text. Being async void, they cannot be
        /// awaited, and any error they raise is not returned to the caller.
        /// </summary>
        public static async void SuccessToast(this Page P, string Message, int Duration = 4)
        {
            await VallavexToast(Message, Duration, Color.FromHex("#24695c"), Color.White, P);
        }

        /// <summary>
        /// P is ignored. The toast always shows on Application.Current.MainPage.
        /// </summary>
        public static async void SuccessToast(this VisualElement P, string Message, int Duration = 4)
        {
            _ = P;

            await VallavexToast(Message, Duration, Color.FromHex("#24695c"), Color.White, Application.Current.MainPage);
        }

        /// <summary>
        /// Unlike SuccessToast, this shows the toast on P itself through VallavexToastV1.
        /// </summary>
        public static async void SuccessToastV1(this VisualElement P, string Message, int Duration = 4)
        {
            _ = P;

            await VallavexToastV1(Message, Duration, Color.FromHex("#24695c"), Color.White, P);
        }

        /// <summary>
        /// Shows a yellow snackbar with black text on P itself.
        /// </summary>
        public static async void WarningToastV1(this VisualElement P, string Message, int Duration = 2)
        {
            _ = P;

            await VallavexXToast(Message, Duration, Color.FromHex("#FFCC00"), Color.Black, P);
        }

        /// <summary>
        /// Unlike SuccessToast on a Page, this shows a snackbar with an "X" button instead of a
        /// toast, and it can be awaited.
        /// </summary>
        public static async Task SuccessToastAsync(this Page P, string Message, int Duration = 4)
        {
            await VallavexXToast(Message, Duration, Color.FromHex("#24695c"), Color.White, P);
        }

        public static async Task SuccessToastAsync(this VisualElement P, string Message, int Duration = 4)
        {
            _ = P;

            await VallavexXToast(Message, Duration, Color.FromHex("#24695c"), Color.White, Application.Current.MainPage);
        }

        /// <summary>
        /// P is ignored. The snackbar shows on V.
        /// </summary>
        public static async Task SuccessToastAsync(this VisualElement P, string Message, VisualElement V, int Duration = 4)
        {
            _ = P;

            await VallavexXToast(Message, Duration, Color.FromHex("#24695c"), Color.White, V);
        }

        /// <summary>
        /// Error helpers use a red background with white text and show as a snackbar with an "X"
        /// button.
        /// </summary>
        public static async void ErrToast(this Page P, string Message, int Duration = 4)
        {
            await VallavexXToast(Message, Duration, Color.Red, Color.White, P);
        }

        /// <summary>
        /// P is ignored. The snackbar always shows on the main page.
        /// </summary>
        public static async void ErrToast(this VisualElement P, string Message, int Duration = 4)
        {
            _ = P;

            await VallavexXToast(Message, Duration, Color.Red, Color.White, Application.Current.MainPage);
        }

        /// <summary>
        /// Despite the target argument, VallavexToast always shows on the main page.
        /// </summary>
        public static async void ErrToast(this VisualElement P, string Message, VisualElement V, int Duration = 4)
        {
            _ = P;

            await VallavexToast(Message, Duration, Color.Red, Color.White, V);
        }

        /// <summary>
        /// Here V is ignored and the snackbar shows on P, the opposite of the SuccessToastAsync
        /// overload that takes V.
        /// </summary>
        public static async Task ErrToastAsync(this VisualElement P, string Message, VisualElement V, int Duration = 4)
        {
            _ = V;

            await VallavexXToast(Message, Duration, Color.Red, Color.White, P);
        }

        public static async Task ErrToastAsync(this VisualElement P, string Message, int Duration = 4)
        {
            _ = P;

            await VallavexXToast(Message, Duration, Color.Red, Color.White, Application.Current.MainPage);
        }

        /// <summary>
        /// This Page overload shows a plain yellow toast with black text instead of a snackbar, and
        /// does not await it.
        /// </summary>
        public static void WarningToast(this Page P, string Message, int Duration = 2)
        {
            var messageOptions = new MessageOptions
            {
                Foreground = Color.Black,
                Padding    = 10,
                Message    = Message
            };

            var options = new ToastOptions
            {
                Duration        = TimeSpan.FromSeconds(Duration),
                CornerRadius    = 0,
                MessageOptions  = messageOptions,
                BackgroundColor = Color.FromHex("#FFCC00")
            };

            P.DisplayToastAsync(options);
        }

        /// <summary>
        /// V is ignored. The snackbar shows on the page P.
        /// </summary>
        public static async void WarningToast(this VisualElement V, string Message, Page P, int Duration = 2)
        {
            _ = V;

            await VallavexXToast(Message, Duration, Color.FromHex("#FFCC00"), Color.Black, P);
        }

        /// <summary>
        /// P is ignored. The yellow snackbar shows on the main page.
        /// </summary>
        public static async void WarningToast(this VisualElement P, string Message, int Duration = 2)
        {
            _ = P;

            await VallavexXToast(Message, Duration, Color.FromHex("#FFCC00"), Color.Black, Application.Current.MainPage);
        }

        /// <summary>
        /// Shared snackbar builder for most toast helpers. It uses the NinaNormal font at size 15
        /// and shows an "X" action whose callback only returns a completed task. The task completes
        /// when DisplaySnackBarAsync on P completes.
        /// </summary>
        private static async Task VallavexXToast(string Message,int Duration, Color BackColor, Color ForeColor, VisualElement P)
        {
            var messageOptions = new MessageOptions
            {
                Message    = Message, 
                Font       = Font.OfSize("NinaNormal", 15),
                Foreground = ForeColor
            };

            var options = new SnackBarOptions
            {
                MessageOptions  = messageOptions,
                Duration        = TimeSpan.FromSeconds(Duration),
                BackgroundColor = BackColor, 
                Actions = new List<SnackBarActionOptions>() 
                {
                    new SnackBarActionOptions()
                    {
                        ForegroundColor = ForeColor,
                        BackgroundColor = BackColor,
                        Font = Font.OfSize("NinaNormal", 15),
                        Padding = new Thickness(20, 20),
                        Text = "X",
                        Action = () => Task.CompletedTask
                    },
                }
            };

            await P.DisplaySnackBarAsync(options);
        }

        /// <summary>
        /// Shared toast builder: no action button, padding 10 and square corners.
        /// </summary>
        private static async Task VallavexToast(string Message, int Duration, Color BackColor, Color ForeColor, VisualElement P)
        {
            _ = P;

            var messageOptions = new MessageOptions
            {
                Foreground = ForeColor,
                Padding    = 10,
                Message    = Message
            };

            var options = new ToastOptions
            {
                Duration        = TimeSpan.FromSeconds(Duration),
                CornerRadius    = 0,
                MessageOptions  = messageOptions,
                BackgroundColor = BackColor
            };

            await Application.Current.MainPage.DisplayToastAsync(options);
        }

        /// <summary>
        /// Same toast as VallavexToast, but it is shown on P instead of the main page.
        /// </summary>
        private static async Task VallavexToastV1(string Message, int Duration, Color BackColor, Color ForeColor, VisualElement P)
        {
            _ = P;

            var messageOptions = new MessageOptions
            {
                Foreground = ForeColor,
                Padding    = 10,
                Message    = Message
            };

            var options = new ToastOptions
            {
                Duration        = TimeSpan.FromSeconds(Duration),
                CornerRadius    = 0,
                MessageOptions  = messageOptions,
                BackgroundColor = BackColor
            };

            await P.DisplayToastAsync(options);
        }

        #endregion

        #region Sound Of Page

        /// <summary>
        /// Playback is queued on the main thread, so this returns before the sound starts. Any
        /// error, including a missing IAudio implementation, is swallowed inside the queued action.
        /// FileName is passed to the platform service unchanged.
        /// </summary>
        public static void PlayMp3(this Element P, string FileName)
        {
            Device.BeginInvokeOnMainThread(
                   () =>
                   {
                       try
                       {
                           DependencyService.Get<IAudio>().PlayAudioFile(FileName);
                       }
                       catch
                       {

                       }
                   });
        }

        #endregion

        #region Toast Function V2

        /// <summary>
        /// Shows a toast with the given text and background colors for Duration seconds. It is not
        /// awaited, so the call returns at once.
        /// </summary>
        public static void Toast(this Page P, string Message, Color TextColor, Color BackColor, int Duration = 2)
        {
            var messageOptions = new MessageOptions
            {
                Foreground = TextColor,
                Padding    = 10,
                Message    = Message
            };

            var options = new ToastOptions
            {
                Duration        = TimeSpan.FromSeconds(Duration),
                CornerRadius    = 0,
                MessageOptions  = messageOptions,
                BackgroundColor = BackColor
            };

            P.DisplayToastAsync(options);
        }

        #endregion

        #region ModalView

        /// <summary>
        /// With Kontrol true, it does nothing but hide the overlay when a page of the same runtime
        /// type is already on the main page's modal stack. Otherwise it pushes NextPage as a modal
        /// from P, fades it in from 0.1 to 1 over 250 ms and sets the status bar for the current
        /// theme. Errors are shown on the main page.
        /// </summary>
        public static async Task OpenPage(this Page P, Page NextPage, bool Kontrol = false)
        {
            try
            {
                if (Kontrol) 
                {
                    // Types are compared with GetType, so only the exact same class counts as a
                    // duplicate and subclasses do not.
                    if (Application.Current.MainPage.Navigation.ModalStack.ToList().Where(x => x.GetType() == NextPage.GetType()).FirstOrDefault() != null) 
                    {
                        await P.HideLoader();
                        return;
                    }
                }

                NextPage.Opacity = 0.1;
                NextPage.IsBusy  = false;
                // A faint background with alpha 0.1 replaces the page's own background, so the
                // page it opens over shows through during the fade.
                NextPage.BackgroundColor = new Color(Color.Transparent.R, Color.Transparent.G, Color.Transparent.B, 0.1);

                // The fade runs only after the push has finished, so the page appears at opacity
                // 0.1 and then fades in.
                await P.Navigation.PushModalAsync(NextPage);
                await NextPage.FadeTo(1, 250, Easing.CubicInOut);

                // Opacity is set again in case the fade was cancelled before it reached 1.
                NextPage.Opacity = 1;

                NextPage.SetStatusBarColor();
            }
            catch (Exception hata)
            {
                Application.Current.MainPage.ErrToast(hata.Message);
            }

            // Runs on every other path, so an overlay opened before navigation is closed; the
            // Kontrol early return above closes it itself.
            await P.HideLoader();
        }

        /// <summary>
        /// The element overload does the same push and fade, but it has no duplicate check and does
        /// not change the status bar color.
        /// </summary>
        public static async Task OpenPage(this VisualElement P, Page NextPage)
        {
            try
            {
                NextPage.Opacity = 0.1;
                NextPage.IsBusy = false;
                NextPage.BackgroundColor = new Color(Color.Transparent.R, Color.Transparent.G, Color.Transparent.B, 0.1);

                await P.Navigation.PushModalAsync(NextPage);
                await NextPage.FadeTo(1, 250, Easing.CubicInOut);

                NextPage.Opacity = 1;
            }
            catch (Exception hata)
            {
                Application.Current.MainPage.ErrToast(hata.Message);
            }

            await P.HideLoader();
        }

        /// <summary>
        /// Shared by both ClosePage overloads. While one close is running, any other call returns
        /// immediately, so a quick double tap pops only once. It is reset after the try/catch, so a
        /// failed pop does not leave it set.
        /// </summary>
        static bool IsBusyBack = false;

        /// <summary>
        /// Fades BackPage to 0.1 over timeanimasyon milliseconds, pops the top modal from
        /// CurrentPage's navigation, then restores BackPage's opacity, rotations and scale so it
        /// looks normal if it is shown again. With a null BackPage it only pops.
        /// </summary>
        public static async Task ClosePage(this Page CurrentPage, Page BackPage, uint timeanimasyon = 250)
        {
            if (IsBusyBack) 
            {
                return;
            }

            IsBusyBack = true;

            try
            {
                if (BackPage != null)
                {
                    BackPage.BackgroundColor = new Color(Color.Transparent.R, Color.Transparent.G, Color.Transparent.B, 0.1);
                    await BackPage.FadeTo(0.1, timeanimasyon, Easing.CubicInOut);
                }

                await CurrentPage.Navigation.PopModalAsync();

                if (BackPage != null)
                {
                    BackPage.Opacity  = 1;
                    BackPage.Rotation = 0;
                    BackPage.RotationX = 0;
                    BackPage.RotationY = 0;
                    BackPage.Scale = 1;
                }
            }
            catch (Exception hata)
            {
                Application.Current.MainPage.ErrToast(hata.Message);
            }

            IsBusyBack = false;
        }

        /// <summary>
        /// Pops from the main page's navigation rather than from BackPage's own. With Kontrol true,
        /// the pop happens only if a page of BackPage's type is on the modal stack, and it removes
        /// the topmost modal, which is not necessarily that page.
        /// </summary>
        public static async Task ClosePage(this Page BackPage, bool Kontrol = false, uint timeanimasyon = 250)
        {
            if (IsBusyBack)
            {
                return;
            }

            IsBusyBack = true;

            try
            {
                if (BackPage != null)
                {
                    BackPage.BackgroundColor = new Color(Color.Transparent.R, Color.Transparent.G, Color.Transparent.B, 0.1);
                    await BackPage.FadeTo(0.1, timeanimasyon, Easing.CubicInOut);
                }

                if (Kontrol) 
                {
                    if (Application.Current.MainPage.Navigation.ModalStack.ToList().Where(x => x.GetType() == BackPage.GetType()).FirstOrDefault() != null) 
                    {
                        await Application.Current.MainPage.Navigation.PopModalAsync();
                    }
                }
                else
                {
                    await Application.Current.MainPage.Navigation.PopModalAsync();
                }

                if (BackPage != null)
                {
                    BackPage.Opacity   = 1;
                    BackPage.Rotation  = 0;
                    BackPage.RotationX = 0;
                    BackPage.RotationY = 0;
                    BackPage.Scale     = 1;
                }
            }
            catch (Exception hata)
            {
                Application.Current.MainPage.ErrToast(hata.Message);
            }

            IsBusyBack = false;
        }

        /// <summary>
        /// Moves the element left and right with falling amplitude: ±15, ±10 and ±5, with ±25 first
        /// when YirmiBes is set. Each move takes timeout milliseconds, so the default of 50 ms
        /// lasts 300 ms, or 400 ms with YirmiBes.
        /// </summary>
        public static async Task ShakeAnimationAsync(this VisualElement obj, bool YirmiBes = false, uint timeout = 50)
        {
            if (YirmiBes)
            {
                await obj.TranslateTo(-25, 0, timeout);
                await obj.TranslateTo(25, 0, timeout);
            }

            await obj.TranslateTo(-15, 0, timeout);
            await obj.TranslateTo(15, 0,  timeout);

            await obj.TranslateTo(-10, 0, timeout);
            await obj.TranslateTo(10,  0, timeout);

            await obj.TranslateTo(-5, 0, timeout);
            await obj.TranslateTo(5,  0, timeout);

            // The last move ends at +5, so the element is snapped back to 0 without animation.
            obj.TranslationX = 0;
        }

        /// <summary>
        /// Opacity is set again after FadeTo so the target value is kept even if the animation was
        /// cancelled.
        /// </summary>
        public static async Task OpacityAnimationAsync(this VisualElement obj, double op = 1, uint timeout = 50)
        {
            await obj.FadeTo(op, timeout);
            obj.Opacity = op;
        }

        /// <summary>
        /// A fire-and-forget version of OpacityAnimationAsync. Callers cannot await it or catch its
        /// errors.
        /// </summary>
        public static async void OpacityAnimation(this VisualElement obj, double op = 1, uint timeout = 50)
        {
            await obj.FadeTo(op, timeout);
            obj.Opacity = op;
        }

        /// <summary>
        /// A fire-and-forget version of ShakeAnimationAsync with the same steps.
        /// </summary>
        public static async void ShakeAnimation(this VisualElement obj, bool YirmiBes = false, uint timeout = 50)
        {
            if (YirmiBes)
            {
                await obj.TranslateTo(-25, 0, timeout);
                await obj.TranslateTo(25, 0, timeout);
            }

            await obj.TranslateTo(-15, 0, timeout);
            await obj.TranslateTo(15, 0, timeout);

            await obj.TranslateTo(-10, 0, timeout);
            await obj.TranslateTo(10, 0, timeout);

            await obj.TranslateTo(-5, 0, timeout);
            await obj.TranslateTo(5, 0, timeout);

            obj.TranslationX = 0;
        }

        #endregion

        #region Magaza Seçim

        /// <summary>
        /// Makes pos the only row in the settings database's tb_pos table. It creates the table if
        /// needed, marks the row with secim = 1, deletes all rows, inserts pos and sets it as
        /// VallavexAppL.AktifPos.
        /// </summary>
        public static void SetSubeSecim(this tb_pos pos) 
        {
            SQLite.SQLiteConnection db = new SQLite.SQLiteConnection(VallavexAppL.AyarDbPath);

            db.CreateTable<tb_pos>();

            pos.secim = 1;

            db.DeleteAll<tb_pos>();
            db.Insert(pos);
            VallavexAppL.AktifPos = pos;

            db.Close();
        }

        /// <summary>
        /// Reads the first tb_pos row with secim = 1 from the settings database, or null if none is
        /// found. It assigns that result to VallavexAppL.AktifPos even when it is null, replacing
        /// any earlier value.
        /// </summary>
        public static tb_pos GetSubeSecim()
        {
            SQLite.SQLiteConnection db = new SQLite.SQLiteConnection(VallavexAppL.AyarDbPath);

            db.CreateTable<tb_pos>();

            var pos = db.Query<tb_pos>("select * from tb_pos where secim = 1").FirstOrDefault();
            VallavexAppL.AktifPos = pos;

            db.Close();

            return pos;
        }

        #endregion
    }
}
