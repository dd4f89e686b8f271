/*
 * Contract with a single call that terminates the running application.
 */
using Core.Container.Attributes;

namespace Mobile.Domain.Application
{
	public interface IKillApplicationService
	{
		void KillApplication();
	}
}
