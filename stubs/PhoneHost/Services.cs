// Stand-ins for the device services the app asks DependencyService for, as the Android head registers
// them (Phone.Start): device id and file permission, the permission requests, the status bar, the
// loading overlay, sound, the app's version and the Bluetooth printer. What a phone would show or do
// outside the app's pages goes to the screen as an event line (Phone.Show).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using VelvoRio;
using VelvoRio.Models;
using VelvoRio.Renderer;
using VelvoRio.RServices;
using Xamarin.Forms;

namespace PhoneHost
{
    public static partial class Phone
    {
        /// <summary>True when a file can really be made in the folder (or, before it exists, in the folder that would hold it).</summary>
        public static bool CanWrite(string folder)
        {
            for (var path = Path.GetFullPath(folder).TrimEnd('/'); !string.IsNullOrEmpty(path); path = Path.GetDirectoryName(path))
            {
                if (File.Exists(path)) return false;
                if (!Directory.Exists(path)) continue;
                try
                {
                    var probe = Path.Combine(path, ".yazma-denemesi-" + Guid.NewGuid().ToString("N"));
                    File.WriteAllText(probe, "");
                    File.Delete(probe);
                    return true;
                }
                catch { return false; }
            }
            return false;
        }

        internal static string[] Folders => new[] { VallavexAppL.DocumentFolder, VallavexAppL.ApplicationFolder }.Where(f => !string.IsNullOrEmpty(f)).ToArray();

        internal static bool CanRead(string folder)
        {
            try
            {
                if (!Directory.Exists(folder)) return CanWrite(folder);
                Directory.GetFileSystemEntries(folder);
                return true;
            }
            catch { return false; }
        }
    }

    class DeviceService : IGetDeviceInfo
    {
        // A stable id for this machine: its machine-id (else its name), hashed, 16 hex digits like an Android id.
        public string GetDeviceID()
        {
            var id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(id)))[..16].ToLowerInvariant();
        }

        public void OpenAppPermissions() => Phone.Show("settings: the app's permissions (files: " + (DosyaIzniVarmi() ? "allowed" : "not allowed") + ")");

        public bool DosyaIzniVarmi() => Phone.Folders.All(Phone.CanWrite);
    }

    class PermissionService : VallavexPermission
    {
        static Task<bool> Answer(string what, bool granted)
        {
            Phone.Show("permission " + what + ": " + (granted ? "granted" : "denied"));
            return Task.FromResult(granted);
        }

        public Task<bool> CheckAndRequestStorageReadPermission() => Answer("storage read", Phone.Folders.All(Phone.CanRead));
        public Task<bool> CheckAndRequestStorageWritePermission() => Answer("storage write", Phone.Folders.All(Phone.CanWrite));
        public Task<bool> CheckAndRequestCameraPermission() => Answer("camera", false);
    }

    class StatusBarService : IStatusBar
    {
        public void SetStatusBarColor(bool dark, string color) => Phone.StatusBar = color + (dark ? " dark icons" : " light icons");
        public void HideStatusBar() => Phone.StatusBar = "hidden";
        public void ShowStatusBar() => Phone.StatusBar ??= "";
    }

    class LoadingService : ILoadingPageService
    {
        public void InitLoadingPage(ContentPage loadingIndicatorPage = null)
        {
            Phone.Loader = loadingIndicatorPage;
            if (Phone.Loader != null) Phone.Showing(Phone.Loader);
        }

        public void ShowLoadingPage() => Phone.LoaderShown = Phone.Loader != null;
        public void HideLoadingPage() => Phone.LoaderShown = false;
    }

    class AudioService : IAudio
    {
        public void PlayAudioFile(string fileName) => Phone.Show("sound: " + fileName);
    }

    class VersionService : VallavexApplicationVersion
    {
        public string ApplicationsPublicVersion() =>
            (AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == "RO") ?? Assembly.GetEntryAssembly())
            .GetName().Version.ToString(3);
    }

    // The Bluetooth printer: it finds the printers named in Phone.Printers and prints a page by adding its
    // text to "<printer address>.txt" in the app folder.
    class PrintService : IPrintService
    {
        public bool BluetoothOpenClose(bool open_close) => true;

        public Task<List<MdlYazici>> GetList()
        {
            var list = Phone.Printers.Select(p => new MdlYazici { Name = p.Name, Address = p.Address }).ToList();
            if (list.Count == 0) list.Add(new MdlYazici { Name = "Yazıcı Bulunamadı...", Address = "Yazıcı Bulunamadı..." });
            return Task.FromResult(list);
        }

        public Task<string> PrintTxtFile(int satir, string sayfa)
        {
            try
            {
                var file = VallavexAppL.ApplicationFolder + VallavexAppL.Bluet.Address + ".txt";
                File.AppendAllText(file, sayfa + Environment.NewLine);
                Phone.Show("printed: " + satir + " lines on " + VallavexAppL.Bluet.Name + " (" + file + ")");
                return Task.FromResult("");
            }
            catch (Exception e) { return Task.FromResult(e.Message); }
        }
    }
}
