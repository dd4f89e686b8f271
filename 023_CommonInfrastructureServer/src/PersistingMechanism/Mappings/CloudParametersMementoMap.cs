/*
 * Defines how the mapper reads and writes each property of CloudParametersMemento. Every Map call
 * pairs a property name taken from nameof with a getter and a setter lambda, so renaming a
 * property keeps its stored key in step with it.
 */
namespace Common.Infrastructure.Server.PersistingMechanism.Mappings
{
	using Common.Domain.Connection;

	using Core.Mapper.Configuration;

	class CloudParametersMementoMap : ClassMap<CloudParametersMemento>
	{
		public CloudParametersMementoMap()
		{
			this.Map(nameof(CloudParametersMemento.Server), t => t.Server, (t, value) => t.Server = value);
			this.Map(nameof(CloudParametersMemento.TradingPort), t => t.TradingPort, (t, value) => t.TradingPort = value);
			this.Map(nameof(CloudParametersMemento.HostName), t => t.HostName, (t, value) => t.HostName = value);
			this.Map(nameof(CloudParametersMemento.IsBPAChosen), t => t.IsBPAChosen, (t, value) => t.IsBPAChosen = value);
			this.Map(nameof(CloudParametersMemento.ProductId), t => t.ProductId, (t, value) => t.ProductId = value);
			this.Map(nameof(CloudParametersMemento.PlantId), t => t.PlantId, (t, value) => t.PlantId = value);
			this.Map(nameof(CloudParametersMemento.ImmutableSimplifiedBrokerName), t => t.ImmutableSimplifiedBrokerName, (t, value) => t.ImmutableSimplifiedBrokerName = value);
			// ProxyConfiguration is the only property registered through MapAsReference rather
			// than Map, unlike the plain values above.
			this.MapAsReference(nameof(CloudParametersMemento.ProxyConfiguration), t => t.ProxyConfiguration, (t, value) => t.ProxyConfiguration = value);
		}
	}
}
