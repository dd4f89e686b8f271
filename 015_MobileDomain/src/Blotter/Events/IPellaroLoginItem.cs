/*
 * Blotter item for a login record: application, device, city, IP address and coordinates.
 */
namespace Mobile.Domain.Blotter.Events
{
	public interface IPellaroLoginItem: IBlotterItem
	{
		string Application { get; }
		
		string Device { get; }
		
		string City { get; }
		
		string IpAddress { get; }
		
		double Latitude { get; }
		
		double Longitude { get; }
	}
}
