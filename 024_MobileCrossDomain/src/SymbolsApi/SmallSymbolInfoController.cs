/*
 * Loads symbol settings on demand. Load sends one request naming every registered symbol that has
 * no Info yet. The response handler, subscribed in the constructor, turns each returned record
 * into a SmallSymbolInfo and assigns it to the stored symbol. Request and response are linked only
 * through the message strategy, so Info appears whenever the response is dispatched. After Dispose
 * removes the handler, responses no longer reach the storage.
 */
using dorlaTor.API.Collections;
using dorlaTor.API.Internals;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Extensions;
using Mobile.CrossDomain.Messages.SymbolsApi;
using Mobile.CrossDomain.Symbols;
using System;
using System.Linq;
using LeverageTier = Mobile.CrossDomain.Symbols.LeverageTier;
using MarketHours = Mobile.CrossDomain.Symbols.MarketHours;

namespace Mobile.CrossDomain.SymbolsApi
{
    public class SmallSymbolInfoController : ISmallSymbolInfoController
    {
        private readonly ISmallSymbolStorage _symbolStorage;
        private readonly IMessageHandlingStrategy _messageHandlingStrategy;
        private readonly IServer _server;
        private readonly ISmallAlgoTimeService _timeService;

        public SmallSymbolInfoController(ISmallSymbolStorage symbolStorage, IMessageHandlingStrategy messageHandlingStrategy, ISmallAlgoTimeService timeService, IServer server)
        {
            _symbolStorage = symbolStorage;
            _messageHandlingStrategy = messageHandlingStrategy;
            _timeService = timeService;
            _server = server;

            _messageHandlingStrategy.Subscribe<LoadedSymbolInfosDataMessage>(OnLoadSymbolSettings);
        }

        public void Load(params string[] symbolNames)
        {
            // Names not in storage are dropped here without logging, and symbols that already hold
            // Info are skipped. Repeated calls for the same names therefore send nothing once
            // their settings have arrived.
            var unknownSymbols = symbolNames.Select(name => _symbolStorage.FindByName(name))
                .Where(symbol => symbol != null && symbol.Info == null)
                .Select(symbol => symbol.Name);

            var array = unknownSymbols.ToArray();

            // Skips the round trip when every name was unknown or already loaded.
            if (array.Length != 0)
            {
                _messageHandlingStrategy.SendMessageWithResponse<LoadSymbolInfosMessage, LoadedSymbolInfosDataMessage>(new LoadSymbolInfosMessage
                {
                    SymbolNames = array
                });
            }
        }

        private void OnLoadSymbolSettings(LoadedSymbolInfosDataMessage message)
        {
            var symbolInfos = message.SymbolInfos;
            
            // GetByName throws if a returned name is not registered, and the remaining records in
            // the message are then not applied.
            foreach (var item in symbolInfos)
                _symbolStorage.GetByName(item.Name).Info = Translate(item);
        }

        private ISmallSymbolInfo Translate(SymbolInfoData infoData)
        {
            // Copies each leverage tier into the local LeverageTier type, keeping volume and
            // leverage per tier in the incoming order.
            var levers = infoData.DynamicLeverage.Select(ld => new LeverageTier(ld.Volume, ld.Leverage)).ToArray();

            // MarketHours is built from the sessions converted with the time service.
            // TradingIntervals and the UTC offset are passed through unconverted.
            var tradingSessions = infoData.TradingSessions.ToSmallTradingSessions(_timeService);

            return new SmallSymbolInfo(
                infoData.Id, 
                infoData.Name,
                infoData.Description, 
                infoData.LotSize,
                infoData.TickValue,
                infoData.TickSize,
                infoData.PipValue,
                infoData.PipSize,
                infoData.Digits,
                infoData.PipPosition,
                infoData.VolumeInUnitsMin,
                infoData.VolumeInUnitsMax,
                infoData.VolumeInUnitsStep,
                new ReadonlyList<LeverageTier>(levers),
                new MarketHours(tradingSessions, _server),
                infoData.TradingSessions.TradingIntervals,
                infoData.TradingSessions.TimeTableBaseUtcOffset);
        }

        public void Dispose()
        {
            _messageHandlingStrategy.Unsubscribe<LoadedSymbolInfosDataMessage>(OnLoadSymbolSettings);
        }
    }
}
