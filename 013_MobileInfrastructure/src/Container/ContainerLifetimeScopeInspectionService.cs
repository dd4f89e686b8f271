/*
 * Adds a container guard that is attached only when test tools are shown. Once attached, creating
 * a per-lifetime-scope type in the root scope throws, unless the type name contains Factory. For
 * example, a PerLifetimeScope type named QuoteCache created from root fails, while
 * QuoteCacheFactory is allowed.
 */
using System.Linq;
using Common.Domain.Account;
using Common.Infrastructure.Positions;
using Core.Container;
using Core.Container.Attributes;
using Core.Container.EventArgs;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Exceptions;

namespace Mobile.Infrastructure.Container {

	public static class ContainerLifetimeScopeInspectionService {
        public static void AttachIfNeeded(IContainer container) {
            if (!NeedToAttach(container)) {
                return;
            }

            container.WillCreateInstance += OnWillCreateInstance;
        }

        private static bool NeedToAttach(IContainer container) {
            // Resolves the development-features flag from the same container, so that service must
            // already be registered when this runs.
            return container.Resolve<IShowDevelopmentFeatures>().ShowTestTools;
        }

        private static void OnWillCreateInstance(WillCreateInstanceEventArgs args) {
            if (args.LifetimeScopeKind == LifetimeScopeKind.Root && args.InstanceKind == InstanceKind.PerLifetimeScope && !args.Type.Name.Contains("Factory")) {
                throw new FailOnlyIfTestToolsEnabledException($"Type {args.Type.Name} is created in Root lifetime scope, but must be created only in Inner lifetime scopes");
            }
        }

	}

}
