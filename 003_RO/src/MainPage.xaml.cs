/*
 * Main menu page that loads the stored printer, asks the platform print service to switch
 * Bluetooth on, and shows the active user's name and the app version. Its button handlers open
 * slip list pages for donations and aid, donor list and donor edit pages, a printer picker and a
 * menu action sheet, and most of them show a loader before navigating. The printer choice lives in
 * the static VallavexAppL.Bluet, which the constructor, OnAppearing and Click_Yazici all read or
 * replace. A ModalPopping handler resets the status bar color whenever a modal page is closed.
 */
using System;
using RO.Pages;
using System.Linq;
using RO.Provider;
using VelvoRio;
using VelvoRio.Models;
using VelvoRio.Renderer;
using VelvoRio.RServices;
using System.Collections.Generic;
using Sharpnado.Shades;
using Xamarin.Forms;

namespace RO
{
    public partial class MainPage : TellaviaContentPage
    {
        public MainPage()
        {
            InitializeComponent();

            // A fresh MdlYazici is created and its Get() is called before anything reads
            // YaziciVarYok in OnAppearing.
            VallavexAppL.Bluet = new MdlYazici();
            VallavexAppL.Bluet.Get();

            DependencyService.Get<IPrintService>().BluetoothOpenClose(true);

            lblKullaniciAdi.Text = App.AktifKullanici.adi + " " + App.AktifKullanici.soyadi;

            lblVersion.Text = "Version: " + FunctionAnimation.AppVersion(this);

            // The handler is attached to the application-wide event, and nothing in this class
            // detaches it.
            Application.Current.ModalPopping += Current_ModalPopping;

        }

        private void Current_ModalPopping(object sender, ModalPoppingEventArgs e)
        {
            // A count of 1 means the modal being popped is the last one, so this page becomes
            // visible again and gets the same orange bar as in OnAppearing.
            if (Application.Current.MainPage.Navigation.ModalStack.Count == 1)
            {
                DependencyService.Get<IStatusBar>().SetStatusBarColor(false, "#f5561f");

                return;
            }

            // Otherwise another modal stays on top, so the bar follows the system theme: black in
            // dark mode, white in any other mode.
            if (Application.Current.RequestedTheme == OSAppTheme.Dark)
            {
                DependencyService.Get<IStatusBar>().SetStatusBarColor(true, "#000000");
            }
            else
            {
                DependencyService.Get<IStatusBar>().SetStatusBarColor(true, "#ffffff");
            }
        }

        /// <summary>
        /// Static page references outlive any single MainPage instance; of these, only PBL is used
        /// here, as a cached donor list.
        /// </summary>
        public static PAGETANIM PPK { set; get; }
        public static PAGETANIM PBT { set; get; }
        public static PAGESTOK PSL { set; get; }
        public static PAGEBAGISCI PBL { set; get; }
        /// <summary>
        /// Cleared and then replaced by the scan result in Click_Yazici.
        /// </summary>
        static List<MdlYazici> Yazicilar = new List<MdlYazici>();


        protected override void OnAppearing()
        {
            base.OnAppearing();

            DependencyService.Get<IStatusBar>().SetStatusBarColor(false, "#f5561f");

            // The warning is shown each time the page appears while no printer is selected.
            if (!VallavexAppL.Bluet.YaziciVarYok)
            {
                FunctionAnimation.WarningToast(this, "Yazıcı Seçiniz!", 2);
            }
        }

        async void Click_AyniBagis(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this);

            PAGEBAGIS PB = new PAGEBAGIS(VelvoRio.Models.FisTip.TellaviaABagis, "AYNİ BAĞIŞ LİSTE");
            // The page is pushed first and its data is loaded only afterwards.
            await FunctionAnimation.OpenPage(this, PB, false);
            await PB.LoadData();
        }

        async void Click_NakdiBagis(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this);

