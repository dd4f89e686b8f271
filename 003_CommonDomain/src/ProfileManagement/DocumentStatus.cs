/*
 * Profile document states; the members take implicit values 0 to 3 in declaration order.
 */
namespace Common.Domain.ProfileManagement
{
	public enum DocumentStatus
	{
		Pending,
		Approved,
		Expired,
		Insignificant
	}
}
