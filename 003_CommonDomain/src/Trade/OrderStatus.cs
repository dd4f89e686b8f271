/*
 * Lists order states; the values are implicit, so reordering members changes their numbers.
 */
namespace Common.Domain.Trade
{
	public enum OrderStatus
	{
	    Filled,
		Expired,
		Created,
		Accepted,
		Error,
	    Cancelled,
    }
}
