namespace Common.Domain.NewOrders
{
	/// <summary>
	/// The details of a position (deals, orders, protection and swap history) whatever their
	/// concrete types.
	/// </summary>
	public interface ICommonPositionDetails
	{
	}
}
