// Stand-in for Sharpnado.Shadows (not served by NuGet here): Initializer.Initialize, called at start-up
// as Initialize() and Initialize(false, false, null, null). There is nothing to set up here.
namespace Sharpnado.Shades
{
    public static class Initializer
    {
        public static void Initialize(bool loggerEnable = false, bool debugLogEnable = false, object arg3 = null, object arg4 = null) { }
    }
}
