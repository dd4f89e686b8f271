/*
 * Builds the two per-storage symbol controllers, giving each the message strategy held here; the
 * info controller also receives the time service and server. Each call makes a new controller
 * bound to the storage passed in, and the caller disposes it; SmallSymbolsProvider calls both
 * methods once with the same storage.
 */
using Mobile.CrossDomain.Dispatchers;
using dorlaTor.API.Internals;

namespace Mobile.CrossDomain.SymbolsApi
{
    public class SmallSymbolControllerFactory : ISmallSymbolControllerFactory
    {
        private readonly ISmallAlgoTimeService _smallAlgoTimeService;
        private readonly IServer _server;

        private readonly IMessageHandlingStrategy _messageDispatcherStrategy;

        public SmallSymbolControllerFactory(  ISmallAlgoTimeService smallAlgoTimeService, IServer server, IMessageHandlingStrategy messageDispatcherStrategy)
        {
            _smallAlgoTimeService = smallAlgoTimeService;
            _server = server;
            _messageDispatcherStrategy = messageDispatcherStrategy;
        }

        public ISmallSymbolSubscriptionController CreateSubscriptionController(ISmallSymbolStorage storage)
        {
            return new SmallSymbolSubscriptionController( storage, _messageDispatcherStrategy);
        }

        public ISmallSymbolInfoController CreateInfoController(ISmallSymbolStorage storage)
        {
            // The info controller subscribes to the loaded-info message in its own constructor, so
            // creating one registers a message handler at once.
            return new SmallSymbolInfoController( storage, _messageDispatcherStrategy, _smallAlgoTimeService, _server);
        }
    }
}
