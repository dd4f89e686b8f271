/*
 * Disposable view model for an action button that exposes its visibility, the command it runs and
 * an optional button type that may be null.
 */
using System;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Main.ActionButton
{
    public interface IActionButtonViewModel : IDisposable
    {
        bool IsVisible { get; }
        IMobileCommand Command { get; }

        ActionButtonType? ButtonType { get; }
    }
}
