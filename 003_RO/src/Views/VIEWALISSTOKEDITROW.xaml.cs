/*
 * Code-behind for a compiled XAML row view that passes its entry and trash events to the base
 * view's PerformSelect, PerformCompleted and TrashCompleted.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RO.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VIEWALISSTOKEDITROW : VIEWSTOKEDIT
    {
        public VIEWALISSTOKEDITROW()
        {
            InitializeComponent();
        }

        void click_Satir(object sender, EventArgs e)
        {
            PerformSelect();
            PerformCompleted();
            // The text is cleared later on the UI thread, after this handler and both calls above
            // return, and only while TrashVisible is false.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (!TrashVisible)
                {
                    (sender as Entry).Text = "";
                }
            });
        }

        void click_Completed(object sender, EventArgs e)
        {
            PerformCompleted();
        }

        void Click_Trash(object sender, EventArgs e)
        {
            TrashCompleted();
        }
    }
}
