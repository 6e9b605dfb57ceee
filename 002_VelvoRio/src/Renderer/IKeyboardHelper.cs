/*
 * Contract with a single call that hides the on-screen keyboard.
 */
namespace VelvoRio.Renderer
{
    public interface IKeyboardHelper
    {
        void HideKeyboard();
    }
}
