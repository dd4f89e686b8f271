/*
 * Builds one handler list, in a fixed order that SegmentService's last-value-wins merge depends
 * on: await-identification, then anonymous, then identified. Each call creates new handler
 * instances with fresh state.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using System.Collections.Generic;

namespace Common.Infrastructure.Analytic.Segment.UserPropertiesHandlers
{
	[Export(InstanceKind.Single, typeof(IUserPropertiesHandlersFactory))]
	public class UserPropertiesHandlersFactory : IUserPropertiesHandlersFactory
	{
		private readonly IDevFailService _devFailService;
		
		public UserPropertiesHandlersFactory(IDevFailService devFailService)
		{
			_devFailService = devFailService;
		}

		public IReadOnlyCollection<IUserPropertiesHandler> CreateUserPropertiesHandlers()
		{
			// The same instance is placed in the list and handed to the identified handler, which
			// reads its key list to decide which properties may wait for a user id.
			var awaitIdentificationUserPropertiesHandler = new AwaitIdentificationUserPropertiesHandler();
			
			return new IUserPropertiesHandler[]
			{
				awaitIdentificationUserPropertiesHandler,
				new AnonymousUserPropertiesHandler(),
				new IdentifiedUserPropertiesHandler(awaitIdentificationUserPropertiesHandler, _devFailService)
			};
		}
	}
}
