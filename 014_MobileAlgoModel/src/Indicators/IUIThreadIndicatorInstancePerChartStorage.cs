/*
 * Holds a chart's UI-thread indicator instances, exposed as repository items, with add and remove
 * operations.
 */
using Common.Domain.Repositories.Collections;

namespace Mobile.AlgoModel.Indicators
{
	public interface IUIThreadIndicatorInstancePerChartStorage
	{
		IRepositoryItems<IUIThreadIndicatorInstance> Indicators { get; }
		void Add(IUIThreadIndicatorInstance instance);
		void Remove(IUIThreadIndicatorInstance instance);
	}
}
