/*
 * Maps the single MarginCallValues dictionary of CIdMarginCallValuesMemento through
 * MarginCallValuesTypeConverter, which turns its EmailAlertType keys into integers and back.
 */
namespace Common.Infrastructure.Server.PersistingMechanism.Mappings.Hub.Alerts
{
	using Common.Domain.CId.Account;
	using Common.Infrastructure.Server.Connection.CId.Alerts;

	using Core.Mapper.Configuration;

	class CIdMarginCallValuesMementoMap : ClassMap<CIdMarginCallValuesMemento>
	{
		public CIdMarginCallValuesMementoMap()
		{
			this.Map(nameof(CIdMarginCallValuesMemento.MarginCallValues), memento => memento.MarginCallValues, (memento, values) => memento.MarginCallValues = values).UseTypeConverter<MarginCallValuesTypeConverter>();
		}
	}
}
