/*
 * Single-instance factory whose Create builds a RealizedProfitInfo, so the totals are computed at
 * once during the call.
 */
using System.Collections.Generic;
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Common.Domain.Deals {
    [Export(InstanceKind.Single, typeof(IRealizedProfitInfoFactory))]
    public class RealizedProfitInfoFactory : IRealizedProfitInfoFactory {
        public IRealizedProfitInfo Create(IAsset depositAsset, IEnumerable<IBaseDeal> deals) => new RealizedProfitInfo(depositAsset, deals);
    }
}
