/*
 * Edits one donation line (`Data`) against its header record (`Baslik`). The donor, project code
 * and document type come from picker pages held in static slots on `MainPage`. `EventFill` hooks
 * this page's `Select` handlers onto those pickers, and `Birak` unhooks them once the page leaves
 * the modal stack. Saving checks `Data`, copies its fields into `Baslik` and sends both through
 * `ManagerBagis`. If a printer is present, it fetches the saved receipt and prints it. Then it
 * closes the page and raises `Completed`.
 */
using System;
using System.Linq;
using VelvoRio;
using VelvoRio.Models;
using VelvoRio.Modelss;
using RO.Models;
using RO.Provider;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RO.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAGENBAGISEDIT : VelvoRio.Renderer.TellaviaContentPage
    {
        /// <summary>
        /// Bindable form of `Data` with two-way binding by default; the constructor always assigns
        /// it, so the page works on the detail object the caller passes in.
        /// </summary>
        public static readonly BindableProperty DataProperty = BindableProperty.Create(propertyName: "Data", returnType: typeof(m_te_fis_detay), declaringType: typeof(m_te_fis_detay), defaultValue: new m_te_fis_detay(), defaultBindingMode: BindingMode.TwoWay, propertyChanged: (b, o, n) =>
        {
            if (b != null && n != null) ((PAGENBAGISEDIT)b).Data = (m_te_fis_detay)n;
        });
        public m_te_fis_detay Data { get { return (m_te_fis_detay)GetValue(DataProperty); } set { SetValue(DataProperty, value); } }
        /// <summary>
        /// Built in the constructor from the active user and branch; `Send` and `Get` report their
        /// outcome through its `IsSuccess` and `Message`, which the save handler reads right after
        /// each call.
        /// </summary>
        private ManagerBagis ManagerBagis { get; set; }
        /// <summary>
        /// The picker pages are held in static slots on MainPage, so one instance is shared by
        /// every edit page opened after it; each new edit page adds its own Select handler to that
        /// shared instance and takes it off again when it closes.
        /// </summary>
        private PAGETANIM P_ProjeKodu { get { return MainPage.PPK; } set { MainPage.PPK = value; } }
        private PAGETANIM P_BelgeTipi { get { return MainPage.PBT; } set { MainPage.PBT = value; } }
        private PAGEBAGISCI P_BagisciListe { get { return MainPage.PBL; } set { MainPage.PBL = value; } }
        private m_tb_cari Bagisci { get; set; }
        private m_te_fis_detay Baslik { get; set; }
        /// <summary>
        /// Starts with an empty handler, so `Invoke` in the save handler needs no null check.
        /// </summary>
        public event EventHandler Completed = (b, e) => { };
        /// <summary>
        /// Records which picker instances this page has already hooked, so a later `EventFill` call
        /// after one picker is created adds no second handler to the others.
        /// </summary>
        private readonly System.Collections.Generic.HashSet<Page> Bagli = new System.Collections.Generic.HashSet<Page>();
        /// <summary>
        /// Collects one unsubscribe action per hooked picker; it starts empty, so calling it with
        /// nothing hooked does nothing.
        /// </summary>
        private Action Birak = delegate { };



        /// <summary>
        /// `EventFill` runs last and hooks only pickers that earlier pages already created and left
        /// in the `MainPage` slots.
        /// </summary>
        public PAGENBAGISEDIT(m_te_fis_detay Baslik, m_te_fis_detay Data)
        {
            ManagerBagis = new ManagerBagis(App.AktifKullanici, VallavexAppL.AktifSube);
            this.Data = Data;
            this.Baslik = Baslik;
            InitializeComponent();
            EventFill();
        }

        private void EventFill()
        {
            // Only pages that already exist get a handler here, each once; a picker created later
            // by a click handler calls EventFill again for its own handler.
            if (P_ProjeKodu != null && Bagli.Add(P_ProjeKodu))
            {
                // The local copy is what the unsubscribe lambda captures, so `Birak` removes the
                // handler from this exact instance even if the static slot is later replaced.
                PAGETANIM secici = P_ProjeKodu;
                EventHandler<tb_tanim> isleyici = async (s, tanim) =>
                {
                    txtProjeKodu.Text = tanim.aciklama;
                    txtProjeKodu.Value = tanim.refno;
                    // Closes whichever picker is in the static slot at selection time, after the
                    // chosen text and reference number are shown in the field.
                    await FunctionAnimation.ClosePage(P_ProjeKodu, false, 250);
                };
                secici.Select += isleyici;
                Birak += () => secici.Select -= isleyici;
            }
            if (P_BelgeTipi != null && Bagli.Add(P_BelgeTipi))
            {
                PAGETANIM secici = P_BelgeTipi;
                EventHandler<tb_tanim> isleyici = async (s, tanim) =>
                {
                    txtBelgeTipi.Text = tanim.aciklama;
                    txtBelgeTipi.Value = tanim.refno;
                    await FunctionAnimation.ClosePage(P_BelgeTipi, false, 250);
                };
                secici.Select += isleyici;
                Birak += () => secici.Select -= isleyici;
            }
            if (P_BagisciListe != null && Bagli.Add(P_BagisciListe))
            {
                PAGEBAGISCI secici = P_BagisciListe;
                EventHandler<m_tb_cari> isleyici = async (s, cari) =>
                {
                    Bagisci = cari;
                    txtBagisci.Text = cari.cari_unvani;
                    txtBagisci.Value = cari.carino;
                    await FunctionAnimation.ClosePage(P_BagisciListe, false, 250);
                };
                secici.Select += isleyici;
                Birak += () => secici.Select -= isleyici;
            }
        }

        /// <summary>
        /// A picker opened over this page leaves it on the modal stack; once it is off the stack
        /// (saved or closed with back), the shared pickers let go of its handlers.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Opening a picker over this page also fires `OnDisappearing` while the page stays on
            // the stack; releasing the handlers then would stop selections from reaching it.
            if (!Application.Current.MainPage.Navigation.ModalStack.Contains(this))
                Birak();
        }

        private async void Click_Proje(object sender, EventArgs e)
        {
            // The loader covers the whole click; a newly created picker is opened first and fills
            // its list afterwards, and only then is the loader hidden.
            await FunctionAnimation.ShowLoader(this, "");
            bool load = false;
            if (P_ProjeKodu == null)
            {
                load = true;
                // The first click on any edit page creates the picker and stores it in the shared
                // slot; the following `EventFill` hooks only this new instance, because the others
                // are already in `Bagli`.
                P_ProjeKodu = new PAGETANIM(GenelTanim.ProjeKodu, "PROJE LİSTESİ");
                EventFill();
            }
            await FunctionAnimation.OpenPage(this, P_ProjeKodu, false);
            if (load) await P_ProjeKodu.LoadData();

            await FunctionAnimation.HideLoader(this);
        }
        private async void Click_BelgeTip(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this, "");
            bool load = false;
            if (P_BelgeTipi == null)
            {
                load = true;
                P_BelgeTipi = new PAGETANIM(GenelTanim.BelgeTipi, "BELGE LİSTESİ");
                EventFill();
            }
            await FunctionAnimation.OpenPage(this, P_BelgeTipi, false);
            if (load) await P_BelgeTipi.LoadData();

            await FunctionAnimation.HideLoader(this);
        }
        private async void Click_Bagisci(object sender, EventArgs e)
        {
            await FunctionAnimation.ShowLoader(this, "");
            bool load = false;
            if (P_BagisciListe == null)
            {
                load = true;
                P_BagisciListe = new PAGEBAGISCI();
                EventFill();
            }
            await FunctionAnimation.OpenPage(this, P_BagisciListe, false);
            if (load) await P_BagisciListe.LoadData();

            await FunctionAnimation.HideLoader(this);
        }

        private async void Click_Kaydet(object sender, EventArgs e)
        {
            // Four checks run in order, and the first failure shows a toast and returns before the
            // loader is shown, so there is no loader to hide. Donor and document type must convert
            // to a positive integer, and the amount must convert to a positive number.
            if (Data.carino == null || VelvoRio.Modelss.ConvertF1.IntX(Data.carino) <= 0)
            {
                //Mesaj Ver
                VelvoRio.FunctionAnimation.ErrToast(this, "Bağışçı Seçiniz!", 4);
                return;
            }
            if (string.IsNullOrEmpty(Data.seri_kodu))
            {
                //Mesaj Ver
                VelvoRio.FunctionAnimation.ErrToast(this, "Proje Kodu Seçiniz!", 4);
                return;
            }
            if (Data.belge_tip == null || VelvoRio.Modelss.ConvertF1.IntX(Data.belge_tip) <= 0)
            {
                //Mesaj Ver
                VelvoRio.FunctionAnimation.ErrToast(this, "Belge Tipi Seçiniz!", 4);
                return;
            }
            if (Data.net_tutar == null || VelvoRio.Modelss.ConvertF1.FltX(Data.net_tutar) <= 0)
            {
                //Mesaj Ver
                VelvoRio.FunctionAnimation.ErrToast(this, "Geçerli Bir Tutar Girişi Yapınız!", 4);
                return;
            }
            await FunctionAnimation.ShowLoader(this, "");
            //Gerekli Aktarımları Yap
            Baslik.tipi = Data.tipi;
            Baslik.carino = Data.carino;
            Baslik.ettn_no = Data.ettn_no;
            Baslik.fis_not = Data.fis_not;
            Baslik.seri_kodu = Data.seri_kodu;
            // These three discount fields take the old `btutar`, before the next statements
            // replace it with `net_tutar`; moving them after that would copy the net amount
            // instead.
            Baslik.isk_1 = Data.btutar;
            Baslik.isk_g1 = Data.btutar;
            Baslik.isk_g4 = Data.btutar;
            Data.btutar = Data.net_tutar;
            Baslik.btutar = Data.net_tutar;
            Baslik.net_tutar = Data.net_tutar;
            Baslik.ekleyen = Data.ekleyen;
            // The header is always marked as a cash payment here.
            Baslik.pesin = (byte?)EvrakOdemePesin.Pesin;
            Baslik.ekleme_tarih = Data.ekleme_tarih;
            Baslik.barkodu = Data.barkodu;
            Baslik.belge_no = Data.belge_no;

            // The returned receipt number is used only when `IsSuccess` is true; on failure the
            // page stays open with `Data` unchanged so the user can try again.
            int fisno = await ManagerBagis.Send(Baslik, Data);
            if (ManagerBagis.IsSuccess)
            {
                Baslik.fisno = fisno;
                Data.fisno = fisno;
                // With a printer available, the saved receipt is read back by type and number and
                // printed; without one, only a success toast is shown.
                if (VelvoRio.VallavexAppL.Bluet.YaziciVarYok)
                {
                    FisTip fisTip = (FisTip)Data.tipi;
                    // `Data.tipi` is cast to `FisTip` both here and for `veri.Fill`, so the
                    // fetched report and its fill use the same receipt type.
                    MdlAktarimRapor ma = await ManagerBagis.Get(Tipi: fisTip, fisno: (int)Data.fisno);
                    if (ManagerBagis.IsSuccess)
                    {
                        VelvoRio.RServices.YaziciIslem.FisHazirla fisHazirla = new VelvoRio.RServices.YaziciIslem.FisHazirla();
                        MdlAktarimRapor veri = new MdlAktarimRapor();
                        veri._det = ma._det;
                        veri._car = ma._car;
                        veri._bas = ma._bas;
                        veri._stokL = ma._stokL;
                        // The fetched parts are copied into a new report, and `Fill` then prepares
                        // it for the given receipt type.
                        veri.Fill(fisTip);
                        if (veri != null)
                        {
                            // An empty or null result counts as a finished print; any other text
                            // is shown as a warning.
                            string result = await fisHazirla.Yazdir(veri);
                            if (!string.IsNullOrEmpty(result)) VelvoRio.FunctionAnimation.WarningToast(this, result, 2);
                            else VelvoRio.FunctionAnimation.SuccessToast(this, "Yazdırma Tamamlandı.", 4);
                        }
                    }
                    else
                    {
                        // A failed read-back still falls through to closing the page, since the
                        // donation itself was saved.
                        VelvoRio.FunctionAnimation.ErrToast(this, ManagerBagis.Message, 4);
                    }
                }
                else
                {
                    VelvoRio.FunctionAnimation.SuccessToast(this, "Bağış Kaydı Yapıldı.", 4);
                }
                //Sayfayı Kapat
                await FunctionAnimation.ClosePage(this, false, 250);
                //Completed fire et
                Completed.Invoke(sender, e);
            }
            else
            {
                VelvoRio.FunctionAnimation.ErrToast(this, ManagerBagis.Message, 4);
            }
            // Runs on both the success and the failure path of `Send`.
            await FunctionAnimation.HideLoader(this);
        }
        private void Click_Sil(object sender, EventArgs e)
        {

        }
    }
}
