/*
 * Looks up a person by the number typed into txtTC and opens a new aid entry page for that person.
 * After an empty-or-11-character check, ManagerKisi fetches the record, missing parts are replaced
 * with blank ones, and ManagerBagis supplies header records stamped with the current user, branch
 * POS number, date and Tipi. Tipi picks which edit page opens. When that page completes, this page
 * closes and re-raises Completed to its own listener.
 */
using VelvoRio;
using VelvoRio.Models;
using VelvoRio.Modelss;
using VelvoRio.Renderer;
using VelvoRio.Views;
using RO.Provider;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RO.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAGETCKIMLIKKONTROL : TellaviaContentPage
    {
        /// <summary>
        /// Set once by the constructor, it chooses the edit page and is written as tipi into both
        /// headers.
        /// </summary>
        FisTip Tipi { get; set; }

        /// <summary>
        /// The empty delegate lets Yardim_Completed raise Completed even when nothing has
        /// subscribed.
        /// </summary>
        public event EventHandler Completed = delegate { };

        public PAGETCKIMLIKKONTROL(FisTip Tipi)
        {
            this.Tipi = Tipi;
            InitializeComponent();
        }

        async void Click_Back(object sender, EventArgs e)
        {
            await FunctionAnimation.ClosePage(this);
        }

        // A saved aid closes this page too and is handed on to the list.
        async void Yardim_Completed(object sender, EventArgs e)
        {
            await FunctionAnimation.ClosePage(this);
            // Raised after this page has closed, passing on the edit page's sender and arguments
            // unchanged.
            Completed(sender, e);
        }

        async void Clicked_Next(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtTC.Text))
            {
                FunctionAnimation.WarningToast(this, "TC kimlik numarası giriniz !");
                return;
            }
            // Only the length is checked here, so any 11 characters pass on to the lookup.
            if (txtTC.Text.Length != 11)
            {
                FunctionAnimation.WarningToast(this, "Geçerli bir TC kimlik numarası giriniz !");
                return;
            }

            await FunctionAnimation.ShowLoader(this, "TC sorgulanyor lütfen bekleyiniz.");

            ManagerKisi mSec = new ManagerKisi(App.AktifKullanici, VallavexAppL.AktifSube);
            MELVEVAN Kisi = await mSec.Get(txtTC.Text);
            // A null person on success means no record was found, so a fresh one is built and
            // filled below.
            if (mSec.IsSuccess)
            {
                if (Kisi == null)
                {
                    Kisi = new MELVEVAN();
                }

                ManagerBagis mBagis = new ManagerBagis(App.AktifKullanici, VallavexAppL.AktifSube);
                var FisDetayEditTemp = mBagis.GetBaslik();
                // Two headers are prepared: the edit one goes to either page, while the add one is
                // passed only to the cash aid page.
                var FisDetayAddTemp = mBagis.GetBaslik();

                FisDetayAddTemp.ekleme_tarih = DateTime.Now;
                FisDetayEditTemp.ekleme_tarih = DateTime.Now;

                FisDetayEditTemp.tarih = ConvertF1.DtmX(DateTime.Today.ToString("yyyy-MM-dd"));
                FisDetayAddTemp.tarih = ConvertF1.DtmX(DateTime.Today.ToString("yyyy-MM-dd"));
                FisDetayEditTemp.tipi = (short)Tipi;
                FisDetayAddTemp.tipi = (short)Tipi;
                FisDetayEditTemp.ekleyen = App.AktifKullanici.kullanicino;
                FisDetayAddTemp.ekleyen = App.AktifKullanici.kullanicino;

                FisDetayEditTemp.posno= ConvertF1.IntX(VallavexAppL.AktifSube.PosNo);
                FisDetayAddTemp.posno = ConvertF1.IntX(VallavexAppL.AktifSube.PosNo);

                if (Kisi.Kisi == null)
                {
                    Kisi.Kisi = mSec.GetBosKisi();
                    Kisi.Kisi.tc_kimlikno = txtTC.Text;
                }

                if (Kisi.Kimlik == null)
                {
                    Kisi.Kimlik = mSec.GetBosKimlik();
                    Kisi.Kimlik.tc_kimlikno = txtTC.Text;
                }

                // This runs after the Kisi.Kisi check above, so kisino is read from an existing or
                // newly blank person.
                if (Kisi.IRAdres == null)
                {
                    Kisi.IRAdres = mSec.GetBosAdres(Kisi.Kisi.kisino);
                }

                // Any other Tipi opens no page, and the loader is then simply hidden.
                if (Tipi == FisTip.TellaviaAYardim)
                {
                    // The in-kind page gets an empty stock list where the cash page gets the
                    // second header.
                    PAGEAYARDIMEDIT pgSY = new PAGEAYARDIMEDIT(Kisi.Kisi, Kisi.IRAdres, Kisi.Kimlik, mSec.GetBosBasvuru(), FisDetayEditTemp, new List<m_tb_stok>(), "YENİ AYNİ YARDIM");
                    pgSY.Completed += Yardim_Completed;
                    await FunctionAnimation.OpenPage(this, pgSY);
                }
                else if (Tipi == FisTip.TellaviaNYardim)
                {
                    PAGEYARDIMEDIT pgNY = new PAGEYARDIMEDIT(Kisi.Kisi, Kisi.IRAdres, Kisi.Kimlik, mSec.GetBosBasvuru(), FisDetayEditTemp, FisDetayAddTemp, "YENİ NAKDİ YARDIM");
                    pgNY.Completed += Yardim_Completed;
                    await FunctionAnimation.OpenPage(this, pgNY);
                }
            }
            else
            {
                FunctionAnimation.ErrToast(this, mSec.Message);
            }
            // Reached after the opened page's animation or after the error toast.
            await FunctionAnimation.HideLoader(this);
        }
    }
}
