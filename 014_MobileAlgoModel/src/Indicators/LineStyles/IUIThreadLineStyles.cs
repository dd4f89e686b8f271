/*
 * Mutable line styles for the UI thread, updated from a sequence of line style descriptions.
 */
using System.Collections.Generic;

namespace Mobile.AlgoModel.Indicators.LineStyles
{
	public interface IUIThreadLineStyles : IUIThreadReadOnlyLineStyles
	{
		void Update(IEnumerable<IIndicatorLineStyle> indicatorLineSettings);
	}
}
