/*
 * Displays one receipt detail row, bound through Data, and lets the hosting page react to edit and
 * delete taps through the Edit and Delete events, each passing the current Data. A third tap opens
 * an action sheet. Choosing its only action fetches the full record for Data's type and number
 * through ManagerBagis, copies its detail, account, header and stock parts into a MdlAktarimRapor,
 * fills it with ConvertF1 and hands it to FisHazirla for printing. A loader covers the view from
 * the fetch until a toast reports the outcome.
 */
using VelvoRio;
using VelvoRio.Models;
using VelvoRio.RServices.YaziciIslem;
using RO.Provider;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VIEWBAGISROW : ContentView
    {
        public VIEWBAGISROW()
        {
            // Built before InitializeComponent from the active user and branch as they are at
            // construction time.
            ManagerBagis = new ManagerBagis(App.AktifKullanici, VallavexAppL.AktifSube);
            InitializeComponent();
        }

        /// <summary>
        /// Two-way by default, so values set through Data flow back to the bound source; the change
        /// callback ignores null new values.
        /// </summary>
        public static readonly BindableProperty DataProperty =
                 BindableProperty.Create(propertyName: nameof(Data),
                                         returnType: typeof(m_te_fis_detay),
                                         declaringType: typeof(m_te_fis_detay),
                                         defaultValue: new m_te_fis_detay(),
                                         defaultBindingMode: BindingMode.TwoWay,
                                         propertyChanged: (Ob, ov, nv) =>
                                         {
                                             if (Ob is VIEWBAGISROW c && nv != null)
                                             {
                                                 c.Data = (m_te_fis_detay)nv;
                                             }

                                         });

        public m_te_fis_detay Data
        {
            get { return (m_te_fis_detay)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        /// <summary>
        /// Starting each event with an empty handler means it is never null, even when no page
        /// subscribes.
        /// </summary>
        public event EventHandler<m_te_fis_detay> Edit = (b, e) => { };
        public event EventHandler<m_te_fis_detay> Delete = (b, e) => { };

        private void Click_Delete(object sender, EventArgs e)
        {
            Delete?.Invoke(this, Data);
        }

        private void click_Edit(object sender, EventArgs e)
        {
            Edit?.Invoke(this, Data);
        }

        private ManagerBagis ManagerBagis { get; set; }

        private async void Click_Islemler(object sender, EventArgs e)
        {
            var res = await Xamarin.Forms.Application.Current.MainPage.DisplayActionSheet("Yapılacak İşlemi Seçiniz", "Vazgeç", null,
                                                                     "Yazdır");
            // Cancel or dismissing the sheet returns something other than this label, so nothing
            // happens then.
            if (res == "Yazdır")
            {
                await FunctionAnimation.ShowLoader(this);

                // The cast type and fisno together select the record to fetch, and the same type
                // later drives ConvertF1.Fill.
                VelvoRio.Models.FisTip fs = (VelvoRio.Models.FisTip)Data.tipi;
                var rapor = await ManagerBagis.Get(fs, Data.fisno);

                // IsSuccess and Message are read from the manager after Get, so they reflect that
                // call.
                if (ManagerBagis.IsSuccess)
                {
                    FisHazirla FisHazirla = new FisHazirla();
                    var yz = new VelvoRio.Models.MdlAktarimRapor();
                    yz._det = rapor._det;
                    yz._car = rapor._car;
                    yz._bas = rapor._bas;
                    yz._stokL = rapor._stokL;

                    VelvoRio.Modelss.ConvertF1.Fill(yz, fs);

                    if (yz is not null)
                    {
                        string resp = await FisHazirla.Yazdir(yz);
                        // Yazdir returns message text; a null or empty result is treated as a
                        // successful print.
                        if (!String.IsNullOrEmpty(resp))
                        {
                            FunctionAnimation.WarningToast(this, resp, 2);

                        }
                        else
                        {
                            FunctionAnimation.SuccessToast(this, "Yazdırma Tamamlandı.", 4);
                        }
                    }
                }
                else
                {
                    FunctionAnimation.ErrToast(this, ManagerBagis.Message, 4);
                }
                // Reached after both the success and failure branches, closing the loader shown
                // above.
                await FunctionAnimation.HideLoader(this);

            }
        }
    }
}
