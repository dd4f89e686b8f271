/*
 * Reports readiness and builds alert view models; the regular alert collection is never null, but
 * the margin call alerts may be null.
 */
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Settings.Alerts
{
    public interface IAlertViewModelsFactory : IReadyStatusProviderExtended
    {
        [NotNull]
        IReadOnlyCollection<IAlertViewModel> CreateAlerts();

        [CanBeNull]
        IReadOnlyCollection<IMarginCallAlertViewModel> CreateMarginCallAlerts();
    }
}
