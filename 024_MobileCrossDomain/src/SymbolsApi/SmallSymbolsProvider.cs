/*
 * Owns one symbol storage together with its subscription and info controllers, made from the
 * factories passed in. Construction registers the base symbol at once, requests its settings and
 * subscribes its quotes before any other symbol is known. The full symbol list is requested only
 * on the first GetSymbols call, and the response handler rebuilds the storage's ordered list from
 * the returned names. Dispose removes that handler and then disposes both controllers and the
 * storage.
 */
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.SymbolsApi;
using dorlaTor.API.Internals;
using System;

namespace Mobile.CrossDomain.SymbolsApi
{
    public class SmallSymbolsProvider : ISmallSymbolsProvider
    {
        public SmallSymbolsProvider(string baseSymbolName, IMessageHandlingStrategy messageHandlingStrategy, ISmallSymbolControllerFactory symbolControllerFactory, ISmallSymbolFactory symbolFactory, ILog log)
        {
            _messageHandlingStrategy = messageHandlingStrategy;
            _log = log;
            // Storage is created here, not injected, so both controllers are bound to this
            // provider's own storage.
            _smallSymbolStorage = new SmallSymbolStorage(symbolFactory);
            _smallSymbolSubscriptionController = symbolControllerFactory.CreateSubscriptionController(_smallSymbolStorage);
            _smallSymbolInfoController = symbolControllerFactory.CreateInfoController(_smallSymbolStorage);

            LoadBaseSymbol(baseSymbolName);
            // The null-conditional call tolerates a null strategy, in which case the list request
            // and its handler are skipped. Storage then holds only directly registered symbols,
            // such as the base symbol.
            _messageHandlingStrategy?.Subscribe<InitializedSymbolsDataMessage>(OnInitializeSymbols);
        }

        /// <summary>
        /// Все символы доступные для подключения. До вызова метода запрос к cTrader Server не происходит.
        /// </summary>
        /// <returns>Symbols provider</returns>
        public dorlaTor.API.Symbols GetSymbols()
        {
            TryInitialize();
            return _smallSymbols;
        }

        /// <summary>
        /// Загрузка базового символа, без загрузки настроек.
        /// </summary>
        /// <returns>Базовый символ</returns>
        public Symbol GetSymbol(string symbolName) => _smallSymbolStorage.GetByName(symbolName);

        /// <summary>
        /// Загрузить базовый символ. Сразу после загрузки подписывается на котировки и запрашивает настройки. 
        /// Не требуется вызывать GetSymbol(string symbolName) после этого.
        /// </summary>
        /// <returns>Базовый символ</returns>
        public ISmallSymbol LoadBaseSymbol(string symbolName)
        {
            // Reusing an existing instance keeps a repeat call for the same name clear of the
            // duplicate-key error in Register. Load then sends nothing once settings are present.
            var symbol = _smallSymbolStorage.FindByName(symbolName) ?? _smallSymbolStorage.Register(symbolName);
            _smallSymbolInfoController.Load(symbolName);
            _smallSymbolSubscriptionController.Subscribe(symbol);

            return symbol;
        }

        private void TryInitialize()
        {
            // Runs once: later calls return the same SmallSymbols without requesting the list
            // again.
            if (_smallSymbols != null) return;

            // The list request goes out before SmallSymbols is created. SmallSymbols reads storage
            // live, so it reflects the names whenever the response is handled.
            _messageHandlingStrategy?.SendMessageWithResponse<InitializeSymbolsMessage, InitializedSymbolsDataMessage>(new InitializeSymbolsMessage());

            _smallSymbols = new SmallSymbols(_smallSymbolStorage, _smallSymbolSubscriptionController, _smallSymbolInfoController, _log);
        }

        private void OnInitializeSymbols(InitializedSymbolsDataMessage message)
        {
            // Replaces the ordered list; existing symbols, the base symbol included, keep their
            // instances if the returned names include them.
            _smallSymbolStorage.RegisterList(message.SymbolNames);
        }

        public void Dispose()
        {
            // Unsubscribes before disposing the rest, so a list response arriving afterwards no
            // longer reaches storage.
            _messageHandlingStrategy?.Unsubscribe<InitializedSymbolsDataMessage>(OnInitializeSymbols);
            _smallSymbolSubscriptionController.Dispose();
            _smallSymbolInfoController.Dispose();
            _smallSymbolStorage.Dispose();
        }

        #region Internal

        private readonly IMessageHandlingStrategy _messageHandlingStrategy;
        private readonly ILog _log;
        private readonly ISmallSymbolInfoController _smallSymbolInfoController;
        private readonly ISmallSymbolStorage _smallSymbolStorage;
        private readonly ISmallSymbolSubscriptionController _smallSymbolSubscriptionController;

        private ISmallSymbols _smallSymbols;
        #endregion
    }
}
