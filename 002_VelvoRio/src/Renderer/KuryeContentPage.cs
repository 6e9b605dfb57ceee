/*
 * A ContentPage subclass adding no members; it behaves as ContentPage does.
 */
using Xamarin.Forms;

namespace VelvoRio.Renderer
{
    public class KuryeContentPage : ContentPage
    {
    }
}
