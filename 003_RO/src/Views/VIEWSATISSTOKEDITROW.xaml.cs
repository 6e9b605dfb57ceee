/*
 * Code-behind for a XAML row view that forwards its entry and trash events to methods inherited
 * from VIEWSTOKEDIT, then empties the tapped entry when TrashVisible is false.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]                
    public partial class VIEWSATISSTOKEDITROW : VIEWSTOKEDIT
    {
        public VIEWSATISSTOKEDITROW()
        {
            InitializeComponent();
           
        }
        /// <summary>
        /// Runs PerformSelect before PerformCompleted, then handles the entry text separately.
        /// </summary>
        void click_Satir(object sender, System.EventArgs e)
        {
            PerformSelect();
            PerformCompleted();

            // The clearing is posted to the main thread rather than done inline.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                if (TrashVisible == false)
                {
                    (sender as Entry).Text = "";
                }
            });
        }
        void click_Completed(object sender, System.EventArgs e)
        {
            PerformCompleted();
        }
        void Click_Trash(object sender, System.EventArgs e)
        {
            TrashCompleted();
        }
    }

}
