/*
 * Contract to set up a loading page, optionally from a ContentPage, then show or hide it.
 */
using Xamarin.Forms;

namespace VelvoRio.Renderer
{
    public interface ILoadingPageService
    {
        void InitLoadingPage(ContentPage loadingIndicatorPage = null);
        void ShowLoadingPage();
        void HideLoadingPage();
    }
}
