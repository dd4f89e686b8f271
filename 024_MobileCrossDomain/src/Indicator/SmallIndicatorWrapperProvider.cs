/*
 * Creates indicator wrappers. Root wrappers are built fresh on each call and returned without
 * Initialize, while nested ones are cached by chart source, type and parameter values and reused
 * on later calls. A new nested wrapper is stored and initialized before it is returned. Dispose
 * disposes every cached nested wrapper, and root wrappers are left to their callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.CrossDomain.MarketApi;
using Mobile.CrossDomain.Wrapper;

namespace Mobile.CrossDomain.Indicator
{
	public class SmallIndicatorWrapperProvider : ISmallIndicatorWrapperProvider
	{
		readonly IAlgoActivator _algoActivator;
		readonly Dictionary<SmallIndicatorWrapperKey, ISmallIndicatorWrapper> _nestedWrappers;

		public SmallIndicatorWrapperProvider(IAlgoActivator algoActivator)
		{
			_algoActivator = algoActivator;
			_nestedWrappers = new Dictionary<SmallIndicatorWrapperKey, ISmallIndicatorWrapper>();
		}

		public ISmallIndicatorWrapper CreateRoot(ISmallChartSource smallChartSource, Type clrIndicatorType, Dictionary<string, object> parameterValues, AlgoContext algoContext)
		{
			return new SmallIndicatorWrapper(smallChartSource, clrIndicatorType, parameterValues, algoContext, _algoActivator, true);
		}

		public ISmallIndicatorWrapper GetNested(ISmallChartSource smallChartSource, Type clrIndicatorType, Dictionary<string, object> parameterValues, AlgoContext algoContext)
		{
			var key = new SmallIndicatorWrapperKey(smallChartSource, clrIndicatorType, parameterValues);

			if (_nestedWrappers.TryGetValue(key, out var wrapper))
				return wrapper;

			// The check runs before the add, so up to 51 distinct nested wrappers are cached and
			// the next new key throws.
			if (_nestedWrappers.Count > 50)
				throw new OverflowException("Too many nested indicators created.");

			wrapper = new SmallIndicatorWrapper(smallChartSource, clrIndicatorType, parameterValues, algoContext, _algoActivator, false);

			// The wrapper is stored before Initialize runs, so a lookup of the same key during
			// initialization returns this wrapper instead of building another.
			_nestedWrappers.Add(key, wrapper);

			wrapper.Initialize();

			return wrapper;
		}

		public void Dispose()
		{
			// The values are copied to an array before the loop, so disposal does not enumerate
			// the dictionary directly.
			foreach (var wrapper in _nestedWrappers.Values.ToArray())
				wrapper.Dispose();
		}
	}
}
