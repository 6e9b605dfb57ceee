/*
 * An Entry subclass adding no members; it behaves exactly as Entry does.
 */
using Xamarin.Forms;

namespace VelvoRio.Renderer
{
    public class TartimEntry : Entry
    {
    }
}
