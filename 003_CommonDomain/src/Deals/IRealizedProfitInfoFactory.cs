/*
 * Builds realized profit info from a deposit asset and a sequence of deals.
 */
using System.Collections.Generic;
using Common.Domain.Symbols;

namespace Common.Domain.Deals
{
	public interface IRealizedProfitInfoFactory
	{
		IRealizedProfitInfo Create(IAsset depositAsset, IEnumerable<IBaseDeal> deals);
	}
}
