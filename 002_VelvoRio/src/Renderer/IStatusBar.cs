/*
 * Contract to color the status bar, given a dark flag, and to hide or show it.
 */
namespace VelvoRio.Renderer
{
    public interface IStatusBar
    {
        void SetStatusBarColor(bool dark, string color);
        void HideStatusBar();
        void ShowStatusBar();
    }
}