            PAGEBAGIS PB = new PAGEBAGIS(VelvoRio.Models.FisTip.TellaviaNBagis, "NAKDİ BAĞIŞ LİSTESİ");
            await FunctionAnimation.OpenPage(this, PB, false);
            await PB.LoadData();
        }
        async void Click_Menu(object sender, EventArgs e)
        {
            string Action = "";
            // The iOS sheet leaves out "Son Güncellemeyi İndir", so that case can only be reached
            // on other platforms.
            if (Device.RuntimePlatform == "iOS")
            {
                Action = await DisplayActionSheet("Yapılacak İşlemi Seçiniz", "Vazgeç", null, "Server Kontrolü Yap", "Tasarımları İndir", "Hesap Değiştir", "Uygulamadan Çık");
            }
            else
            {
                Action = await DisplayActionSheet("Yapılacak İşlemi Seçiniz", "Vazgeç", null, "Server Kontrolü Yap", "Tasarımları İndir", "Son Güncellemeyi İndir", "Hesap Değiştir", "Uygulamadan Çık");
            }

            // Cancelling returns "Vazgeç" or null, which matches no case, so nothing happens.
            switch (Action)
            {
                case "Server Kontrolü Yap":

                    // The message is sent with "-1" as its sender value.
                    MessagingCenter.Send<string>("-1", "ServerKontrol");

                    break;
                case "Tasarımları İndir":


                    await FunctionAnimation.TasarimDownload(this, VallavexAppL.AktifSube.FirmaKodu);

                    break;
                case "Son Güncellemeyi İndir":


                    // Item1 carries the message text and Item2 the success flag, which picks
                    // between a success toast and an error toast.
                    var result = await FunctionAnimation.DownloadTellavia(this);
                    if (result.Item2 == true)
                        FunctionAnimation.SuccessToast(this, result.Item1, 4);
                    else
                        FunctionAnimation.ErrToast(this, result.Item1, 4);

                    break;

                case "Hesap Değiştir":

                    // The same sender and arguments are passed on to the existing button handlers.
                    Click_HesapDegistir(sender, e);
                    break;

                case "Uygulamadan Çık":
                    Click_CikisYap(sender, e);
                    break;

            }
        }

        async void Click_HesapDegistir(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this);

            await App.OpenLoginPage();

            await FunctionAnimation.HideLoader(this);
        }


        void Click_CikisYap(object sender, EventArgs e)
        {
            // The exit query is run on the main thread because it shows UI.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await FunctionAnimation.ApplicationExitQuery(this);
            });
        }

        async void Click_YeniAyniBagis(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this);

            PAGEBAGIS PB = new PAGEBAGIS(VelvoRio.Models.FisTip.TellaviaABagis, "AYNİ BAĞIŞ LİSTE");
            await FunctionAnimation.OpenPage(this, PB, false);
            // Instead of loading the list, the new-row handlers stop the page's loader and start a
            // new row at once.
            PB.PageLoader.IsRunning = false;
            PB.PerformNewRow(sender, e);
        }

        async void Click_YeniNakdiBagis(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this);

            PAGEBAGIS PB = new PAGEBAGIS(FisTip.TellaviaNBagis, "NAKDİ BAĞIŞ LİSTESİ");
            await FunctionAnimation.OpenPage(this, PB, false);
            PB.PageLoader.IsRunning = false;
            PB.PerformNewRow(sender, e);
        }
        private async void Click_Yazici(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this, "Yazıcılar Taranıyor.");

            Yazicilar.Clear();
            List<MdlYazici> Yaziciliste = await DependencyService.Get<IPrintService>().GetList();
            // Yazicilar now refers to the same list object, so the entry added below also appears
            // in it.
            Yazicilar = Yaziciliste;

            // An empty scan, or a first entry whose Address equals its Name, is taken as "no
            // printer list", so the sheet is never shown.
            if (Yaziciliste.Count == 0 || Yaziciliste.First().Address == Yaziciliste.First().Name)
            {
                FunctionAnimation.WarningToast(this, "Yazıcı Listesi Bulunamadı.", 2);
                await FunctionAnimation.HideLoader(this);

                return;
            }
            // This entry is the choice for clearing the selection; its Name is checked after the
            // sheet closes.
            Yaziciliste.Add(new MdlYazici { Address = "", Name = "Yazıcı Seçimini Kaldır" });

            await FunctionAnimation.HideLoader(this);

            // Only names are shown, and the choice is mapped back by Name, so if two printers
            // share a name, the first one wins.
            string action = await DisplayActionSheet("Yazıcı Seçiniz", "Vazgeç", null, Yaziciliste.Select(x => x.Name).ToArray());

            if (!string.IsNullOrEmpty(action))
            {
                if (action == "Yazıcı Seçimini Kaldır")
                {
                    // Clearing the choice replaces Bluet with an empty MdlYazici and calls Update
                    // on it.
                    VallavexAppL.Bluet = new MdlYazici();
                    VallavexAppL.Bluet.Update();

                    return;
                }

                MdlYazici Yazicimiz = Yaziciliste.Where(x => x.Name == action).FirstOrDefault();

                if (Yazicimiz != null)
                {
                    VallavexAppL.Bluet = Yazicimiz;

                    // Update returns error text; a null or empty result counts as success and
                    // shows no toast.
                    string Hataa = VallavexAppL.Bluet.Update();

                    if (!string.IsNullOrEmpty(Hataa))
                    {
                        FunctionAnimation.ErrToast(this, Hataa, 4);
                    }
                }
            }

        }
        async void Click_BagisciListe(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this);

            bool Loadd = false;
            // The donor page is built once and then reused, so only the first tap calls LoadData;
            // later taps reopen the cached page with its existing data.
            if (PBL == null)
            {
                Loadd = true;
                PBL = new PAGEBAGISCI();
            }

            await FunctionAnimation.OpenPage(this, PBL, false);

            if (Loadd) await PBL.LoadData();

            await FunctionAnimation.HideLoader(this);
        }

        async void Click_YeniBagisci(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this);

            // ManagerCari is built from the active user and branch and supplies a blank donor and
            // a blank address for the edit page.
            ManagerCari BLL = new ManagerCari(App.AktifKullanici, VallavexAppL.AktifSube);

            PAGEBAGISCIEDIT PBAE = new PAGEBAGISCIEDIT(BLL.GetBosBagisci(), BLL.GetBosAdres(0));
            await FunctionAnimation.OpenPage(this, PBAE, true);
            await FunctionAnimation.HideLoader(this);
        }

        async void Click_AyniYardim(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this);

            // Aid lists reuse PAGEBAGIS and differ only in the FisTip and the title.
            PAGEBAGIS PB = new PAGEBAGIS(FisTip.TellaviaAYardim, "AYNİ YARDIM LİSTE");
            await FunctionAnimation.OpenPage(this, PB, false);
            await PB.LoadData();
        }

        async void Click_NakdiYardim(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this);

            PAGEBAGIS PB = new PAGEBAGIS(FisTip.TellaviaNYardim, "NAKDİ YARDIM LİSTESİ");
            await FunctionAnimation.OpenPage(this, PB, false);
            await PB.LoadData();
        }

    }
}
