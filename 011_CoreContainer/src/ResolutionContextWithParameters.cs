/*
 * Decorator over another resolution context that adds an IParametersProvider to one resolve call.
 * Lookups of fallbacks, dynamic service sources and instance storage go straight to the inner
 * context, while every component context it hands out, default or per instance kind, is wrapped so
 * factories creating instances can see the parameters.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Registration;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Registration.ResolutionContext.Parameters;
using Core.Container.Registration.ServiceSource;
using Core.Container.Registration.ServiceSource.Dynamic;
using Core.Container.Storage;

namespace Core.Container
{
	public class ResolutionContextWithParameters : IResolutionContext
	{
		private readonly IResolutionContext _resolutionContext;
		private readonly IParametersProvider _parametersProvider;

		public ResolutionContextWithParameters(IResolutionContext resolutionContext, IParametersProvider parametersProvider)
		{
			_resolutionContext = resolutionContext;
			_parametersProvider = parametersProvider;
			DefaultComponentContext = new ComponentContextWithParameters(resolutionContext.DefaultComponentContext, parametersProvider);
		}

		public bool TryFindFallbackContext(Type serviceType, out IComponentContext fallbackContext)
		{
			return _resolutionContext.TryFindFallbackContext(serviceType, out fallbackContext);
		}

		public bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType, out IServiceSource serviceSource)
		{
			return _resolutionContext.TryFindServiceSource(searchContext, serviceType, out serviceSource);
		}

		public IComponentContext GetComponentContextForScope(InstanceKind instanceKind)
		{
			// A new wrapper is made on each call; the inner context still decides which scope the
			// instance kind maps to, so a singleton built at the root during this resolve also
			// sees the parameters.
			return new ComponentContextWithParameters(_resolutionContext.GetComponentContextForScope(instanceKind), _parametersProvider);
		}

		public IComponentContext DefaultComponentContext { get; }

		public IContextDependentInstanceStorage InstanceStorage => _resolutionContext.InstanceStorage;
	}
}
