/*
 * Pairs a ViewShown event with a RaiseEvent method that signals it.
 */
using System;

namespace Mobile.ViewModels.Navigation
{
    public interface IUIThreadViewShownEventSource
    {
        event Action ViewShown;
        void RaiseEvent();
    }
}
