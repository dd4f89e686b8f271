/*
 * Disposable action shown on a trade entry: a visibility flag, its label text and a navigation
 * command.
 */
using System;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Blotter.Items.Trade
{
    public interface IPositionActionViewModel : IDisposable
    {
        bool IsVisible { get; }
        string Text { get; }
        INavigationCommand Command { get; }
    }
}
