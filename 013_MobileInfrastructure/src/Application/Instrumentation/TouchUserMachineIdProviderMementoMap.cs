/*
 * Defines the persisted shape of a fallback machine id; the mapper stores FallbackGuid under the
 * field name "FallbackId", not under the property name.
 */
using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Mobile.Infrastructure.Application.Instrumentation
{
	public class TouchUserMachineIdProviderMemento : IRootMemento
	{
		public string FallbackGuid { get; set; }
	}

	public class TouchUserMachineIdProviderMementoMap : ClassMap<TouchUserMachineIdProviderMemento>
	{
		public TouchUserMachineIdProviderMementoMap()
		{
			Map("FallbackId", map => map.FallbackGuid, (memento, s) => memento.FallbackGuid = s);
		}
	}
}
