/*
 * A Grid subclass with no members of its own; it lays out as Grid.
 */
using Xamarin.Forms;

namespace VelvoRio.Renderer
{
    public class KeyboardView : Grid
    {
    }
}
