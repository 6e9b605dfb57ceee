using System;
using Xamarin.Forms;

namespace VelvoRio.Renderer
{
    public class BaseLabel : Label
    {
        /// <summary>
        /// Raised when the label is tapped; a tap also opens Href in the browser when it is set.
        /// </summary>
        public event EventHandler Click = delegate { };
        public string Href { get; set; }

        public BaseLabel()
        {
            GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(async () =>
                {
                    Click(this, EventArgs.Empty);
                    if (!string.IsNullOrEmpty(Href))
                        await this.OpenBrowser(new Uri(Href));
                })
            });
        }
    }
}
