/*
 * Blotter item for a sign-in: application, device, city, IP address, title and a thread-safe
 * sign-in time. It also has a command to manage sessions and a map coordinate.
 */
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Blotter.Items.PellaroLogin;

public interface IPellaroLoginItemViewModel : IBlotterItemViewModel
{
	string Application { get; }
	string Device { get; }
	string City { get; }
	string IpAddress { get; }
	string Title { get; }
	IThreadSafeValueSourceViewModel<string> SignInTimeViewModel { get; }
	IMobileCommand ManageSessionsCommand { get; }
	MapCoordinate Coordinate { get; }
}
