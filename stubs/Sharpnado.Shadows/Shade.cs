// Stand-in for Sharpnado.Shadows (not served by NuGet here): the shades of a Shadows layout. SingleShade
// is written as an element (<sh:SingleShade Offset="-5, 5" .../> inside <sh:Shadows.Shades>) and as a
// markup extension ({sh:SingleShade Offset='0, 7', Opacity=0.4, Color=Black}); both give a one-shade
// list for Shadows.Shades. XAML looks up "SingleShadeExtension" before "SingleShade" for either form, so
// there is one class, itself a markup extension. The shades only hold their values.
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Sharpnado.Shades
{
    public class Shade
    {
        public Point Offset { get; set; }
        public double Opacity { get; set; }
        public Color Color { get; set; }
    }

    [AcceptEmptyServiceProvider]
    public class SingleShade : Shade, IMarkupExtension<IEnumerable<Shade>>
    {
        public IEnumerable<Shade> ProvideValue(IServiceProvider serviceProvider) => new List<Shade> { this };

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
