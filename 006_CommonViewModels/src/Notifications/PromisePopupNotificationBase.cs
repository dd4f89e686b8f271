/*
 * Popup notification that starts in progress and, once shown, waits for a promise to complete. It
 * then stores the result and switches to success or error through the two-state base, which closes
 * the popup.
 */
using Common.Domain.Promises;
using Common.Domain.PopupNotifications;

namespace Common.ViewModels.Notifications
{
    public abstract class PromisePopupNotificationBase<TResult> : TwoStatePopupNotificationBase
        where TResult : PromiseResult
    {
        private readonly IPromise<TResult> _promise;

        protected PromisePopupNotificationBase(IPopupNotificationService popupNotificationService, IPromise<TResult> promise)
            : base(popupNotificationService, PopupNotificationState.InProgress)
        {
            _promise = promise;
        }

        protected TResult Result { get; private set; }

        public override void OnShown()
        {
            base.OnShown();
            // The completion handler is attached here, so the state can change only after the
            // popup has been shown.
            _promise.OnCompleted(OnActionCompleted);
        }
        private void OnActionCompleted(TResult result)
        {
            // Result is stored before the state change, so subclasses reading it during
            // StateChanged see the completed value.
            Result = result;
            var newState = result.Succeed ? 
                PopupNotificationState.Success : 
                PopupNotificationState.Error;
            ChangeStateAndFadeOut(newState);
        }
    }
}
