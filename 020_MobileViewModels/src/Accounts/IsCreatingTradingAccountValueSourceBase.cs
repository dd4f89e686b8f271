/*
 * Turns a create-account controller's Started, Failed and Succeeded events into a boolean value
 * source. Started sets it true, either outcome sets it false, and each change invalidates the
 * source so dependents re-read Value. Subclasses only choose which controller to pass in.
 */
using System;
using Common.Domain.Account;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Accounts
{
    public abstract class IsCreatingTradingAccountValueSourceBase : AbstractValueSource<bool>, IDisposable
    {
        private readonly ICreateAccountController _createAccountController;
        /// <summary>
        /// Starts false, so Value reads false until a Started event arrives. It is a single flag,
        /// not a counter: two Started events followed by one Succeeded read false.
        /// </summary>
        private bool _value;

        protected IsCreatingTradingAccountValueSourceBase(ICreateAccountController createAccountController)
            : base(ThreadKind.NotImportant)
        {
            _createAccountController = createAccountController;
            _createAccountController.Started += OnCreateAccountStarted;
            _createAccountController.Failed += OnCreateAccountFailed;
            _createAccountController.Succeeded += OnCreateAccountSucceeded;
        }

        public override bool Value
        {
            get { return _value; }
        }

        private void OnCreateAccountSucceeded(AccountCreatedArgs accountCreatedArgs)
        {
            _value = false;
            Invalidate();
        }

        private void OnCreateAccountFailed(string errorCode)
        {
            _value = false;
            Invalidate();
        }

        private void OnCreateAccountStarted()
        {
            // The field is set before Invalidate so any listener that reads Value during
            // invalidation sees the new state.
            _value = true;
            Invalidate();
        }

        public void Dispose()
        {
            _createAccountController.Started -= OnCreateAccountStarted;
            _createAccountController.Failed -= OnCreateAccountFailed;
            _createAccountController.Succeeded -= OnCreateAccountSucceeded;
        }
    }
}
