using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace VelvoRio.Renderer
{
    public class BaseContentPage : ContentPage
    {
        /// <summary>
        /// VIEWHEADER closes the page itself while this is true; when false it only raises PageClosed.
        /// </summary>
        public bool AutoClose { get; set; } = true;
        public event EventHandler PageClosed = delegate { };
        public ObservableCollection<KeyValuePair<int, string>> Data { get; set; } = new ObservableCollection<KeyValuePair<int, string>>();

        public void PerformPageClosed()
        {
            PageClosed(this, EventArgs.Empty);
        }
    }
}
