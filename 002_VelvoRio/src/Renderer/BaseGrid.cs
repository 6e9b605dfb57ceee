using System;
using Xamarin.Forms;

namespace VelvoRio.Renderer
{
    public class BaseGrid : Grid
    {
        /// <summary>
        /// Raised when the view is tapped.
        /// </summary>
        public event EventHandler Click = delegate { };

        public BaseGrid()
        {
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => Click(this, EventArgs.Empty)) });
        }
    }
}
