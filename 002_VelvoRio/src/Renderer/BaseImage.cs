using System;
using Xamarin.Forms;

namespace VelvoRio.Renderer
{
    public class BaseImage : Image
    {
        /// <summary>
        /// Raised when the view is tapped.
        /// </summary>
        public event EventHandler Click = delegate { };

        public BaseImage()
        {
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => Click(this, EventArgs.Empty)) });
        }
    }
}
