/*
 * Produces Func delegates that resolve TService on every invocation through the component context
 * captured at creation, with generic variants for zero to seven arguments. Each delegate that
 * takes arguments packs them into a parameters provider, so they are offered, matched by exact
 * declared type, to that resolution. Nothing is cached: each call resolves anew, and whether the
 * result is a new instance depends on the registration.
 */
using System;
using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext.Parameters;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.AutoFactories
{

    /// <summary>
    /// Produces a Func that resolves TService each time it is invoked.
    /// </summary>
    public class FuncServiceFactory<TService> : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
        {
            // The parameterless Func resolves without a provider, so it behaves like a deferred
            // plain Resolve.
            return new Func<TService>(() => resolutionContext.Resolve<TService>());
        }
    }

    public class FuncServiceFactory<TParameter,TService> : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
        {
            // The provider is built inside the lambda, so each invocation gets its own values. For
            // example, f(1) then f(2) resolve with 1 and 2 respectively.
            return new Func<TParameter, TService>(parameter =>
            {
                var parametersProvider = ParametersProviderFactory.Create(parameter);
                return resolutionContext.Resolve<TService>(parametersProvider);
            });
        }
    }

    public class FuncServiceFactory<TParameter1,TParameter2,TService> : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
        {
            return new Func<TParameter1,TParameter2,TService>((parameter1,parameter2) =>
            {
                // Arguments of the same type cannot both be matched. The provider checks
                // parameter1 first, so Func<int,int,T> supplies the first int for an int request.
                var parametersProvider = ParametersProviderFactory.Create(parameter1,parameter2);
                return resolutionContext.Resolve<TService>(parametersProvider);
            });
        }
    }

    public class FuncServiceFactory<TParameter1,TParameter2,TParameter3,TService> : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
        {
            return new Func<TParameter1,TParameter2,TParameter3,TService>((p1,p2,p3) =>
            {
                // Three arguments still use the typed three-field provider.
                var parametersProvider = ParametersProviderFactory.Create(p1,p2,p3);
                return resolutionContext.Resolve<TService>(parametersProvider);
            });
        }
    }

    public class FuncServiceFactory<TParameter1,TParameter2,TParameter3,TParameter4,TService> : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
        {
            return new Func<TParameter1,TParameter2,TParameter3,TParameter4,TService>((p1,p2,p3,p4) =>
            {
                // From four arguments on, the factory boxes values into ArrayParametersProvider
                // holders, so each call allocates an array of holders.
                var parametersProvider = ParametersProviderFactory.Create(p1,p2,p3,p4);
                return resolutionContext.Resolve<TService>(parametersProvider);
            });
        }
    }

    public class FuncServiceFactory<TParameter1,TParameter2,TParameter3,TParameter4,TParameter5,TService> : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
        {
            return new Func<TParameter1,TParameter2,TParameter3,TParameter4,TParameter5,TService>((p1,p2,p3,p4,p5) =>
            {
                var parametersProvider = ParametersProviderFactory.Create(p1,p2,p3,p4,p5);
                return resolutionContext.Resolve<TService>(parametersProvider);
            });
        }
    }

    public class FuncServiceFactory<TParameter1,TParameter2,TParameter3,TParameter4,TParameter5,TParameter6,TService> : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
        {
            return new Func<TParameter1,TParameter2,TParameter3,TParameter4,TParameter5,TParameter6,TService>((p1,p2,p3,p4,p5,p6) =>
            {
                var parametersProvider = ParametersProviderFactory.Create(p1,p2,p3,p4,p5,p6);
                return resolutionContext.Resolve<TService>(parametersProvider);
            });
        }
    }

    public class FuncServiceFactory<TParameter1,TParameter2,TParameter3,TParameter4,TParameter5,TParameter6,TParameter7,TService> : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
        {
            return new Func<TParameter1,TParameter2,TParameter3,TParameter4,TParameter5,TParameter6,TParameter7, TService>((p1,p2,p3,p4,p5,p6,p7) =>
            {
                // Seven arguments is the largest variant, matching the largest fixed-count
                // provider overload.
                var parametersProvider = ParametersProviderFactory.Create(p1,p2,p3,p4,p5,p6,p7);
                return resolutionContext.Resolve<TService>(parametersProvider);
            });
        }
    }
}
