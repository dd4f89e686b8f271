/*
 * A single shared event hub: any caller of Raise notifies every current subscriber of
 * CreateOrderClicked, with no arguments and no stored state.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Main.ActionButton
{
    [Export(InstanceKind.Single, typeof(ICreateOrderClickedFromActionButtonEventSource))]
    public class CreateOrderClickedFromActionButtonEventSource : ICreateOrderClickedFromActionButtonEventSource
    {
        public event Action CreateOrderClicked;

        public void Raise()
        {
            CreateOrderClicked.Raise();
        }
    }
}
