// Stand-in for Xamarin.CommunityToolkit (not served by NuGet here): DisplayToastAsync and
// DisplaySnackBarAsync, which FunctionAnimation awaits, and Color.ToHexRgbaString for the status bar.
//
// There is no phone: a toast or snackbar is handed to whatever shows the screen through one hook,
//   VisualElementExtension.Screen : Func<VisualElement, string, ToastOptions,
//                                        IReadOnlyList<SnackBarActionOptions>, Task<SnackBarActionOptions>>
// called with the element, the message text, the options (a SnackBarOptions for a snackbar) and the
// snackbar's actions (empty for a toast).
// - DisplayToastAsync calls the hook, ignores what it returns, and completes after options.Duration.
// - DisplaySnackBarAsync completes when the hook's task completes or options.Duration elapses, whichever
//   comes first. If the task gave one of the actions, that action's Action runs and the call returns true;
//   if it gave null or the time ran out, it returns false.
// With no hook set, both just wait options.Duration (a snackbar then returns false).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Extensions
{
    public static class VisualElementExtension
    {
        public static Func<VisualElement, string, ToastOptions, IReadOnlyList<SnackBarActionOptions>, Task<SnackBarActionOptions>> Screen { get; set; }

        public static async Task DisplayToastAsync(this VisualElement element, ToastOptions options)
        {
            Screen?.Invoke(element, options.MessageOptions?.Message, options, new SnackBarActionOptions[0]);
            await Task.Delay(options.Duration);
        }

        public static async Task<bool> DisplaySnackBarAsync(this VisualElement element, SnackBarOptions options)
        {
            var timeout = Task.Delay(options.Duration);
            var pick = Screen?.Invoke(element, options.MessageOptions?.Message, options,
                (options.Actions ?? Enumerable.Empty<SnackBarActionOptions>()).ToList());
            if (pick == null || await Task.WhenAny(pick, timeout) != pick)
            {
                await timeout;
                return false;
            }
            var chosen = await pick;
            if (chosen == null) return false;
            if (chosen.Action != null) await chosen.Action();
            return true;
        }
    }

    public static class ColorExtension
    {
        /// <summary>"#RRGGBBAA", each channel as two hex digits.</summary>
        public static string ToHexRgbaString(this Color color) =>
            "#" + string.Concat(new[] { color.R, color.G, color.B, color.A }.Select(c => ((int)Math.Round(c * 255)).ToString("X2")));
    }
}
