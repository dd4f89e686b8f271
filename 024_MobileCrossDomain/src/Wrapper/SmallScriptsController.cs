using dorlaTor.API.Internals;
using Mobile.CrossDomain.Dispatchers;

namespace Mobile.CrossDomain.Wrapper
{
    public class SmallScriptsController : ISmallScriptsController
    {
        private readonly IMessageDispatcher _messageDispatcher;

        public SmallScriptsController(IMessageDispatcher messageDispatcher)
        {
            _messageDispatcher = messageDispatcher;
        }

        public void RefreshData()
        {
            // Refresh is passed straight to the message dispatcher.
            _messageDispatcher.RefreshData();
        }
    }
}
