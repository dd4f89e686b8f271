/*
 * Creates a popup notification tied to a promise that delivers the required data.
 */
using Common.Domain.Promises;
using JetBrains.Annotations;

namespace Common.ViewModels.PopupNotifications
{
	public interface IGettingRequiredDataPopupNotificationFactory
	{
		[NotNull]
		IGettingRequiredDataPopupNotification Create([NotNull] IPromise<PromiseResult> promise);
	}
}
