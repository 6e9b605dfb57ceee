/*
 * Shows a titled table bound to a list of ClsRapor items and reports closing through the Completed
 * event, which the back button and a tap gesture both raise instead of navigating themselves.
 */
using Microcharts;
using VelvoRio.Models;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvoRio.Pages.PElements
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAGENAMEVALUE : ContentPage
    {
        public PAGENAMEVALUE(ChartEntry[] listChart, List<ClsRapor> RaporListe, string Title)
        {
            InitializeComponent();

            this.RaporListe = RaporListe;
            lblTitle.Text = Title;
            Tablo.ItemsSource = this.RaporListe;
        }
        /// <summary>
        /// The empty delegate lets Completed be invoked without a null check when nobody
        /// subscribes.
        /// </summary>
        public event EventHandler<ContentPage> Completed = delegate { };
        ChartEntry[] listChart { get; set; }
        List<ClsRapor> RaporListe { get; set; }
        protected override bool OnBackButtonPressed()
        {
            Completed(this, this);
            // Returning true cancels the default back navigation, leaving the Completed subscriber
            // to close the page.
            return true;
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Completed(this, this);
        }
    }

}
