/*
 * Represents one introduced trader as a referral row. Login is copied once at construction, while
 * the two monthly volume figures are calculated fields that read the trader; this class never
 * calls Refresh on them. Dispose releases nothing: it only marks the instance, so that a second
 * call is reported through the dev-fail service and then ignored.
 */
using Common.Domain.Partner;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals
{
    [Export(InstanceKind.PerDependency, typeof(IReferralViewModel), typeof(ReferralViewModel))]
    public class ReferralViewModel : ViewModel, IReferralViewModel
    {
        private readonly IDevFailService _devFailService;
        private readonly ICalculatedField<decimal> _groupMonthlyVolumeInUsd;
        private readonly ICalculatedField<decimal> _monthlyVolumeInUsd;
        private bool _disposed;

        public ReferralViewModel(IntroducedTrader trader, IDevFailService devFailService)
        {
            Login = trader.Login;
            Trader = trader;
            _devFailService = devFailService;

            _monthlyVolumeInUsd = CalculatedFields.CreateCalculatedField(this, nameof(MonthlyVolumeInUsd), () => Trader.MonthlyVolumeInUsd);
            _groupMonthlyVolumeInUsd = CalculatedFields.CreateCalculatedField(this, nameof(GroupMonthlyVolumeInUsd), () => Trader.GroupMonthlyVolumeInUsd);
        }

        public IntroducedTrader Trader { get; }

        public int Login { get; }

        public decimal MonthlyVolumeInUsd => _monthlyVolumeInUsd.Value;

        public decimal GroupMonthlyVolumeInUsd => _groupMonthlyVolumeInUsd.Value;

        public void Dispose()
        {
            // A repeated call goes to FailIfNeeded with a message that names the concrete type,
            // then returns without any further effect.
            if (_disposed)
            {
                _devFailService.FailIfNeeded("CTXM-9487 Double dispose is prohibited for " + GetType().Name);
                return;
            }

            _disposed = true;
        }
    }
}
