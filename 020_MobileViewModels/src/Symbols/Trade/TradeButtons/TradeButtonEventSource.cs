using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Symbols.Trade.TradeButtons
{
    /// <summary>
    /// Single, so every subscriber hears clicks from every trade button in the app.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ITradeButtonEventSource))]
    public class TradeButtonEventSource : ITradeButtonEventSource
    {
        public event Action TradeButtonClicked;

        public void RaiseClicked()
        {
            TradeButtonClicked.Raise();
        }
    }
}
