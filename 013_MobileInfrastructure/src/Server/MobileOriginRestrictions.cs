/*
 * Mobile chart limits: at most 50,000 Renko bars and 50,000 range bars, fixed for the app's
 * lifetime.
 */
using Common.Infrastructure.Server.ChartSource.RenkoBars;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server
{
    [Export(InstanceKind.Single, typeof(IOriginRestrictions))]
    public class MobileOriginRestrictions : IOriginRestrictions
    {
        public int MaxRenkoBarsOnChart { get; } = 50000;

        public int MaxRangeBarsOnChart { get; } = 50000;
    }
}
