/*
 * Holds the main menu's opened state, which can be set, along with a change event.
 */
using System;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services
{
    public interface IMainMenuVisibilityService
    {
        [UsedImplicitly]
        event Action IsOpenedChanged;

        bool IsOpened { get; set; }
    }
}
