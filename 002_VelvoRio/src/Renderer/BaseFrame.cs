/*
 * A Frame that raises Click on every tap, through a tap gesture recognizer added in its
 * constructor, and carries a Tag object of any type.
 */
using System;
using Xamarin.Forms;

namespace VelvoRio.Renderer
{
    public class BaseFrame : Frame
    {
        /// <summary>
        /// Raised when the view is tapped.
        /// </summary>
        public event EventHandler Click = delegate { };
        public object Tag { get; set; }

        public BaseFrame()
        {
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => Click(this, EventArgs.Empty)) });
        }
    }
}
