/*
 * Carries the resolve report under a fixed troubleshooting name for display.
 */
using Common.Domain.Application;

namespace Mobile.Infrastructure.Container.Troubleshooting {

	public class TradeAppViewModelTroubleshootingState : IServiceState {
		public string Name { get; } = "TradeAppViewModel Resolve";
		public string Report { get; set; }
	}

}
