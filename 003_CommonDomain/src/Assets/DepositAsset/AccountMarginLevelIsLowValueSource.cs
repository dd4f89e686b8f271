using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Assets.DepositAsset
{
    /// <summary>
    /// Below a margin level of 100% the free margin is negative, so no position can be opened
    /// until funds are added. False while the system is not ready or nothing is margined (the
    /// margin level is then null).
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IAccountMarginLevelIsLowValueSource))]
    public sealed class AccountMarginLevelIsLowValueSource : ValueSourcePerDependency<bool>, IAccountMarginLevelIsLowValueSource
    {
        private const decimal LowMarginLevel = 100m;

        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        private readonly ISystemReadyMonitor _systemReadyMonitor;

        public AccountMarginLevelIsLowValueSource(IAccountCalculatedInfoProvider accountCalculatedInfoProvider,
            ISystemReadyMonitor systemReadyMonitor)
            : base(ThreadKind.NotImportant)
        {
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
            _systemReadyMonitor = systemReadyMonitor;

            _accountCalculatedInfoProvider.Updated += Invalidate;
            _systemReadyMonitor.IsReadyChanged += Invalidate;
        }

        protected override bool CalculateValue()
        {
            var marginLevel = _accountCalculatedInfoProvider.MarginLevel;
            return _systemReadyMonitor.IsReady && marginLevel.HasValue && marginLevel.Value < LowMarginLevel;
        }

        public override void Dispose()
        {
            _accountCalculatedInfoProvider.Updated -= Invalidate;
            _systemReadyMonitor.IsReadyChanged -= Invalidate;

            base.Dispose();
        }
    }
}
