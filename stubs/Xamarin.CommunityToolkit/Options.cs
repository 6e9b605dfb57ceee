// Stand-in for Xamarin.CommunityToolkit (not served by NuGet here): the options FunctionAnimation builds
// for its toasts and snackbars. They only hold values; VisualElementExtension.Screen passes them on.
// A snackbar's options are toast options plus its Actions.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views.Options
{
    public class MessageOptions
    {
        public string Message { get; set; }
        public Color Foreground { get; set; }
        public Font Font { get; set; }
        public Thickness Padding { get; set; }
    }

    public class ToastOptions
    {
        public MessageOptions MessageOptions { get; set; }
        public TimeSpan Duration { get; set; }
        public Color BackgroundColor { get; set; }
        public CornerRadius CornerRadius { get; set; }
    }

    public class SnackBarOptions : ToastOptions
    {
        public IEnumerable<SnackBarActionOptions> Actions { get; set; }
    }

    public class SnackBarActionOptions
    {
        public string Text { get; set; }
        public Color ForegroundColor { get; set; }
        public Color BackgroundColor { get; set; }
        public Font Font { get; set; }
        public Thickness Padding { get; set; }
        public Func<Task> Action { get; set; }
    }
}
