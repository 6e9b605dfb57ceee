/*
 * Shows items in colView; a refresh reruns LoadData on the main thread with the stored EnumType,
 * and a click raises Select with an int converted from the event argument.
 */
using VelvoRio.Modelss;
using VelvoRio.Renderer;
using VelvoRio.Views;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Pages.Enums
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAGEENUMTYPE : BaseContentPage
    {
        /// <summary>
        /// The empty delegate lets Select be raised safely even with no subscribers.
        /// </summary>
        public event EventHandler<int> Select = delegate { };
        public PAGEENUMTYPE()
        {
            InitializeComponent();
            // This runs after InitializeComponent, because colView exists only once that call has
            // built it.
            colView.ItemsSource = Data;           
        }
        public Models.EnumType EnumType { get; set; }
        public async Task LoadData(Models.EnumType et, string Baslik = "")
        {
            await Task.Delay(0);
        }
        void refresh_Page(System.Object sender, System.EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // EnumType is passed as it is, so set it before a refresh to reload that type.
                await LoadData(EnumType, "");
            });
        }

        private void Click_Select(System.Object sender, System.Object e)
        {
            // Subscribers receive the clicked control as the sender, not this page.
            Select?.Invoke(sender, ConvertF1.IntX(e));
        }
    }
}
