// Stand-in for Xamarin.Essentials' Connectivity (the package's netstandard build throws for this call):
// NetworkAccess is Internet when any network interface is up on this machine, loopback included, else None.
// The phone reaches every server it uses (stubs/WsApi) through 127.0.0.1, so the loopback interface counts
// as network, and VallavexAppL.LisansKontrol asks the licence stand-in on every machine.
using System.Linq;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess { None, Internet }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess =>
            NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up)
                ? NetworkAccess.Internet : NetworkAccess.None;
    }
}
