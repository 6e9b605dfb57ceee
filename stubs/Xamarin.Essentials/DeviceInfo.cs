// Stand-in for Xamarin.Essentials' DeviceInfo (the package's netstandard build throws for these calls):
// the four values the setup pages and VallavexAppL write into TelefonModel, taken from this machine's OS:
// the OS's description, the machine name, the OS family and the OS version.
using System;
using System.Runtime.InteropServices;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static string Manufacturer => RuntimeInformation.OSDescription.Trim();

        public static string Model => Environment.MachineName;

        public static string Platform =>
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? "Windows" :
            RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? "macOS" : "Linux";

        public static string VersionString => Environment.OSVersion.Version.ToString();
    }
}
