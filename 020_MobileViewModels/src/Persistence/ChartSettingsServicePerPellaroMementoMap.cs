using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Persistence
{
	/// <summary>
	/// Declares nothing, so all mapping comes from PerPellaroMementoBaseMap for these two types.
	/// </summary>
	public class ChartSettingsServicePerPellaroMementoMap : PerPellaroMementoBaseMap<ChartSettingsServicePerPellaroMemento, ChartSettingsServiceMemento>
	{
	}
}
