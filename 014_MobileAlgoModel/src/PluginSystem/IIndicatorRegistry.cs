/*
 * Registry of indicator algorithm types that loads asynchronously, reports readiness and looks up
 * the type matching given indicator metadata.
 */
using Common.Domain.Application.Ready;
using Core.Framework.Extension.CodeQuality;
using Mobile.CrossDomain.Metadata;
using System.Collections.Generic;

namespace Mobile.AlgoModel.PluginSystem
{
	[MeasurementsObjectComplexityType1Level2]
	public interface IIndicatorRegistry : IReadyStatusProvider
	{
		void LoadAsync();
		IEnumerable<AlgoType> AlgoTypes { get; }
		AlgoType GetAlgoType(IIndicatorMetadata indicatorMetadata);
	}
}
