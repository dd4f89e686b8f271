namespace Common.ViewModels.Orders.Create.Persistence
{
	/// <summary>
	/// Keeps the default volume of new orders per symbol.
	/// </summary>
	public interface INewOrdersVolumePersistenceService : INewOrdersPersistenceService
	{
	}
}
