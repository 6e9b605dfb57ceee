// Stand-in for Xamarin.CommunityToolkit (not served by NuGet here): XCT.Init, which the apps' XCTInitCaller
// calls at start-up. There is nothing to set up here.
namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        public static void Init() { }
    }
}
