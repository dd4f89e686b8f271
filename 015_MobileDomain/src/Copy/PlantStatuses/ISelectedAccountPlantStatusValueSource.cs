using Common.Domain.ValueSources;

namespace Mobile.Domain.Copy.PlantStatuses
{
	/// <summary>
	/// Plant status of the selected account; null while no account is selected or it is not known.
	/// </summary>
	public interface ISelectedAccountPlantStatusValueSource : IValueSourcePerDependency<PlantStatus?>
	{
	}
}
