/*
 * Wraps an attachment handler as an asynchronous command. Construction starts the handler's
 * initialization, execution fetches and handles an attachment and then calls an optional success
 * callback, and CanExecute follows the handler's availability. One token, created in the
 * constructor, serves initialization and execution and is cancelled on disposal.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Files.AttachmentHandlers;

namespace Mobile.ViewModels.Services.Files
{
    public class AttachmentCommandBase : AsyncMobileCommandBase
    {
        private readonly Action _actionOnSucceed;
        private readonly IAttachmentHandler _attachmentHandler;
        private readonly IPrivateCancellationToken _privateCancellationToken;

        protected AttachmentCommandBase(Action actionOnSucceed,
            IAttachmentHandler attachmentHandler,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        : base(true)
        {
            _actionOnSucceed = actionOnSucceed;
            _attachmentHandler = attachmentHandler;

            _privateCancellationToken = privateCancellationTokenFactory.Create();

            InitHandler();
        }

        private async void InitHandler()
        {
            await _attachmentHandler.Initialize(_privateCancellationToken.PublicToken).HandleCancellation();
            // Skips the notification when the command was disposed while initialization was still
            // running.
            if (_privateCancellationToken.IsCanceled)
                return;

            // Prompts re-evaluation of CanExecuteForMainThread now that initialization has
            // finished.
            RaiseCanExecuteChanged();
        }

        protected override async Task ExecuteForMainThread()
        {
            var actionSucceeded = await _attachmentHandler.GetAndHandleAsync(_privateCancellationToken.PublicToken)
                .HandleCancellationForValueTypeResult();
            // The callback runs only for a true result; a false result or a missing callback does
            // nothing.
            if (actionSucceeded == true)
                _actionOnSucceed?.Invoke();
        }

        protected override bool CanExecuteForMainThread()
        {
            return _attachmentHandler.IsAvailable;
        }

        public override void Dispose()
        {
            // Cancels first, so a running initialization or execution sees cancellation before the
            // handler is disposed.
            _privateCancellationToken.Cancel();
            _attachmentHandler.Dispose();

            base.Dispose();
        }
    }
}
