/*
 * Wraps an injected delegate that builds margin call alert view models, passing the margin call,
 * its email alert and the title straight through. Exported as a single instance, so every caller
 * shares the same delegate, and each Create call returns whatever that delegate produces.
 */
namespace Mobile.ViewModels.Settings.Alerts
{
    using System;

    using Common.Domain.CId.EmailAlerts;

    using Core.Container.Attributes;

    [Export(InstanceKind.Single, typeof(IMarginCallAlertViewModelFactory))]
    public class MarginCallAlertViewModelFactory : IMarginCallAlertViewModelFactory
    {
        private readonly Func<CIdMarginCall, ICIdEmailAlert, string, IMarginCallAlertViewModel> _marginCallAlertViewModelFactory;

        public MarginCallAlertViewModelFactory(Func<CIdMarginCall, ICIdEmailAlert, string, IMarginCallAlertViewModel> marginCallAlertViewModelFactory)
        {
            _marginCallAlertViewModelFactory = marginCallAlertViewModelFactory;
        }

        public IMarginCallAlertViewModel Create(CIdMarginCall marginCall, ICIdEmailAlert alert, string title)
        {
            return _marginCallAlertViewModelFactory.Invoke(marginCall, alert, title);
        }
    }
}
