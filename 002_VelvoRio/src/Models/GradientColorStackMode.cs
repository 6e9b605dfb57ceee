/*
 * Eight gradient directions, numbered implicitly 0–7 by declaration order, so reordering changes
 * values.
 */
using Xamarin.Forms;

namespace VelvoRio.Models
{
    public enum GradientColorStackMode
    {
        ToRight,
        ToLeft,
        ToTop,
        ToBottom,
        ToTopLeft,
        ToTopRight,
        ToBottomLeft,
        ToBottomRight
    }
}
