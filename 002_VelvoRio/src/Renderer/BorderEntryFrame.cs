/*
 * A Frame subclass with no members of its own; it behaves as Frame.
 */
using Xamarin.Forms;

namespace VelvoRio.Renderer
{
    public class BorderEntryFrame : Frame
    {
    }
}
