/*
 * Edit page for a Bagisci record and its Adres record: both arrive through the constructor and are
 * exposed as two-way bindable properties for the XAML. The save click checks for a title, sends
 * both records through ManagerCari, and on success closes the page and raises Completed. A second
 * click opens a PAGETANIM list of Doviz entries and copies the chosen entry into txtDovizNo.
 */
using VelvoRio;
using RO.Models;
using RO.Provider;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RO.Pages
{ 
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAGEBAGISCIEDIT : VelvoRio.Renderer.TellaviaContentPage
    { 
        /// <summary>
        /// The default instance is built once by the static initializer. The change callback skips
        /// null new values and writes the new value back to the same property.
        /// </summary>
        public static readonly BindableProperty BagisciProperty = BindableProperty.Create(nameof(Bagisci), typeof(VelvoRio.Models.m_tb_cari), typeof(VelvoRio.Models.m_tb_cari), defaultValue: new VelvoRio.Models.m_tb_cari() , defaultBindingMode: BindingMode.TwoWay, propertyChanged: (b, o, n) => { if (b != null && n != null) { (b as PAGEBAGISCIEDIT).Bagisci = n as VelvoRio.Models.m_tb_cari; } });
        public VelvoRio.Models.m_tb_cari Bagisci { get => (VelvoRio.Models.m_tb_cari)GetValue(BagisciProperty); set => SetValue(BagisciProperty, value); }

        public static readonly BindableProperty AdresProperty = BindableProperty.Create(nameof(Adres), typeof(VelvoRio.Models.tb_adres), typeof(VelvoRio.Models.tb_adres), defaultValue: new VelvoRio.Models.tb_adres() , defaultBindingMode: BindingMode.TwoWay, propertyChanged: (b, o, n) => { if (b != null && n != null) { (b as PAGEBAGISCIEDIT).Adres = n as VelvoRio.Models.tb_adres; } });
        public VelvoRio.Models.tb_adres Adres { get => (VelvoRio.Models.tb_adres)GetValue(AdresProperty); set => SetValue(AdresProperty, value); }

        private Provider.ManagerCari ManagerCari { get; set; }

        public PAGEBAGISCIEDIT(VelvoRio.Models.m_tb_cari Bagisci, VelvoRio.Models.tb_adres Adres)
        {
            ManagerCari = new Provider.ManagerCari(App.AktifKullanici, VallavexAppL.AktifSube); 
            // Both records are set before InitializeComponent, so the XAML bindings see the passed
            // objects as soon as they are built.
            this.Bagisci = Bagisci;
            this.Adres = Adres;
            InitializeComponent();
        }



        /// <summary>
        /// Starts with an empty handler, so invoking it needs no null check.
        /// </summary>
        public event EventHandler Completed = (b, e) => { };
        private async void Click_Kaydet(object sender, EventArgs e)
        {
            // This check returns before the loader is shown, so there is nothing to hide on this
            // path.
            if (string.IsNullOrEmpty(Bagisci.cari_unvani))
            {
                VelvoRio.FunctionAnimation.ErrToast(this, "Bağışçı Ünvanı Giriniz!");
                return;
            }
            await VelvoRio.FunctionAnimation.ShowLoader(this);
            await ManagerCari.Send(Bagisci, Adres);
            if (ManagerCari.IsSuccess)
            {
                VelvoRio.FunctionAnimation.SuccessToast(this, "Bağışçı Kaydı Yapıldı.");
                await VelvoRio.FunctionAnimation.ClosePage(this);
                // Raised only after the page has closed, with the button's sender and arguments
                // passed on.
                Completed(sender, e);
            }
            else
            {
                VelvoRio.FunctionAnimation.ErrToast(this, ManagerCari.Message);
            }
            // Runs after both the success and the failure branch.
            await VelvoRio.FunctionAnimation.HideLoader(this);
        }
        private async void Click_Doviz(object sender, EventArgs e)
        {
            await VelvoRio.FunctionAnimation.ShowLoader(this);
            PAGETANIM P_Doviz = new PAGETANIM(VelvoRio.Models.GenelTanim.Doviz, "PROJE LİSTESİ");
            await VelvoRio.FunctionAnimation.OpenPage(this, P_Doviz);
            // Subscribed before LoadData. The description fills the visible text, and refno
            // becomes the field's value.
            P_Doviz.Select +=  (s, doviz) =>
            {
                txtDovizNo.Text = doviz.aciklama;
                txtDovizNo.Value = doviz.refno;
            };
            await P_Doviz.LoadData();
            await VelvoRio.FunctionAnimation.HideLoader(this);
        }



    }
}
