/*
 * Pairs a create-order-clicked event with a Raise method that signals it.
 */
using System;

namespace Mobile.ViewModels.Main.ActionButton
{
    public interface ICreateOrderClickedFromActionButtonEventSource
    {
        event Action CreateOrderClicked;

        void Raise();
    }
}
