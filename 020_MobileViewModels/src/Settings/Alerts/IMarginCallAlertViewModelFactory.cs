/*
 * Builds a never-null margin call alert view model from a margin call, its email alert and a
 * title.
 */
using Common.Domain.CId.EmailAlerts;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Settings.Alerts
{
    public interface IMarginCallAlertViewModelFactory
    {
        [NotNull]
        IMarginCallAlertViewModel Create([NotNull] CIdMarginCall marginCall, [NotNull] ICIdEmailAlert alert, [NotNull] string title);
    }
}
