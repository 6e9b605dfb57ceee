/*
 * Derives from Sharpnado's TabHostView and adds no members; it behaves as its base.
 */
using Sharpnado.Tabs;

namespace VelvoRio.Renderer
{
    public class BaseTabHostView : TabHostView
    {
    }
}
