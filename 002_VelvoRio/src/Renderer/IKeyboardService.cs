/*
 * Contract raising events when the keyboard is shown or hidden.
 */
using System;

namespace VelvoRio.Renderer
{
    public interface IKeyboardService
    {
        event EventHandler KeyboardIsShown;

        event EventHandler KeyboardIsHidden;
    }
}
