/*
 * Creates a profit view model from the deals that belong to one position.
 */
using System.Collections.Generic;
using Common.Domain.Deals;
using JetBrains.Annotations;

namespace Common.ViewModels.Positions
{
	public interface IProfitViewModelFactory
	{
		[NotNull]
		IProfitViewModel Create([NotNull] IEnumerable<IBaseDeal> positionDeals);
	}
}
