/*
 * A StackLayout that raises Click on a tap, through a tap gesture recognizer its constructor adds.
 */
using System;
using Xamarin.Forms;

namespace VelvoRio.Renderer
{
    public class BaseStackLayout : StackLayout
    {
        /// <summary>
        /// Raised when the view is tapped.
        /// </summary>
        public event EventHandler Click = delegate { };

        public BaseStackLayout()
        {
            // Click starts as an empty delegate, so raising it here is fine when no handler is
            // attached.
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => Click(this, EventArgs.Empty)) });
        }
    }
}
