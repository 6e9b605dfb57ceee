/*
 * Shows an error or notice page with a message, an image and an optional button, which callers
 * fill through Fill. The page forwards the button's clicks to subscribers of ButtonClick, and
 * IzinleriIste asks for storage read, storage write and camera permissions through a platform
 * service.
 */
using VelvoRio.Renderer;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Pages.PElements
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Page_Err : KurulumContentPage
    {


        public event EventHandler<bool> Completed = delegate { };
        /// <summary>
        /// Both events start with an empty delegate, so raising them with no subscribers does not
        /// throw.
        /// </summary>
        public event EventHandler ButtonClick = delegate { };

        public Page_Err()
        {
            InitializeComponent();
            // The label keeps its initial text unless VallavexAppL.AktifSube is set.
            if (VallavexAppL.AktifSube != null)
            {
                lblFirmaAdi.Text = VallavexAppL.AppName;
            }
        }

        public void Fill(string Message, string source, string ButtonText = "")
        {
            lblMessage.Text = Message;
            resim.Source = source;
            btn.Text = ButtonText;
            // Hides the shadow wrapper, not just the button, so no empty shadow box remains; a
            // later Fill with text shows it again.
            (btn.Parent as VisualElement).IsVisible = !string.IsNullOrEmpty(ButtonText);
        }
        private void Click_IzinKontrol(object sender, EventArgs e)
        {
            ButtonClick(sender, e);
        }
        /// <summary>
        /// Because this method is async void, callers cannot await it. Each request waits for the
        /// previous one, so the permission prompts appear one after another.
        /// </summary>
        public async void IzinleriIste()
        {
            await DependencyService.Get<VallavexPermission>().CheckAndRequestStorageReadPermission();
            await DependencyService.Get<VallavexPermission>().CheckAndRequestStorageWritePermission();
            await DependencyService.Get<VallavexPermission>().CheckAndRequestCameraPermission();
        }
    }
}
