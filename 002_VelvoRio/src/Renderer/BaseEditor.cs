/*
 * Derives from Editor and adds no members; it behaves as Editor does.
 */
using Xamarin.Forms;

namespace VelvoRio.Renderer
{
    public class BaseEditor : Editor
    {
    }
}
