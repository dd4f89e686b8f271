using System;
using dorlaTor.API.Internals;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.Loop;

namespace Mobile.CrossDomain.Wrapper
{
    /// <summary>
    /// Queues actions as loop messages so they run later on the main loop rather than on the
    /// calling thread.
    /// </summary>
    public class MainThreadDispatcher : IAlgoMainThreadDispatcher
    {
        private readonly IMessageHandlingStrategy _messageDispatcher;
        private readonly ISafeExecuteService _safeExecuteService;

        public MainThreadDispatcher(IMessageHandlingStrategy messageDispatcher, ISafeExecuteService safeExecuteService)
        {
            _messageDispatcher = messageDispatcher;
            _safeExecuteService = safeExecuteService;
            // Subscribing in the constructor means every queued action is handled by this instance
            // once it exists.
            _messageDispatcher.SubscribeLoop<BeginInvokeLoopMessage>(OnBeginInvokeMessage);
        }

        public void BeginInvokeOnMainThread(Action action)
        {
            BeginInvokeOnMainThread(nameof(BeginInvokeOnMainThread), action);
        }

        public void BeginInvokeOnMainThread(string methodName, Action action)
        {
            _messageDispatcher.HandleMessage(new BeginInvokeLoopMessage(methodName, action));
        }

        public void BeginInvokeOnMainThread<T>(Action<T> action, T parameter)
        {
            // The parameter is captured when the call is made, so the action sees the value passed
            // in, not a later one.
            BeginInvokeOnMainThread(() => action(parameter));
        }

        public void BeginInvokeOnMainThread<T>(string methodName, Action<T> action, T parameter)
        {
            BeginInvokeOnMainThread(methodName, () => action(parameter));
        }

        private void OnBeginInvokeMessage(BeginInvokeLoopMessage message)
        {
            // Each action runs through the safe-execute service under its method name, so a
            // throwing action is handled there and does not reach the loop directly.
            _safeExecuteService.Execute(message.MethodName, message.Action);
        }
    }
}
