using Xamarin.Forms;

namespace VelvoRio.Renderer
{
    public class OpacityFrame : Frame
    {
        public static readonly BindableProperty ColorOpacityProperty = BindableProperty.Create(nameof(ColorOpacity), typeof(double), typeof(OpacityFrame), 1.0);
        /// <summary>
        /// Opacity of the background colour only; the content stays opaque.
        /// </summary>
        public double ColorOpacity
        {
            get => (double)GetValue(ColorOpacityProperty);
            set => SetValue(ColorOpacityProperty, value);
        }
    }
}
