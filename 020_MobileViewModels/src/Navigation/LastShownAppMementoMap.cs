/*
 * Mapping for LastShownAppMemento that registers AppKind through MapIntEnum, with a getter and
 * setter lambda on the property.
 */
using Core.Mapper.Configuration;
using Mobile.Domain.Services.App;

namespace Mobile.ViewModels.Navigation
{
	public class LastShownAppMementoMap : ClassMap<LastShownAppMemento>
	{
		public LastShownAppMementoMap()
		{
			MapIntEnum(nameof(LastShownAppMemento.AppKind), (LastShownAppMemento x) => x.AppKind, (t, value) => t.AppKind = value);
		}
	}
}
