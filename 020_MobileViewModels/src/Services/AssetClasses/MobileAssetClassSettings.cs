/*
 * Stores the trading mode (Lots or Units) of one asset class in a shared memento dictionary keyed
 * by asset class id. A fake spread-betting account overrides whatever is stored. Reading falls
 * back to a default based on the asset class. Writing replaces the stored entry and notifies the
 * listeners of TradingModeChangedEvent.
 */
using Common.Domain.Account;
using Common.Domain.Application.Events;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Common.ViewModels.Services.AssetClass;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Services.AssetClasses
{
    [Export(InstanceKind.Single, typeof(IAssetClassSettings), typeof(IMobileAssetClassSettings))]
    public class MobileAssetClassSettings : IMobileAssetClassSettings
    {
        private readonly IAssetClass _assetClass;
        private readonly AssetsSettingsMemento _assetsSettingsMemento;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public MobileAssetClassSettings(IAssetClass assetClass, AssetsSettingsMemento assetsSettingsMemento, ITradingAccountInfo tradingAccountInfo)
        {
            _assetClass = assetClass;
            _assetsSettingsMemento = assetsSettingsMemento;
            _tradingAccountInfo = tradingAccountInfo;
            TradingModeChangedEvent = new Event<ITradingModeChangedListener>();
        }

        public string Name
        {
            get { return _assetClass.Name; }
        }

        public IValueSourcePerDependency<AssetClassTradingMode> CreateValueSource()
        {
            // The source wraps the value TradingMode has at this moment, so later changes to the
            // setting do not reach it.
            return new ConstantValueSource<AssetClassTradingMode>(TradingMode);
        }

        public AssetClassTradingMode TradingMode
        {
            get 
            {
                // This check comes before the memento lookup, so FakeSpreadBetting is reported
                // without reading or creating any stored entry.
                if (_tradingAccountInfo.IsFakeSpreadBetting)
                {
                    return AssetClassTradingMode.FakeSpreadBetting;
                }
                // On the first read for an id, an entry is created: Lots if the asset class trades
                // in lots, otherwise Units.
                return _assetsSettingsMemento.AssetClasses.GetOrCreateItem(_assetClass.Id, 
                    (id) => new TradingModeMemento(){ AssetClassTradingMode = _assetClass.TradeInLots ? AssetClassTradingMode.Lots : AssetClassTradingMode.Units}).AssetClassTradingMode; 
            }
            set 
            {
                // The setter does not check the fake spread-betting flag. A value written while
                // that flag is on stays stored but hidden until the flag is off.
                _assetsSettingsMemento.AssetClasses[_assetClass.Id] = new TradingModeMemento(){ AssetClassTradingMode = value};
                // Listeners receive the asset class, not the new mode, and must read TradingMode
                // again to learn it.
                TradingModeChangedEvent.ForEachListener((listener) => listener.OnTradingModeChanged(_assetClass));
            }
        }

        public Event<ITradingModeChangedListener> TradingModeChangedEvent { get; }
    }
}
