/*
 * Connects market depth messages from the message exchanger to the depth storage. Data messages
 * convert their entries and store them in the depth object of their symbol, creating it if needed.
 * Event messages only raise Updated on a depth object that already exists. The constructor
 * subscribes both handlers and Dispose removes them, so every instance must be disposed to stop
 * receiving messages.
 */
namespace Mobile.CrossDomain.MarketApi.MarketDepth
{
    using System;
    using System.Linq;
    using Mobile.CrossDomain.Dispatchers;
    using Messages.MarketApi;
    using dorlaTor.API;

    public class SmallMarketDepthController : ISmallMarketDepthController
    {
        private readonly IMessageExchanger _messageExchanger;
        private readonly ISmallMarketDepthStorage _storage;

        public SmallMarketDepthController(IMessageExchanger messageExchanger, ISmallMarketDepthStorage storage)
        {
            _messageExchanger = messageExchanger;
            _storage = storage;

            _messageExchanger.Subscribe<UpdatedMarketDepthDataMessage>(OnUpdateData);
            _messageExchanger.Subscribe<UpdatedMarketDepthEventMessage>(OnUpdateEvent);
        }

        /// <summary>
        /// The response is accepted only if it is a data message whose symbol name matches,
        /// ignoring case.
        /// </summary>
        public void Load(string symbolName)
            => _messageExchanger.SendMessageWithResponse<LoadMarketDepthMessage, UpdatedMarketDepthDataMessage>(
                new LoadMarketDepthMessage(symbolName), 
                message => message.SymbolName.Equals(symbolName, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// An event for a symbol that has no stored depth is ignored, because Get returns null and
        /// the null-conditional call skips it.
        /// </summary>
        private void OnUpdateEvent(UpdatedMarketDepthEventMessage message)
            => _storage.Get(message.SymbolName)?.RaiseUpdated();

        /// <summary>
        /// Uses GetOrCreate, so data for a symbol that has never been loaded still creates its
        /// depth object.
        /// </summary>
        private void OnUpdateData(UpdatedMarketDepthDataMessage message)
            => _storage.GetOrCreate(message.SymbolName).Update(ConvertEntries(message.BidEntries), ConvertEntries(message.AskEntries));

        /// <summary>
        /// Keeps the source order. Each entry's Volume becomes VolumeInUnits.
        /// </summary>
        private MarketDepthEntry[] ConvertEntries(MarketDepthEntryData[] entryData)
            => entryData.Select(data => new SmallMarketDepthEntry(data.Volume, data.Price)).Cast<MarketDepthEntry>().ToArray();

        public void Dispose()
        {
            _messageExchanger.Unsubscribe<UpdatedMarketDepthDataMessage>(OnUpdateData);
            _messageExchanger.Unsubscribe<UpdatedMarketDepthEventMessage>(OnUpdateEvent);
        }
    }
}
