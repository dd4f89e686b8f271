/*
 * Computes the realized profit total for a set of historical trades as the sum of their net
 * profits, which is zero for an empty set. It marks itself stale whenever the items change and
 * recomputes through CalculateValue, on the main thread kind given to the base. Dispose removes
 * the change handler before the base cleanup.
 */
using System.Linq;
using Common.Domain.Repositories.Collections;
using Common.Domain.Trade.TradeStatistics;
using Common.Domain.Trading.History;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
	[Export(InstanceKind.PerDependency, typeof(IRealizedPnLValueSource))]
	public class RealizedPnLValueSource : ValueSourcePerDependency<decimal>, IRealizedPnLValueSource
	{
		private readonly IRepositoryItems<IHistoricalTrade> _repositoryItems;

		public RealizedPnLValueSource(IRepositoryItems<IHistoricalTrade> repositoryItems)
			: base(ThreadKind.Main)
		{
			_repositoryItems = repositoryItems;
			_repositoryItems.Changed += OnItemsChanged;
		}

		protected override decimal CalculateValue()
		{
			return _repositoryItems.Sum(model => model.NetProfit);
		}

		private void OnItemsChanged()
		{
			Invalidate();
		}

		public override void Dispose()
		{
			_repositoryItems.Changed -= OnItemsChanged;
			base.Dispose();
		}
	}
}
