/*
 * Abstraction for setting the status bar to a Xamarin.Forms color.
 */
using Xamarin.Forms;

namespace VelvoRio
{
    public interface IStatusBarPlatformSpecific
    {
        void SetStatusBarColor(Color color);
    }
}
