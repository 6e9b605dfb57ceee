// Stand-in for Xamarin.Essentials' Browser, Launcher and PhoneDialer (the package's netstandard build throws
// for these calls). There is no phone to open a page, a map or the dialer, so each call hands its address or
// number as text to whatever shows the screen, through one event:
//   Screen.Opened : Action<string, string>, raised with ("Browser" | "Launcher" | "PhoneDialer", address or number)
// and then completes. FeatureNotSupportedException is here because FunctionAnimation catches it.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Screen
    {
        public static event Action<string, string> Opened;

        internal static Task Open(string what, string text)
        {
            Opened?.Invoke(what, text);
            return Task.CompletedTask;
        }
    }

    public enum BrowserLaunchMode { SystemPreferred }

    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode) => Screen.Open("Browser", uri);

        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode) => Screen.Open("Browser", uri.ToString());
    }

    public static class Launcher
    {
        public static Task OpenAsync(string uri) => Screen.Open("Launcher", uri);
    }

    public static class PhoneDialer
    {
        /// <summary>An empty number throws ArgumentNullException, which the caller shows as an error.</summary>
        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number)) throw new ArgumentNullException(nameof(number));
            Screen.Open("PhoneDialer", number);
        }
    }

    public class FeatureNotSupportedException : NotSupportedException { }
}
