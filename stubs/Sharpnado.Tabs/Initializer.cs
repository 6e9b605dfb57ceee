// Stand-in for Sharpnado.Tabs (not served by NuGet here): Initializer.Initialize, called at start-up as
// Initialize() and Initialize(false, false). There is nothing to set up here.
namespace Sharpnado.Tabs
{
    public static class Initializer
    {
        public static void Initialize(bool loggerEnable = false, bool debugLogEnable = false) { }
    }
}
