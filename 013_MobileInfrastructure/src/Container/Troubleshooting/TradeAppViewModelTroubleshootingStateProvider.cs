/*
 * Builds a new state object on each call, copying whatever report TradeAppViewModelResolveReport
 * holds at that moment.
 */
using Common.Domain.Application;

namespace Mobile.Infrastructure.Container.Troubleshooting {

	public class TradeAppViewModelTroubleshootingStateProvider : ITroubleshootingServiceStateProvider {
		public IServiceState GetState() {
			return new TradeAppViewModelTroubleshootingState {
				Report = TradeAppViewModelResolveReport.LastReport
			};
		}

	}

}
