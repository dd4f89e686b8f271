/*
 * Supplies the floating action button's current command and an event that signals when that
 * command changes.
 */
using System;

namespace Mobile.ViewModels.Main.ActionButton
{
    public interface IFloatingActionButtonCommandProvider
    {
        ActionButtonCommand ActionButtonCommand { get; }

        event Action CommandChanged;
    }
}
