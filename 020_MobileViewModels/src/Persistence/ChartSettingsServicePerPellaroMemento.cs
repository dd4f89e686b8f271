namespace Mobile.ViewModels.Persistence
{
	/// <summary>
	/// Closes PerPellaroMementoBase over chart settings and declares no members of its own.
	/// </summary>
	public class ChartSettingsServicePerPellaroMemento : PerPellaroMementoBase<ChartSettingsServiceMemento>
	{
	}
}
