/*
 * Creates MobileMainThreadCommandDispatcher instances for synchronous and asynchronous commands.
 * Each dispatcher gets the same main-thread and UI-thread dispatchers, which are injected once
 * into this single exported instance. The caller's command object, can-execute function and
 * default flag are forwarded unchanged. The only difference between the two methods is whether the
 * work is a Func returning a Task or a plain Action. The factory holds no per-command state, so it
 * can serve any number of commands.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Commands
{
    /// <summary>
    /// Used when the domain runs on its own main thread: commands calculate and run there, while the
    /// UI reads cached values.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IMobileCommandDispatcherFactory))]
    public class MobileMainThreadCommandDispatcherFactory : IMobileCommandDispatcherFactory
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public MobileMainThreadCommandDispatcherFactory(IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public IMobileCommandDispatcher CreateAsyncCommandDispatcher(
            object command,
            Func<bool> canExecuteFunc,
            Func<Task> executeAsyncFunc,
            bool defaultCanExecuteValueBeforeCalculationInMainThread)
        {
            return new MobileMainThreadCommandDispatcher(command, canExecuteFunc, executeAsyncFunc, defaultCanExecuteValueBeforeCalculationInMainThread, _mainThreadDispatcher, _uiThreadDispatcher);
        }

        /// <summary>
        /// Apart from the Action, this forwards the same arguments in the same order as the async
        /// variant.
        /// </summary>
        public IMobileCommandDispatcher CreateCommandDispatcher(
            object command,
            Func<bool> canExecuteFunc,
            Action executeAction,
            bool defaultCanExecuteValueBeforeCalculationInMainThread)
        {
            return new MobileMainThreadCommandDispatcher(command, canExecuteFunc, executeAction, defaultCanExecuteValueBeforeCalculationInMainThread, _mainThreadDispatcher, _uiThreadDispatcher);
        }
    }
}
